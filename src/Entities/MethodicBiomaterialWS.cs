/*
 * Wraps one MethodicBiomaterial record so a binding layer can edit its two keys and get change
 * notifications. Init copies the keys from the entity into notifying properties. Edits stay in
 * those properties and in the cached related objects, and reach the entity only when Update or
 * UpdateLite copies them back. Update also saves the entity; UpdateLite leaves saving to the
 * caller. An id of -1 marks a missing Methodic or Biomaterial.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.ComponentModel;
using System.Runtime.CompilerServices;

using SubSonic;
using SubSonic.Schema;

namespace DataAccess.Entities
{
	/// <summary>
	/// Wrapper class for MethodicBiomaterial entity.
	/// </summary>
	public class MethodicBiomaterialWS : INotifyPropertyChanged
	{
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raises PropertyChanged only when a handler is attached, and the setters below call it
		/// only when a value really changes.
		/// </summary>
		protected virtual void OnPropertyChanged(string propertyName)
		{
			if (PropertyChanged != null)	PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}
		
		private MethodicBiomaterial entity;
		
		public MethodicBiomaterial Entity
		{
			get { return this.entity; }
			private set { this.entity = value; }
		}
		
		/// <summary>
		/// The entity must not be null, because Init reads its keys at once.
		/// </summary>
		public MethodicBiomaterialWS(MethodicBiomaterial entity)
		{
			this.Entity = entity;
			Init();
		}
		
		private void Init()
		{
			this.IdMethodic = Entity.IdMethodic;
			this.IdBiomaterial = Entity.IdBiomaterial;
		}

		
		public void Update()
		{
			Entity.IdMethodic = IdMethodic;
			Entity.IdBiomaterial = IdBiomaterial;
			Entity.Save();
			UpdateFK();
		}
		
		/// <summary>
		/// Copies the keys into the entity without saving it, for callers that save the entity
		/// themselves.
		/// </summary>
		public void UpdateLite()
		{
			Entity.IdMethodic = IdMethodic;
			Entity.IdBiomaterial = IdBiomaterial;
		}

        public MethodicBiomaterialWS()
		{
			this.Entity = new MethodicBiomaterial();
			Init();
		}
		
        public IList<IColumn> Columns
        {
            get { return this.Entity.Columns; }
        }
        
        public override string ToString()
		{
			if (this.Entity != null) return this.Entity.ToString();
			else return base.ToString();
		}

		private Biomaterial biomaterialValue;

		
		public Biomaterial Biomaterial
		{
		    get
		    {
		    	// Loads from the entity only while nothing is cached and the id is not -1, then
		    	// reuses that object on later reads.
		    	if (biomaterialValue == null && IdBiomaterial != -1)
		    	{
                    biomaterialValue = Entity.Biomaterial;
		    	}
                return biomaterialValue;
		    }
		    set
		    {
		    	// Example: assigning a Biomaterial with Id 7 sets IdBiomaterial to 7 and caches
		    	// the object. Assigning null sets IdBiomaterial to -1, so the getter returns null
		    	// without a lookup. The entity itself is not changed until Update or UpdateLite.
		    	if (value == null) 
		    	{
                    IdBiomaterial = -1;
                    biomaterialValue = null;
		    	}
		        else
		        {
                    IdBiomaterial = value.Id;
                    biomaterialValue = value;
		        }
		    }
		}
		private Methodic methodicValue;

		
		public Methodic Methodic
		{
		    get
		    {
		    	// Uses the same lazy load and the same -1 rule as Biomaterial, here for the
		    	// Methodic side.
		    	if (methodicValue == null && IdMethodic != -1)
		    	{
                    methodicValue = Entity.Methodic;
		    	}
                return methodicValue;
		    }
		    set
		    {
		    	if (value == null) 
		    	{
                    IdMethodic = -1;
                    methodicValue = null;
		    	}
		        else
		        {
                    IdMethodic = value.Id;
                    methodicValue = value;
		        }
		    }
		}

		
		private void UpdateFK()
		{
		}
		
        private long idMethodicValue;
        public long IdMethodic
        {
            get { return this.idMethodicValue; }
            set
            {
                // The equality check stops repeated assignments of an unchanged value, such as
                // those made by Init, from raising extra notifications.
                if (idMethodicValue != value)
                {
                    this.idMethodicValue = value;
                    OnPropertyChanged("IdMethodic");
                }
            }
        }

        private long idBiomaterialValue;
        public long IdBiomaterial
        {
            get { return this.idBiomaterialValue; }
            set
            {
                if (idBiomaterialValue != value)
                {
                    this.idBiomaterialValue = value;
                    OnPropertyChanged("IdBiomaterial");
                }
            }
        }
	}
}

/*
 * Wraps one MethodicGroup record so its columns can be edited through notifying properties and
 * then written back in one step. Init copies the entity's columns into the properties. Update
 * writes them to the entity, saves it, reads them again with Init and then applies any pending
 * changes made through the Methodics collection. UpdateLite only does the copy. Methodics is
 * created on first access around the entity's list, and Update touches child rows only if that
 * collection was created.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.ComponentModel;
using System.Runtime.CompilerServices;

using SubSonic;
using SubSonic.Schema;

namespace DataAccess.Entities
{
	/// <summary>
	/// Wrapper class for MethodicGroup entity.
	/// </summary>
	public class MethodicGroupWS : INotifyPropertyChanged
	{
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void OnPropertyChanged(string propertyName)
		{
			if (PropertyChanged != null)	PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}
		
		private MethodicGroup entity;
		
		public MethodicGroup Entity
		{
			get { return this.entity; }
			private set { this.entity = value; }
		}
		
		/// <summary>
		/// A null entity fails in Init, which reads the entity at once.
		/// </summary>
		public MethodicGroupWS(MethodicGroup entity)
		{
			this.Entity = entity;
			Init();
		}
		
		private void Init()
		{
			this.Id = Entity.Id;
			this.Name = Entity.Name;
			this.CreatedOn = Entity.CreatedOn;
			this.ModifiedOn = Entity.ModifiedOn;
			this.CreatedBy = Entity.CreatedBy;
			this.ModifiedBy = Entity.ModifiedBy;
		}

		
		/// <summary>
		/// Init after Save brings back any values the save changed and notifies for them. UpdateFK
		/// comes last, so new methodics refer to the saved group.
		/// </summary>
		public void Update()
		{
			Entity.Id = Id;
			Entity.Name = Name;
			Entity.CreatedOn = CreatedOn;
			Entity.ModifiedOn = ModifiedOn;
			Entity.CreatedBy = CreatedBy;
			Entity.ModifiedBy = ModifiedBy;
			Entity.Save();
			Init();
			UpdateFK();
		}
		
		/// <summary>
		/// Leaves the entity unsaved and the Methodics changes pending; a later Update applies
		/// both.
		/// </summary>
		public void UpdateLite()
		{
			Entity.Id = Id;
			Entity.Name = Name;
			Entity.CreatedOn = CreatedOn;
			Entity.ModifiedOn = ModifiedOn;
			Entity.CreatedBy = CreatedBy;
			Entity.ModifiedBy = ModifiedBy;
		}

        public MethodicGroupWS()
		{
			this.Entity = new MethodicGroup();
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

		private ChangesCollection<Methodic> MethodicsList;
		
		/// <summary>
		/// Wraps the entity's list on first access. Adds and removes made here are applied only at
		/// Update.
		/// </summary>
		public ICollection<Methodic> Methodics
		{
		    get
		    {
		    	if (MethodicsList == null) 
		    	{
                    MethodicsList = new ChangesCollection<Methodic>(Entity.Methodics);
		    	}
                return MethodicsList;
		    }
		}
		
		/// <summary>
		/// Removed methodics are deleted, not just detached from the group. Added ones get this
		/// group as their Group and are saved. Deletions run first, and nothing happens if
		/// Methodics was never read.
		/// </summary>
		private void UpdateFK()
		{
			if (MethodicsList != null)
			{
				foreach (Methodic item in MethodicsList.RemovedList)
				{
                    item.Delete();
				}
				foreach (Methodic item in MethodicsList.AddedList)
				{
                    item.Group = Entity;
                    item.Save();
				}
			}
		}
		
        private long idValue;
        public long Id
        {
            get { return this.idValue; }
            set
            {
                // The check skips the notification when Init writes back an unchanged value, for
                // example an Id that already equals the entity's.
                if (idValue != value)
                {
                    this.idValue = value;
                    OnPropertyChanged("Id");
                }
            }
        }

        private string nameValue;
        public string Name
        {
            get { return this.nameValue; }
            set
            {
                if (nameValue != value)
                {
                    this.nameValue = value;
                    OnPropertyChanged("Name");
                }
            }
        }

        private DateTime createdOnValue;
        public DateTime CreatedOn
        {
            get { return this.createdOnValue; }
            set
            {
                // DateTime equality ignores Kind, so only a change in ticks is announced.
                if (createdOnValue != value)
                {
                    this.createdOnValue = value;
                    OnPropertyChanged("CreatedOn");
                }
            }
        }

        private DateTime modifiedOnValue;
        public DateTime ModifiedOn
        {
            get { return this.modifiedOnValue; }
            set
            {
                if (modifiedOnValue != value)
                {
                    this.modifiedOnValue = value;
                    OnPropertyChanged("ModifiedOn");
                }
            }
        }

        private string createdByValue;
        public string CreatedBy
        {
            get { return this.createdByValue; }
            set
            {
                if (createdByValue != value)
                {
                    this.createdByValue = value;
                    OnPropertyChanged("CreatedBy");
                }
            }
        }

        private string modifiedByValue;
        public string ModifiedBy
        {
            get { return this.modifiedByValue; }
            set
            {
                if (modifiedByValue != value)
                {
                    this.modifiedByValue = value;
                    OnPropertyChanged("ModifiedBy");
                }
            }
        }
	}
}

/*
 * Wraps one MethodicCompatibility record for data binding. Init copies its scalar columns into
 * notifying properties. Update writes them back, saves the entity, reads them again and then
 * applies pending changes to three related collections. The ArchivedDeviceTasks, DeviceTasks and
 * Methodics collections are built on first access around the entity's own lists, and UpdateFK
 * handles only the ones that were built. AnalisysTemplate is held as a cached object plus an id,
 * where -1 means none. UpdateLite copies the scalars without saving and leaves the collection
 * changes pending.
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
	/// Wrapper class for MethodicCompatibility entity.
	/// </summary>
	public class MethodicCompatibilityWS : INotifyPropertyChanged
	{
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void OnPropertyChanged(string propertyName)
		{
			if (PropertyChanged != null)	PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}
		
		private MethodicCompatibility entity;
		
		public MethodicCompatibility Entity
		{
			get { return this.entity; }
			private set { this.entity = value; }
		}
		
		/// <summary>
		/// Init reads the entity at once, so a null entity fails here.
		/// </summary>
		public MethodicCompatibilityWS(MethodicCompatibility entity)
		{
			this.Entity = entity;
			Init();
		}
		
		private void Init()
		{
			this.Id = Entity.Id;
			this.Name = Entity.Name;
			this.IdAnalisysTemplate = Entity.IdAnalisysTemplate;
			this.CreatedOn = Entity.CreatedOn;
			this.ModifiedOn = Entity.ModifiedOn;
			this.CreatedBy = Entity.CreatedBy;
			this.ModifiedBy = Entity.ModifiedBy;
		}

		
		/// <summary>
		/// Order matters here. The scalars reach the entity before Save. Init then reloads them, so
		/// any value the save changed is shown and announced. UpdateFK runs last, so new children
		/// are attached to the entity as just saved.
		/// </summary>
		public void Update()
		{
			Entity.Id = Id;
			Entity.Name = Name;
			Entity.IdAnalisysTemplate = IdAnalisysTemplate;
			Entity.CreatedOn = CreatedOn;
			Entity.ModifiedOn = ModifiedOn;
			Entity.CreatedBy = CreatedBy;
			Entity.ModifiedBy = ModifiedBy;
			Entity.Save();
			Init();
			UpdateFK();
		}
		
		public void UpdateLite()
		{
			Entity.Id = Id;
			Entity.Name = Name;
			Entity.IdAnalisysTemplate = IdAnalisysTemplate;
			Entity.CreatedOn = CreatedOn;
			Entity.ModifiedOn = ModifiedOn;
			Entity.CreatedBy = CreatedBy;
			Entity.ModifiedBy = ModifiedBy;
		}

        /// <summary>
        /// Starts from a new entity, so the properties begin with whatever defaults that entity
        /// holds.
        /// </summary>
        public MethodicCompatibilityWS()
		{
			this.Entity = new MethodicCompatibility();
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

		private ChangesCollection<ArchivedDeviceTask> ArchivedDeviceTasksList;
		
		/// <summary>
		/// Built once per wrapper over the entity's list. At Update time, UpdateFK reads its
		/// RemovedList and AddedList.
		/// </summary>
		public ICollection<ArchivedDeviceTask> ArchivedDeviceTasks
		{
		    get
		    {
		    	if (ArchivedDeviceTasksList == null) 
		    	{
                    ArchivedDeviceTasksList = new ChangesCollection<ArchivedDeviceTask>(Entity.ArchivedDeviceTasks);
		    	}
                return ArchivedDeviceTasksList;
		    }
		}

		private ChangesCollection<DeviceTask> DeviceTasksList;
		
		public ICollection<DeviceTask> DeviceTasks
		{
		    get
		    {
		    	if (DeviceTasksList == null) 
		    	{
                    DeviceTasksList = new ChangesCollection<DeviceTask>(Entity.DeviceTasks);
		    	}
                return DeviceTasksList;
		    }
		}
		private AnalisysTemplate analisysTemplateValue;

		
		public AnalisysTemplate AnalisysTemplate
		{
		    get
		    {
		    	// Loads from the entity only when nothing is cached and the id is not -1, and then
		    	// reuses the loaded object.
		    	if (analisysTemplateValue == null && IdAnalisysTemplate != -1)
		    	{
                    analisysTemplateValue = Entity.AnalisysTemplate;
		    	}
                return analisysTemplateValue;
		    }
		    set
		    {
		    	// Null clears the link by storing -1. A template sets the id to its own Id, for
		    	// example 12, and that id reaches the entity at the next Update or UpdateLite.
		    	if (value == null) 
		    	{
                    IdAnalisysTemplate = -1;
                    analisysTemplateValue = null;
		    	}
		        else
		        {
                    IdAnalisysTemplate = value.Id;
                    analisysTemplateValue = value;
		        }
		    }
		}

		private ChangesCollection<Methodic> MethodicsList;
		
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
		/// Handles each collection that was accessed. Items listed as removed are deleted outright,
		/// and items listed as added get this entity as their Compatibility and are saved. Within
		/// each collection the deletions run before the saves. Collections that were never read are
		/// skipped, so their child rows are not touched.
		/// </summary>
		private void UpdateFK()
		{
			if (ArchivedDeviceTasksList != null)
			{
				foreach (ArchivedDeviceTask item in ArchivedDeviceTasksList.RemovedList)
				{
                    item.Delete();
				}
				foreach (ArchivedDeviceTask item in ArchivedDeviceTasksList.AddedList)
				{
                    item.Compatibility = Entity;
                    item.Save();
				}
			}
			if (DeviceTasksList != null)
			{
				foreach (DeviceTask item in DeviceTasksList.RemovedList)
				{
                    item.Delete();
				}
				foreach (DeviceTask item in DeviceTasksList.AddedList)
				{
                    item.Compatibility = Entity;
                    item.Save();
				}
			}
			if (MethodicsList != null)
			{
				foreach (Methodic item in MethodicsList.RemovedList)
				{
                    item.Delete();
				}
				foreach (Methodic item in MethodicsList.AddedList)
				{
                    item.Compatibility = Entity;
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
                // The setters notify only on a change, so Init after Save raises events only for
                // values the save altered.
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
                // Strings compare by value here, and a change to or from null also counts as a
                // change.
                if (nameValue != value)
                {
                    this.nameValue = value;
                    OnPropertyChanged("Name");
                }
            }
        }

        private long idAnalisysTemplateValue;
        public long IdAnalisysTemplate
        {
            get { return this.idAnalisysTemplateValue; }
            set
            {
                if (idAnalisysTemplateValue != value)
                {
                    this.idAnalisysTemplateValue = value;
                    OnPropertyChanged("IdAnalisysTemplate");
                }
            }
        }

        /// <summary>
        /// DateTime equality compares ticks and ignores Kind, so a change in Kind alone raises no
        /// notification.
        /// </summary>
        private DateTime createdOnValue;
        public DateTime CreatedOn
        {
            get { return this.createdOnValue; }
            set
            {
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

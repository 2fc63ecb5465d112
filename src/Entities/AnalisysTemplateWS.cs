/*
 * Wraps an AnalisysTemplate entity in a bindable object. The constructors copy the entity's eight
 * column values into properties that raise PropertyChanged only when a value actually changes.
 * Update writes those values back, calls Save and re-reads the entity into the wrapper, and only
 * then applies tracked changes to the template's MethodicCompatibility links. UpdateLite copies
 * the values back without saving or touching links. The link collection is wrapped lazily: if it
 * was never read, Update ignores the links entirely.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using SubSonic.Schema;
using DataAccess.Entities;
using DataAccess;

namespace DataAccess.Entities
{
    public class AnalisysTemplateWS : INotifyPropertyChanged
    {
        #region Private Members

        #region Mapped Columns

        /// <summary>
        /// Stays null until MethodicCompatibilities is first read, and UpdateFK relies on that null
        /// to skip link handling when the collection was never touched.
        /// </summary>
        private ChangesCollection<MethodicCompatibility> MethodicCompatibilitiesList = null;
        
        #region Local Variables

        private long idValue;
        private string nameValue;
        private string deviceModelNameValue;
        private string fileNameValue;
        private DateTime createdOnValue;
        private DateTime modifiedOnValue;
        private string createdByValue;
        private string modifiedByValue;
        

        #endregion

        #endregion

        #region Related Irregular Columns

        private AnalisysTemplate entityValue;

        #endregion

        #endregion

        #region Event Raising

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The event is raised only when at least one handler is attached; with none, a changed
        /// value is stored without notice.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion

        #region Public Properties

        #region Mapped Columns

        #region AnalisysTemplate

        /// <summary>
        /// Assigned only in the constructors; the private setter means a wrapper never switches to
        /// another entity.
        /// </summary>
        public AnalisysTemplate Entity
        {
            get { return entityValue; }
            private set { entityValue = value; }
        }

        #region Ctor

        /// <summary>
        /// entity must not be null: Init reads its members at once and would throw a
        /// NullReferenceException.
        /// </summary>
        public AnalisysTemplateWS(AnalisysTemplate entity)
        {
            Entity = entity;
            Init();
        }

        /// <summary>
        /// Assigns through the properties rather than the fields, so each value that differs from
        /// the current one raises PropertyChanged; inside a constructor no handler can be attached
        /// yet, so nothing is raised there.
        /// </summary>
        private void Init()
        {            
            this.Id = Entity.Id;
            this.Name = Entity.Name;
            this.DeviceModelName = Entity.DeviceModelName;
            this.FileName = Entity.FileName;
            this.CreatedOn = Entity.CreatedOn;
            this.ModifiedOn = Entity.ModifiedOn;
            this.CreatedBy = Entity.CreatedBy;
            this.ModifiedBy = Entity.ModifiedBy;
        }


        #endregion

        #region Update

        public void Update()
        {
            Entity.Id = Id;
            Entity.Name = Name;
            Entity.DeviceModelName = DeviceModelName;
            Entity.FileName = FileName;
            Entity.CreatedOn = CreatedOn;
            Entity.ModifiedOn = ModifiedOn;
            Entity.CreatedBy = CreatedBy;
            Entity.ModifiedBy = ModifiedBy;
            Entity.Save();
            // Re-reads the entity after Save, so any value Save changed on the entity reaches the
            // wrapper and raises PropertyChanged for it.
            Init();

            // Runs after the template itself has been saved, so added links are pointed at an
            // entity that has already gone through Save.
            UpdateFK();

            
            
        }

        /// <summary>
        /// Only copies values onto the entity: nothing is saved, the wrapper is not refreshed from
        /// the entity and the link collection is not applied.
        /// </summary>
        public void UpdateLite()
        {
            Entity.Id = Id;
            Entity.Name = Name;
            Entity.DeviceModelName = DeviceModelName;
            Entity.FileName = FileName;
            Entity.CreatedOn = CreatedOn;
            Entity.ModifiedOn = ModifiedOn;
            Entity.CreatedBy = CreatedBy;
            Entity.ModifiedBy = ModifiedBy;
        }

        #endregion

        #endregion

        #endregion
        
        #region Ctor

        /// <summary>
        /// Starts from a new AnalisysTemplate, so the properties take whatever default values that
        /// entity holds.
        /// </summary>
        public AnalisysTemplateWS()
        {
            Entity = new AnalisysTemplate();
            Init();
        }
        
        #endregion

        #region Columns
        
        /// <summary>
        /// Passed straight through from the entity, so it describes the entity's schema columns,
        /// not the wrapper's current values.
        /// </summary>
        public IList<IColumn> Columns
        {
            get
            {
                return Entity.Columns;
            }
        }
        
        #endregion

        #region ToString

        public override string ToString()
        {
            // Falls back to object's ToString, which returns the type name, only when Entity is
            // null.
            if (Entity != null)
            {
                return Entity.ToString();
            }

            return base.ToString();
        }

        #endregion

        #region One Related Irregular Columns

        #endregion

        #region Many Related Irregular Columns

        #region MethodicCompatibilities
        /// <summary>
        /// Built from Entity.MethodicCompatibilities on first read and reused afterwards, so
        /// additions and removals made through it accumulate until Update applies them.
        /// </summary>
        public ICollection<MethodicCompatibility> MethodicCompatibilities
        {
            get
            {
                if (MethodicCompatibilitiesList == null)
                {
                    MethodicCompatibilitiesList = new ChangesCollection<MethodicCompatibility>(Entity.MethodicCompatibilities);
                }
                return MethodicCompatibilitiesList;
            }
        }
        #endregion


        #endregion

        #region Private Methods

        #region UpdateFK
        private void UpdateFK()
        {


            if (MethodicCompatibilitiesList != null)
            {
                // Removed links are deleted first, before any added link is saved.
                foreach (var item in MethodicCompatibilitiesList.RemovedList)
                {
                    item.Delete();
                }

                foreach (var item in MethodicCompatibilitiesList.AddedList)
                {
                    // Each added link is pointed at this wrapper's entity before its Save, so
                    // items added without a template still end up attached here.
                    item.AnalisysTemplate = this.Entity;
                    item.Save();
                }
            }

             
        }
        #endregion

        #endregion

        #region Column Properties

        public long Id
        {
            get { return idValue; }
            set
            {
                if (idValue != value)
                {
                    idValue = value;
                    OnPropertyChanged("Id");
                }
            }
        }

        public string Name
        {
            get { return nameValue; }
            set
            {
                // Strings compare by value, so assigning equal text raises no event: Name "A" set
                // to another "A" stays silent.
                if (nameValue != value)
                {
                    nameValue = value;
                    OnPropertyChanged("Name");
                }
            }
        }

        public string DeviceModelName
        {
            get { return deviceModelNameValue; }
            set
            {
                if (deviceModelNameValue != value)
                {
                    deviceModelNameValue = value;
                    OnPropertyChanged("DeviceModelName");
                }
            }
        }

        public string FileName
        {
            get { return fileNameValue; }
            set
            {
                if (fileNameValue != value)
                {
                    fileNameValue = value;
                    OnPropertyChanged("FileName");
                }
            }
        }

        public DateTime CreatedOn
        {
            get { return createdOnValue; }
            set
            {
                // DateTime equality compares ticks only, so a value that differs just in Kind
                // counts as equal and raises nothing.
                if (createdOnValue != value)
                {
                    createdOnValue = value;
                    OnPropertyChanged("CreatedOn");
                }
            }
        }

        public DateTime ModifiedOn
        {
            get { return modifiedOnValue; }
            set
            {
                if (modifiedOnValue != value)
                {
                    modifiedOnValue = value;
                    OnPropertyChanged("ModifiedOn");
                }
            }
        }

        public string CreatedBy
        {
            get { return createdByValue; }
            set
            {
                if (createdByValue != value)
                {
                    createdByValue = value;
                    OnPropertyChanged("CreatedBy");
                }
            }
        }

        public string ModifiedBy
        {
            get { return modifiedByValue; }
            set
            {
                if (modifiedByValue != value)
                {
                    modifiedByValue = value;
                    OnPropertyChanged("ModifiedBy");
                }
            }
        }

        #endregion

        #endregion
    }
}

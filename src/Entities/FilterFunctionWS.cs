/*
 * Wraps a FilterFunction record in a bindable object that keeps its own copy of each column and
 * raises PropertyChanged when a copy changes. Init pulls values from the entity. UpdateLite writes
 * them back without saving. Update writes them, saves, re-reads and then runs UpdateFK. Two child
 * sets, FilterFunctionParameters and Methodics, are each wrapped lazily in a ChangesCollection.
 * After the parent is saved, UpdateFK deletes each set's removed items and saves its added items
 * against this entity. A set that was never read is left untouched.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using SubSonic.Schema;

namespace DataAccess.Entities
{
    public class FilterFunctionWS : INotifyPropertyChanged
    {
        #region Notification

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Fires only when a handler is attached. Each property passes its own name as a literal,
        /// which must stay in step with the property.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion Notification

        #region Property
        /// <summary>
        /// These fields hold the wrapper's copy of the entity's columns. Init fills them, and
        /// Update or UpdateLite copies them back.
        /// </summary>
        private long idValue;
        private string nameValue;
        private string deviceModelNameValue;
        private string descriptionValue;
        private string exePathValue;
        private string classPathValue;
        private DateTime createdOnValue;
        private string createdByValue;
        private DateTime modifiedOnValue;
        private string modifiedByValue;
        #endregion

        #region Entity
        public FilterFunction Entity { get; private set; }

        /// <summary>
        /// The entity must be non-null, because Init reads it at once. Notifications raised during
        /// construction reach no handler.
        /// </summary>
        public FilterFunctionWS(FilterFunction entity)
        {
            Entity = entity;
            
            Init();
        }

        /// <summary>
        /// Goes through the public setters, so after Update's Save every column that now differs
        /// from the wrapper's copy raises PropertyChanged.
        /// </summary>
        private void Init()
        {
            Id = Entity.Id;
            Name = Entity.Name;
            DeviceModelName = Entity.DeviceModelName;
            Description = Entity.Description;
            ExePath = Entity.ExePath;
            ClassPath = Entity.ClassPath;
            CreatedOn = Entity.CreatedOn;
            CreatedBy = Entity.CreatedBy;
            ModifiedOn = Entity.ModifiedOn;
            ModifiedBy = Entity.ModifiedBy;
        }


        /// <summary>
        /// The copy runs before Save so the save includes the edits. Init runs after Save to pick
        /// up whatever the entity now holds. UpdateFK runs last, so both child sets are written
        /// only after this parent has been saved.
        /// </summary>
        public void Update()
        {
            Entity.Id = Id;
            Entity.Name = Name;
            Entity.DeviceModelName = DeviceModelName;
            Entity.Description = Description;
            Entity.ExePath = ExePath;
            Entity.ClassPath = ClassPath;
            Entity.CreatedOn = CreatedOn;
            Entity.CreatedBy = CreatedBy;
            Entity.ModifiedOn = ModifiedOn;
            Entity.ModifiedBy = ModifiedBy;

            Entity.Save();
            Init();
            UpdateFK();
        }

        /// <summary>
        /// Copies the columns into the entity only. There is no Save, no re-read, and no write of
        /// changes to FilterFunctionParameters or Methodics.
        /// </summary>
        public void UpdateLite()
        {
            Entity.Id = Id;
            Entity.Name = Name;
            Entity.DeviceModelName = DeviceModelName;
            Entity.Description = Description;
            Entity.ExePath = ExePath;
            Entity.ClassPath = ClassPath;
            Entity.CreatedOn = CreatedOn;
            Entity.CreatedBy = CreatedBy;
            Entity.ModifiedOn = ModifiedOn;
            Entity.ModifiedBy = ModifiedBy;
        }

        /// <summary>
        /// Starts from a newly created entity and copies its initial values into the wrapper.
        /// </summary>
        public FilterFunctionWS()
        {
            Entity = new FilterFunction();

            Init();
        }

        public IList<IColumn> Columns
        {
            get { return Entity.Columns; }
        }

        /// <summary>
        /// The base fallback applies only if Entity is null, which neither constructor can produce
        /// without first throwing in Init.
        /// </summary>
        public override string ToString()
        {
            return Entity != null ? Entity.ToString() : base.ToString();
        }

        #endregion

        #region Relational properties
        /// <summary>
        /// Both collections stay null until their properties are first read. UpdateFK uses that
        /// null to skip a set with no tracked changes.
        /// </summary>
        private ChangesCollection<FilterFunctionParameter> FilterFunctionParametersList;
        private ChangesCollection<Methodic> MethodicsList;

        /// <summary>
        /// Wraps Entity.FilterFunctionParameters once and returns that same ChangesCollection on
        /// every later read. UpdateFK reads its AddedList and RemovedList.
        /// </summary>
        public ICollection<FilterFunctionParameter> FilterFunctionParameters
        {
            get
            {
                if (FilterFunctionParametersList == null)
                {
                    FilterFunctionParametersList = new ChangesCollection<FilterFunctionParameter>(Entity.FilterFunctionParameters);
                }
                return FilterFunctionParametersList;
            }
        }

        /// <summary>
        /// Methodics follows the same pattern as FilterFunctionParameters. The first read wraps
        /// Entity.Methodics, and later reads return the same instance.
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

        #endregion


        /// <summary>
        /// Handles parameters first, then methodics. Within each set, removed items are deleted
        /// before added items are pointed at Entity and saved. For example, with two parameters
        /// removed and one methodic added, this issues two Deletes followed by one Save.
        /// </summary>
        private void UpdateFK()
        {
            if (FilterFunctionParametersList != null)
            {
                foreach(var item in FilterFunctionParametersList.RemovedList)
                {
                    item.Delete();
                }
                foreach(var item in FilterFunctionParametersList.AddedList)
                {
                    item.FilterFunction = Entity;
                    item.Save();
                }
            }
            // This block runs only if Methodics was read at least once. It is independent of
            // whether FilterFunctionParameters was read.
            if (MethodicsList != null)
            {
                foreach(var item in MethodicsList.RemovedList)
                {
                    item.Delete();
                }
                foreach(var item in MethodicsList.AddedList)
                {
                    item.FilterFunction = Entity;
                    item.Save();
                }
            }

        }


        #region Property

         		
        public long Id
        {
            get
            {
                return idValue;
            }
            set
            {
                if (idValue != value)
                {
                    idValue = value;
                    OnPropertyChanged("Id");
                }
            }
        }
         		
        /// <summary>
        /// String inequality compares content. Assigning an equal string is silent, while switching
        /// between null and the empty string raises PropertyChanged.
        /// </summary>
        public string Name
        {
            get
            {
                return nameValue;
            }
            set
            {
                if (nameValue != value)
                {
                    nameValue = value;
                    OnPropertyChanged("Name");
                }
            }
        }
         		
        public string DeviceModelName
        {
            get
            {
                return deviceModelNameValue;
            }
            set
            {
                if (deviceModelNameValue != value)
                {
                    deviceModelNameValue = value;
                    OnPropertyChanged("DeviceModelName");
                }
            }
        }
         		
        public string Description
        {
            get
            {
                return descriptionValue;
            }
            set
            {
                if (descriptionValue != value)
                {
                    descriptionValue = value;
                    OnPropertyChanged("Description");
                }
            }
        }
         		
        /// <summary>
        /// Like the other string columns, ExePath is copied as is. No check or normalisation
        /// happens in the wrapper.
        /// </summary>
        public string ExePath
        {
            get
            {
                return exePathValue;
            }
            set
            {
                if (exePathValue != value)
                {
                    exePathValue = value;
                    OnPropertyChanged("ExePath");
                }
            }
        }
         		
        public string ClassPath
        {
            get
            {
                return classPathValue;
            }
            set
            {
                if (classPathValue != value)
                {
                    classPathValue = value;
                    OnPropertyChanged("ClassPath");
                }
            }
        }
         		
        public DateTime CreatedOn
        {
            get
            {
                return createdOnValue;
            }
            set
            {
                if (createdOnValue != value)
                {
                    createdOnValue = value;
                    OnPropertyChanged("CreatedOn");
                }
            }
        }
         		
        public string CreatedBy
        {
            get
            {
                return createdByValue;
            }
            set
            {
                if (createdByValue != value)
                {
                    createdByValue = value;
                    OnPropertyChanged("CreatedBy");
                }
            }
        }
         		
        public DateTime ModifiedOn
        {
            get
            {
                return modifiedOnValue;
            }
            set
            {
                if (modifiedOnValue != value)
                {
                    modifiedOnValue = value;
                    OnPropertyChanged("ModifiedOn");
                }
            }
        }
         		
        public string ModifiedBy
        {
            get
            {
                return modifiedByValue;
            }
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
    }
}

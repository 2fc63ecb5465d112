/*
 * Wraps a FilterFunctionParameter record in a bindable object that keeps its own copy of each
 * column and raises PropertyChanged when a copy changes. Init pulls values from the entity.
 * UpdateLite pushes them back unsaved. Update pushes them, saves, re-reads and then calls
 * UpdateFK. The parent FilterFunction is cached on first read, and -1 in IdFilterFunction means
 * none. The child FilterFunctionParameterValues are wrapped in a ChangesCollection, and UpdateFK
 * writes its removed and added items to storage after the parent itself has been saved.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using SubSonic.Schema;

namespace DataAccess.Entities
{
    public class FilterFunctionParameterWS : INotifyPropertyChanged
    {
        #region Notification

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged only when a handler is attached. Callers pass the property name
        /// as a literal, so that literal must match the property's name.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion Notification

        #region Property
        /// <summary>
        /// These copies of the entity's columns are filled by Init and written back only by Update
        /// or UpdateLite.
        /// </summary>
        private long idValue;
        private string nameValue;
        private string designationValue;
        private long idFilterFunctionValue;
        private DateTime createdOnValue;
        private string createdByValue;
        private DateTime modifiedOnValue;
        private string modifiedByValue;
        #endregion

        #region Entity
        public FilterFunctionParameter Entity { get; private set; }

        /// <summary>
        /// Passing null fails at once, because Init dereferences Entity. Handlers cannot be
        /// attached before construction ends, so the notifications raised here go unheard.
        /// </summary>
        public FilterFunctionParameterWS(FilterFunctionParameter entity)
        {
            Entity = entity;
            
            Init();
        }

        /// <summary>
        /// Assigns through the setters, so a re-read after Save notifies listeners for each column
        /// that the save changed on the entity.
        /// </summary>
        private void Init()
        {
            Id = Entity.Id;
            Name = Entity.Name;
            Designation = Entity.Designation;
            IdFilterFunction = Entity.IdFilterFunction;
            CreatedOn = Entity.CreatedOn;
            CreatedBy = Entity.CreatedBy;
            ModifiedOn = Entity.ModifiedOn;
            ModifiedBy = Entity.ModifiedBy;
        }


        /// <summary>
        /// The order matters. The copy precedes Save so the save includes the edits. Init re-reads
        /// the entity afterwards. UpdateFK comes last, so child rows are deleted or saved only
        /// after this parent row has been saved.
        /// </summary>
        public void Update()
        {
            Entity.Id = Id;
            Entity.Name = Name;
            Entity.Designation = Designation;
            Entity.IdFilterFunction = IdFilterFunction;
            Entity.CreatedOn = CreatedOn;
            Entity.CreatedBy = CreatedBy;
            Entity.ModifiedOn = ModifiedOn;
            Entity.ModifiedBy = ModifiedBy;

            Entity.Save();
            Init();
            UpdateFK();
        }

        /// <summary>
        /// Copies the columns into the entity and nothing more. Child changes made through
        /// FilterFunctionParameterValues are not written, because UpdateFK is not called.
        /// </summary>
        public void UpdateLite()
        {
            Entity.Id = Id;
            Entity.Name = Name;
            Entity.Designation = Designation;
            Entity.IdFilterFunction = IdFilterFunction;
            Entity.CreatedOn = CreatedOn;
            Entity.CreatedBy = CreatedBy;
            Entity.ModifiedOn = ModifiedOn;
            Entity.ModifiedBy = ModifiedBy;
        }

        /// <summary>
        /// Builds a fresh entity and copies its initial values, so a new wrapper shows that entity
        /// type's defaults.
        /// </summary>
        public FilterFunctionParameterWS()
        {
            Entity = new FilterFunctionParameter();

            Init();
        }

        public IList<IColumn> Columns
        {
            get { return Entity.Columns; }
        }

        /// <summary>
        /// Falls back to the base text only when Entity is null, which the constructors cannot
        /// produce without Init throwing.
        /// </summary>
        public override string ToString()
        {
            return Entity != null ? Entity.ToString() : base.ToString();
        }

        #endregion

        #region Relational properties
        private FilterFunction filterFunctionValue;
        /// <summary>
        /// This collection is created on the first read of FilterFunctionParameterValues. While it
        /// is still null, UpdateFK skips the children entirely.
        /// </summary>
        private ChangesCollection<FilterFunctionParameterValue> FilterFunctionParameterValuesList;

        /// <summary>
        /// Loads on first read when the cache is empty and IdFilterFunction is not -1, then keeps
        /// returning the cached object even if the id changes later. The setter maps null to -1, or
        /// copies value.Id, and touches only the wrapper until an update copies the id to the
        /// entity.
        /// </summary>
        public FilterFunction FilterFunction
        {
            get
            {
                if (filterFunctionValue == null && IdFilterFunction != -1)
                {
                    filterFunctionValue = Entity.FilterFunction;
                }
                return filterFunctionValue;
            }
            set
            {
                if (value == null)
                {
                    IdFilterFunction = -1;
                    filterFunctionValue = null;
                }
                else
                {
                    IdFilterFunction = value.Id;
                    filterFunctionValue = value;
                }
            }
        }

        /// <summary>
        /// Wraps Entity.FilterFunctionParameterValues once and returns the same ChangesCollection
        /// on every later read. Changes made through it are what UpdateFK later reads from its
        /// RemovedList and AddedList.
        /// </summary>
        public ICollection<FilterFunctionParameterValue> FilterFunctionParameterValues
        {
            get
            {
                if (FilterFunctionParameterValuesList == null)
                {
                    FilterFunctionParameterValuesList = new ChangesCollection<FilterFunctionParameterValue>(Entity.FilterFunctionParameterValues);
                }
                return FilterFunctionParameterValuesList;
            }
        }

        #endregion


        /// <summary>
        /// Deletes each item in RemovedList first. Then it points each item in AddedList at this
        /// Entity and saves it. For example, if one value was removed and two were added, this
        /// issues one Delete and then two Saves, all after the parent's own Save in Update.
        /// </summary>
        private void UpdateFK()
        {
            if (FilterFunctionParameterValuesList != null)
            {
                foreach(var item in FilterFunctionParameterValuesList.RemovedList)
                {
                    item.Delete();
                }
                foreach(var item in FilterFunctionParameterValuesList.AddedList)
                {
                    item.FilterFunctionParameter = Entity;
                    item.Save();
                }
            }

        }


        #region Property

         		
        /// <summary>
        /// Like every scalar setter here, it notifies only on a real change. Assigning the same id
        /// twice raises one event at most.
        /// </summary>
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
        /// String inequality compares content, so an equal name from another instance is silent,
        /// while null and the empty string differ.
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
         		
        public string Designation
        {
            get
            {
                return designationValue;
            }
            set
            {
                if (designationValue != value)
                {
                    designationValue = value;
                    OnPropertyChanged("Designation");
                }
            }
        }
         		
        /// <summary>
        /// Changing this directly leaves the cached FilterFunction as it was. Only the
        /// FilterFunction setter updates the id and the cache together.
        /// </summary>
        public long IdFilterFunction
        {
            get
            {
                return idFilterFunctionValue;
            }
            set
            {
                if (idFilterFunctionValue != value)
                {
                    idFilterFunctionValue = value;
                    OnPropertyChanged("IdFilterFunction");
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

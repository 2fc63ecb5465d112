/*
 * Wraps a FilterFunctionParameterValue record in a bindable object that keeps its own copy of each
 * column and raises PropertyChanged when a copy changes. Init pulls the entity's values into the
 * wrapper. UpdateLite pushes them back without saving. Update pushes them, saves, re-reads and
 * then runs UpdateFK. The related FilterFunctionParameter and Methodic objects are taken from the
 * entity on first read and cached, and -1 in the matching id means no related row. Edits made on
 * the wrapper reach the entity only through Update or UpdateLite.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using SubSonic.Schema;

namespace DataAccess.Entities
{
    public class FilterFunctionParameterValueWS : INotifyPropertyChanged
    {
        #region Notification

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged for the named property and does nothing when no handler is
        /// attached. The setters pass their own names as string literals, so renaming a property
        /// means renaming its literal too.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion Notification

        #region Property
        /// <summary>
        /// These backing fields mirror the entity's columns. Init fills them, and they reach the
        /// entity only when Update or UpdateLite copies them.
        /// </summary>
        private long idValue;
        private long idFilterFunctionParameterValue;
        private long idMethodicValue;
        private double valueValue;
        private DateTime createdOnValue;
        private string createdByValue;
        private DateTime modifiedOnValue;
        private string modifiedByValue;
        #endregion

        #region Entity
        public FilterFunctionParameterValue Entity { get; private set; }

        /// <summary>
        /// The entity must not be null, because Init reads its fields at once and would throw a
        /// NullReferenceException. No handler can be attached yet, so the notifications Init raises
        /// here reach no one.
        /// </summary>
        public FilterFunctionParameterValueWS(FilterFunctionParameterValue entity)
        {
            Entity = entity;
            
            Init();
        }

        /// <summary>
        /// Copies each column from Entity through the public setters rather than the fields. On a
        /// later call, such as the one inside Update, each column whose value differs from the
        /// wrapper's raises PropertyChanged, and equal columns raise nothing.
        /// </summary>
        private void Init()
        {
            Id = Entity.Id;
            IdFilterFunctionParameter = Entity.IdFilterFunctionParameter;
            IdMethodic = Entity.IdMethodic;
            Value = Entity.Value;
            CreatedOn = Entity.CreatedOn;
            CreatedBy = Entity.CreatedBy;
            ModifiedOn = Entity.ModifiedOn;
            ModifiedBy = Entity.ModifiedBy;
        }


        /// <summary>
        /// The order matters. Fields are written to Entity before Save so the save sees the edits.
        /// Init runs after Save so whatever the entity holds after saving flows back into the
        /// wrapper and notifies listeners. UpdateFK runs last.
        /// </summary>
        public void Update()
        {
            Entity.Id = Id;
            Entity.IdFilterFunctionParameter = IdFilterFunctionParameter;
            Entity.IdMethodic = IdMethodic;
            Entity.Value = Value;
            Entity.CreatedOn = CreatedOn;
            Entity.CreatedBy = CreatedBy;
            Entity.ModifiedOn = ModifiedOn;
            Entity.ModifiedBy = ModifiedBy;

            Entity.Save();
            Init();
            UpdateFK();
        }

        /// <summary>
        /// Performs the same copy as Update but stops there: there is no Save, no re-read and no
        /// UpdateFK. The entity changes only in memory.
        /// </summary>
        public void UpdateLite()
        {
            Entity.Id = Id;
            Entity.IdFilterFunctionParameter = IdFilterFunctionParameter;
            Entity.IdMethodic = IdMethodic;
            Entity.Value = Value;
            Entity.CreatedOn = CreatedOn;
            Entity.CreatedBy = CreatedBy;
            Entity.ModifiedOn = ModifiedOn;
            Entity.ModifiedBy = ModifiedBy;
        }

        /// <summary>
        /// Starts from a newly constructed entity and copies its initial values, so the wrapper
        /// begins with whatever defaults that entity type sets.
        /// </summary>
        public FilterFunctionParameterValueWS()
        {
            Entity = new FilterFunctionParameterValue();

            Init();
        }

        /// <summary>
        /// Passes through the entity's SubSonic column schema; nothing is copied or cached.
        /// </summary>
        public IList<IColumn> Columns
        {
            get { return Entity.Columns; }
        }

        /// <summary>
        /// Uses the entity's text. The base fallback applies only when Entity is null, and neither
        /// constructor can leave it null without Init throwing first.
        /// </summary>
        public override string ToString()
        {
            return Entity != null ? Entity.ToString() : base.ToString();
        }

        #endregion

        #region Relational properties
        /// <summary>
        /// These caches hold the related objects. Null means the object has not been loaded yet or
        /// was cleared through the setter.
        /// </summary>
        private FilterFunctionParameter filterFunctionParameterValue;
        private Methodic methodicValue;

        /// <summary>
        /// The first read with an id other than -1 takes the object from Entity, not from a lookup
        /// by the wrapper's id, and caches it. Later reads return the cache without checking the id
        /// again. For example, with IdFilterFunctionParameter at 5 and an empty cache, the getter
        /// reads Entity. With -1 it returns null and never touches Entity. Setting null stores -1,
        /// and setting an object copies its Id into the wrapper only, until Update or UpdateLite
        /// runs.
        /// </summary>
        public FilterFunctionParameter FilterFunctionParameter
        {
            get
            {
                if (filterFunctionParameterValue == null && IdFilterFunctionParameter != -1)
                {
                    filterFunctionParameterValue = Entity.FilterFunctionParameter;
                }
                return filterFunctionParameterValue;
            }
            set
            {
                if (value == null)
                {
                    IdFilterFunctionParameter = -1;
                    filterFunctionParameterValue = null;
                }
                else
                {
                    IdFilterFunctionParameter = value.Id;
                    filterFunctionParameterValue = value;
                }
            }
        }

        /// <summary>
        /// Follows the same lazy cache and -1 rule as FilterFunctionParameter, keyed on IdMethodic.
        /// For example, assigning null makes IdMethodic -1, after which the getter returns null
        /// without reading Entity.
        /// </summary>
        public Methodic Methodic
        {
            get
            {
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

        #endregion


        /// <summary>
        /// Update calls this last. It has no body, and this wrapper holds no child collections for
        /// it to write back.
        /// </summary>
        private void UpdateFK()
        {
            
        }


        #region Property

         		
        /// <summary>
        /// Each setter below stores the value and notifies only when the new value differs from the
        /// old one, so assigning the current value is silent.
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
         		
        public long IdFilterFunctionParameter
        {
            get
            {
                return idFilterFunctionParameterValue;
            }
            set
            {
                if (idFilterFunctionParameterValue != value)
                {
                    idFilterFunctionParameterValue = value;
                    OnPropertyChanged("IdFilterFunctionParameter");
                }
            }
        }
         		
        public long IdMethodic
        {
            get
            {
                return idMethodicValue;
            }
            set
            {
                if (idMethodicValue != value)
                {
                    idMethodicValue = value;
                    OnPropertyChanged("IdMethodic");
                }
            }
        }
         		
        /// <summary>
        /// The comparison is double inequality. NaN never equals itself, so assigning NaN raises
        /// PropertyChanged every time, even when Value already holds NaN.
        /// </summary>
        public double Value
        {
            get
            {
                return valueValue;
            }
            set
            {
                if (valueValue != value)
                {
                    valueValue = value;
                    OnPropertyChanged("Value");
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
         		
        /// <summary>
        /// String inequality compares by content, so assigning an equal string from another
        /// instance raises nothing. Null and the empty string count as different.
        /// </summary>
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

/*
 * Wraps an EnumerableValue record in a bindable object that raises PropertyChanged for each
 * column. On construction the record's fields are copied into the wrapper's own backing fields,
 * and they are copied again after each save. Edits go to the wrapper's properties. Update copies
 * them back to the record, saves it, reloads the fields and then applies pending changes to the
 * child collections, while UpdateLite only copies them back. Five child collections are exposed
 * through lazily created ChangesCollection wrappers, and UpdateFK turns their added and removed
 * lists into saves and deletes during Update.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using SubSonic;
using SubSonic.Schema;
using System.ComponentModel;

namespace DataAccess.Entities
{
    public class EnumerableValueWS : INotifyPropertyChanged
    {
        /// <summary>
        /// The wrapped record, assigned only by the constructors. Column values read through the
        /// wrapper come from its own fields, not from this record, until Update or UpdateLite
        /// copies them across.
        /// </summary>
        public EnumerableValue Entity { get; private set; }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The null check skips raising the event when no handler is attached. The property setters
        /// call this only when the new value differs from the stored one.
        /// </summary>
        protected virtual void OnPropertyChanged(String propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        #region Construction/Init

        /// <summary>
        /// Init reads every column from entity straight away, so a null entity fails here with a
        /// NullReferenceException.
        /// </summary>
        public EnumerableValueWS(EnumerableValue entity)
        {
            this.Entity = entity;
            // Init assigns through the property setters, but no handler can be attached yet during
            // construction, so the events raised here reach no one.
            Init();
        }

        /// <summary>
        /// Copies each record column into the wrapper through its setter. When called again after
        /// Save, it raises PropertyChanged only for columns whose values now differ from the
        /// wrapper's.
        /// </summary>
        void Init()
        {
            this.Id = Entity.Id;
            this.Value = Entity.Value;
            this.Designation = Entity.Designation;
            this.CreatedOn = Entity.CreatedOn;
            this.CreatedBy = Entity.CreatedBy;
            this.ModifiedOn = Entity.ModifiedOn;
            this.ModifiedBy = Entity.ModifiedBy;
            this.Code = Entity.Code;
        }

        /// <summary>
        /// Copies the wrapper's values to the record and saves it. It then reloads the wrapper from
        /// the saved record and only after that applies the collection changes. Because of this
        /// order, added children are linked to the record after it has been saved.
        /// </summary>
        public void Update()
        {
            Entity.Id = this.Id;
            Entity.Value = this.Value;
            Entity.Designation = this.Designation;
            Entity.CreatedOn = this.CreatedOn;
            Entity.CreatedBy = this.CreatedBy;
            Entity.ModifiedOn = this.ModifiedOn;
            Entity.ModifiedBy = this.ModifiedBy;
            Entity.Code = this.Code;
            Entity.Save();
            // Picks up any column values that differ on the record after Save, so the wrapper and
            // the record agree again.
            Init();
            UpdateFK();
        }

        /// <summary>
        /// Copies the wrapper's values to the record but does not save it, reload it or touch the
        /// child collections. The caller must save Entity itself, and any pending collection edits
        /// stay pending until Update.
        /// </summary>
        public void UpdateLite()
        {
            Entity.Id = this.Id;
            Entity.Value = this.Value;
            Entity.Designation = this.Designation;
            Entity.CreatedOn = this.CreatedOn;
            Entity.CreatedBy = this.CreatedBy;
            Entity.ModifiedOn = this.ModifiedOn;
            Entity.ModifiedBy = this.ModifiedBy;
            Entity.Code = this.Code;
        }

        /// <summary>
        /// Starts from a new, empty record, so the wrapper begins with that record's default column
        /// values.
        /// </summary>
        public EnumerableValueWS()
        {
            this.Entity = new EnumerableValue();
            Init();
        }

        #endregion

        #region Presentation layer utility functions

        /// <summary>
        /// Passes through the record's own column list for use in the presentation layer.
        /// </summary>
        public IList<IColumn> Columns
        {
            get
            {
                return Entity.Columns;
            }
        }

        /// <summary>
        /// Delegates to the record so that bound lists show the record's text instead of the
        /// wrapper's type name.
        /// </summary>
        public override string ToString()
        {
            if (Entity != null)
            {
                return Entity.ToString();
            }
            return base.ToString();
        }
        #endregion

        #region Columns - properties

        private long idValue;

        public long Id
        {
            get { return idValue; }
            set
            {
                // Assigning an equal value raises no event. Strings are compared by content here,
                // and null compared with null counts as equal.
                if (idValue != value)
                {
                    idValue = value;
                    OnPropertyChanged("Id");
                }
            }
        }

        private string valueValue;

        public string Value
        {
            get { return valueValue; }
            set
            {
                if (valueValue != value)
                {
                    valueValue = value;
                    OnPropertyChanged("Value");
                }
            }
        }

        private string designationValue;

        public string Designation
        {
            get { return designationValue; }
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
        /// DateTime equality compares ticks only, so a value that differs only in Kind counts as
        /// unchanged and raises no event.
        /// </summary>
        private DateTime createdOnValue;

        public DateTime CreatedOn
        {
            get { return createdOnValue; }
            set
            {
                if (createdOnValue != value)
                {
                    createdOnValue = value;
                    OnPropertyChanged("CreatedOn");
                }
            }
        }

        private string createdByValue;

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

        private DateTime modifiedOnValue;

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

        private string modifiedByValue;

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

        private string codeValue;

        public string Code
        {
            get { return codeValue; }
            set
            {
                if (codeValue != value)
                {
                    codeValue = value;
                    OnPropertyChanged("Code");
                }
            }
        }
        #endregion

        #region Columns - references
        #region ChangesCollection
        /// <summary>
        /// Each list stays null until its public getter is first read. A null list means no changes
        /// were tracked, and UpdateFK skips it.
        /// </summary>
        ChangesCollection<MatrixAutoFillValue> MatrixAutoFillValuesList;
        ChangesCollection<MatrixClauseValue> MatrixClauseValuesList;
        ChangesCollection<MatrixResultValue> MatrixResultValuesList;
        ChangesCollection<SampleResultSet> SampleResultSetsList;
        ChangesCollection<TestAvailableValue> TestAvailableValuesList;
        #endregion

        /// <summary>
        /// For each child collection that has been opened, deletes the removed items first. It then
        /// points each added item back at this record and saves it. The back-reference property is
        /// named differently on each child type.
        /// </summary>
        void UpdateFK()
        {
            if (MatrixAutoFillValuesList != null)
            {
                foreach (MatrixAutoFillValue item in MatrixAutoFillValuesList.RemovedList)
                {
                    // Removed items are deleted directly. Only the added and removed lists are
                    // processed, so items left in place are not saved again.
                    item.Delete();
                }
                foreach (MatrixAutoFillValue item in MatrixAutoFillValuesList.AddedList)
                {
                    // Sets the link to the current record before saving, so a new child is stored
                    // against it.
                    item.EnumerableValue = Entity;
                    item.Save();
                }
            }
            if (MatrixClauseValuesList != null)
            {
                foreach (MatrixClauseValue item in MatrixClauseValuesList.RemovedList)
                {
                    item.Delete();
                }
                foreach (MatrixClauseValue item in MatrixClauseValuesList.AddedList)
                {
                    // On this child type the link to the record is held in AvailableValue.
                    item.AvailableValue = Entity;
                    item.Save();
                }
            }
            if (MatrixResultValuesList != null)
            {
                foreach (MatrixResultValue item in MatrixResultValuesList.RemovedList)
                {
                    item.Delete();
                }
                foreach (MatrixResultValue item in MatrixResultValuesList.AddedList)
                {
                    item.AvailableValue = Entity;
                    item.Save();
                }
            }
            if (SampleResultSetsList != null)
            {
                foreach (SampleResultSet item in SampleResultSetsList.RemovedList)
                {
                    item.Delete();
                }
                foreach (SampleResultSet item in SampleResultSetsList.AddedList)
                {
                    // On this child type the link to the record is held in Enum.
                    item.Enum = Entity;
                    item.Save();
                }
            }
            if (TestAvailableValuesList != null)
            {
                foreach (TestAvailableValue item in TestAvailableValuesList.RemovedList)
                {
                    item.Delete();
                }
                foreach (TestAvailableValue item in TestAvailableValuesList.AddedList)
                {
                    item.EnumerableValue = Entity;
                    item.Save();
                }
            }

        }

        /// <summary>
        /// Wraps the record's child collection on first access and returns the same wrapper every
        /// time after that. Edits made through it therefore accumulate until Update runs UpdateFK.
        /// </summary>
        public ICollection<MatrixAutoFillValue> MatrixAutoFillValues
        {
            get
            {
                if (MatrixAutoFillValuesList == null)
                {
                    MatrixAutoFillValuesList = new ChangesCollection<MatrixAutoFillValue>(Entity.MatrixAutoFillValues);
                }
                return MatrixAutoFillValuesList;
            }
        }

        /// <summary>
        /// Uses the same lazy wrapping as MatrixAutoFillValues. UpdateFK saves added items here
        /// with AvailableValue set to the record.
        /// </summary>
        public ICollection<MatrixClauseValue> MatrixClauseValues
        {
            get
            {
                if (MatrixClauseValuesList == null)
                {
                    MatrixClauseValuesList = new ChangesCollection<MatrixClauseValue>(Entity.MatrixClauseValues);
                }
                return MatrixClauseValuesList;
            }
        }

        /// <summary>
        /// Uses the same lazy wrapping. UpdateFK links added items to the record through
        /// AvailableValue.
        /// </summary>
        public ICollection<MatrixResultValue> MatrixResultValues
        {
            get
            {
                if (MatrixResultValuesList == null)
                {
                    MatrixResultValuesList = new ChangesCollection<MatrixResultValue>(Entity.MatrixResultValues);
                }
                return MatrixResultValuesList;
            }
        }

        /// <summary>
        /// Uses the same lazy wrapping. UpdateFK links added items to the record through Enum.
        /// </summary>
        public ICollection<SampleResultSet> SampleResultSets
        {
            get
            {
                if (SampleResultSetsList == null)
                {
                    SampleResultSetsList = new ChangesCollection<SampleResultSet>(Entity.SampleResultSets);
                }
                return SampleResultSetsList;
            }
        }

        /// <summary>
        /// Uses the same lazy wrapping. UpdateFK links added items to the record through
        /// EnumerableValue.
        /// </summary>
        public ICollection<TestAvailableValue> TestAvailableValues
        {
            get
            {
                if (TestAvailableValuesList == null)
                {
                    TestAvailableValuesList = new ChangesCollection<TestAvailableValue>(Entity.TestAvailableValues);
                }
                return TestAvailableValuesList;
            }
        }
        #endregion
    }
}

/*
 * Wraps a MatrixResultValue entity, one cell holding a test value or error for a matrix record and
 * a result column, in an object that raises change notifications. Init copies the entity's eleven
 * columns into local properties. Update writes them back, saves, reloads and calls UpdateFK, whose
 * body is empty, so only this row is stored. UpdateLite only writes back. The available value, the
 * matrix record and the result column load from the entity on first read and are cached; -1 marks
 * a missing record or column, and null marks a missing available value.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

using DataAccess.Entities;

namespace DataAccess.Entities
{
    public class MatrixResultValueWS : INotifyPropertyChanged
    {

        #region PropertyChanged
        /// <summary>
        /// Notifies listeners only when a setter stores a different value.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion

        #region Properties
		#region Entity
        public MatrixResultValue Entity { get; private set; }
		#endregion

        #region Id
        private long idValue = default(long);

        public long Id
        {
            get { return idValue; }
            set
            {
                if (idValue == value)
                    return;
                idValue = value; OnPropertyChanged("Id");
            }
        }
        #endregion

        #region TestValue
        /// <summary>
        /// String comparison with == is by value, so assigning equal text raises no event.
        /// </summary>
        private string testValueValue = default(string);

        public string TestValue
        {
            get { return testValueValue; }
            set
            {
                if (testValueValue == value)
                    return;
                testValueValue = value; OnPropertyChanged("TestValue");
            }
        }
        #endregion

        #region IdAvailableValue
        /// <summary>
        /// Nullable key; null means no available value is chosen.
        /// </summary>
        private long? idAvailableValueValue = default(long?);

        public long? IdAvailableValue
        {
            get { return idAvailableValueValue; }
            set
            {
                if (idAvailableValueValue == value)
                    return;
                idAvailableValueValue = value; OnPropertyChanged("IdAvailableValue");
            }
        }
        #endregion

        #region IdMatrixRecord
        /// <summary>
        /// Non-nullable key that uses -1 as "no record", the marker the MatrixRecord setter writes.
        /// </summary>
        private long idMatrixRecordValue = default(long);

        public long IdMatrixRecord
        {
            get { return idMatrixRecordValue; }
            set
            {
                if (idMatrixRecordValue == value)
                    return;
                idMatrixRecordValue = value; OnPropertyChanged("IdMatrixRecord");
            }
        }
        #endregion

        #region IdMatrixResultColumn
        private long idMatrixResultColumnValue = default(long);

        public long IdMatrixResultColumn
        {
            get { return idMatrixResultColumnValue; }
            set
            {
                if (idMatrixResultColumnValue == value)
                    return;
                idMatrixResultColumnValue = value; OnPropertyChanged("IdMatrixResultColumn");
            }
        }
        #endregion

        #region IsError
        /// <summary>
        /// Stored as an int, not a bool; the wrapper passes it through unchanged and checks no
        /// range.
        /// </summary>
        private int isErrorValue = default(int);

        public int IsError
        {
            get { return isErrorValue; }
            set
            {
                if (isErrorValue == value)
                    return;
                isErrorValue = value; OnPropertyChanged("IsError");
            }
        }
        #endregion

        #region ErrorMessage
        private string errorMessageValue = default(string);

        public string ErrorMessage
        {
            get { return errorMessageValue; }
            set
            {
                if (errorMessageValue == value)
                    return;
                errorMessageValue = value; OnPropertyChanged("ErrorMessage");
            }
        }
        #endregion

        #region CreatedOn
        private DateTime createdOnValue = default(DateTime);

        public DateTime CreatedOn
        {
            get { return createdOnValue; }
            set
            {
                if (createdOnValue == value)
                    return;
                createdOnValue = value; OnPropertyChanged("CreatedOn");
            }
        }
        #endregion

        #region CreatedBy
        private string createdByValue = default(string);

        public string CreatedBy
        {
            get { return createdByValue; }
            set
            {
                if (createdByValue == value)
                    return;
                createdByValue = value; OnPropertyChanged("CreatedBy");
            }
        }
        #endregion

        #region ModifiedOn
        private DateTime modifiedOnValue = default(DateTime);

        public DateTime ModifiedOn
        {
            get { return modifiedOnValue; }
            set
            {
                if (modifiedOnValue == value)
                    return;
                modifiedOnValue = value; OnPropertyChanged("ModifiedOn");
            }
        }
        #endregion

        #region ModifiedBy
        private string modifiedByValue = default(string);

        public string ModifiedBy
        {
            get { return modifiedByValue; }
            set
            {
                if (modifiedByValue == value)
                    return;
                modifiedByValue = value; OnPropertyChanged("ModifiedBy");
            }
        }
        #endregion

        #endregion

        #region Constructor
        /// <summary>
        /// Init dereferences the entity at once, so passing null fails here with a
        /// NullReferenceException.
        /// </summary>
        public MatrixResultValueWS(MatrixResultValue entity)
        {
            Entity = entity;
            Init();
        }

        /// <summary>
        /// The order here has no effect on the data; it only sets the order of the PropertyChanged
        /// events raised on a reload.
        /// </summary>
        private void Init()
        {
            Id = Entity.Id;
            TestValue = Entity.TestValue;
            IdAvailableValue = Entity.IdAvailableValue;
            IdMatrixRecord = Entity.IdMatrixRecord;
            IdMatrixResultColumn = Entity.IdMatrixResultColumn;
            IsError = Entity.IsError;
            ErrorMessage = Entity.ErrorMessage;
            CreatedOn = Entity.CreatedOn;
            CreatedBy = Entity.CreatedBy;
            ModifiedOn = Entity.ModifiedOn;
            ModifiedBy = Entity.ModifiedBy;
        }

        /// <summary>
        /// Saves the entity, then reloads through Init so values the entity holds after Save reach
        /// the wrapper and its subscribers.
        /// </summary>
        public  void Update()
        {
            Entity.Id = Id;
            Entity.TestValue = TestValue;
            Entity.IdAvailableValue = IdAvailableValue;
            Entity.IdMatrixRecord = IdMatrixRecord;
            Entity.IdMatrixResultColumn = IdMatrixResultColumn;
            Entity.IsError = IsError;
            Entity.ErrorMessage = ErrorMessage;
            Entity.CreatedOn = CreatedOn;
            Entity.CreatedBy = CreatedBy;
            Entity.ModifiedOn = ModifiedOn;
            Entity.ModifiedBy = ModifiedBy;
            Entity.Save();
            Init();
            // Has no work to do, because this wrapper holds no child collections.
            UpdateFK();
        }

        /// <summary>
        /// Moves local edits into the entity without saving, for callers that persist the entity
        /// themselves.
        /// </summary>
        public  void UpdateLite()
        {
            Entity.Id = Id;
            Entity.TestValue = TestValue;
            Entity.IdAvailableValue = IdAvailableValue;
            Entity.IdMatrixRecord = IdMatrixRecord;
            Entity.IdMatrixResultColumn = IdMatrixResultColumn;
            Entity.IsError = IsError;
            Entity.ErrorMessage = ErrorMessage;
            Entity.CreatedOn = CreatedOn;
            Entity.CreatedBy = CreatedBy;
            Entity.ModifiedOn = ModifiedOn;
            Entity.ModifiedBy = ModifiedBy;
        }

	  	#endregion
		
		/// <summary>
		/// Both keys start at 0 from the new entity's defaults, not -1, so the MatrixRecord and
		/// MatrixResultColumn getters will query the entity.
		/// </summary>
		public MatrixResultValueWS()
        {
            Entity = new MatrixResultValue();
            Init();
        }

        /// <summary>
        /// Exposes the SubSonic schema columns of the wrapped entity.
        /// </summary>
        public IList<SubSonic.Schema.IColumn> Columns { get { return Entity.Columns; } }

        public override string ToString()
        {
            if (Entity != null)
            {
                return Entity.ToString();
            }
            return base.ToString();
        }

        #region Lazy Initialized Fields
        /// <summary>
        /// Lazily filled caches; each getter loads only while its cache is null and its key is not
        /// the "absent" marker.
        /// </summary>
        private EnumerableValue availableValueValue;
        private MatrixRecord matrixRecordValue;
        private MatrixResultColumn matrixResultColumnValue;

        public EnumerableValue AvailableValue
        {
           get
            {
                // A null IdAvailableValue means no reference, so the entity is not asked.
                if (availableValueValue == null && IdAvailableValue != null)
                {
                    availableValueValue = Entity.AvailableValue;
                }
                return availableValueValue;
            }
           set
            {
                // Example: assigning a value with Id 4 sets IdAvailableValue to 4 and caches it;
                // null resets both, and the entity's own key changes only on Update or UpdateLite.
                if (value == null)
                {
                    IdAvailableValue = null;
                    availableValueValue = null;
                }
                else
                {
                    IdAvailableValue = value.Id;
                    availableValueValue = value;
                }
            }
        }
        
        public MatrixRecord MatrixRecord
        {
           get
            {
                // -1 in IdMatrixRecord skips the lookup; once cached, the record is returned even
                // if IdMatrixRecord is later changed directly.
                if (matrixRecordValue == null && IdMatrixRecord != -1)
                {
                    matrixRecordValue = Entity.MatrixRecord;
                }
                return matrixRecordValue;
            }
           set
            {
                // Clearing writes -1 so the getter keeps returning null instead of reloading from
                // the entity.
                if (value == null)
                {
                    IdMatrixRecord = -1;
                    matrixRecordValue = null;
                }
                else
                {
                    IdMatrixRecord = value.Id;
                    matrixRecordValue = value;
                }
            }
        }
        
        public MatrixResultColumn MatrixResultColumn
        {
           get
            {
                // Same rule as MatrixRecord: loads only when the cache is empty and
                // IdMatrixResultColumn is not -1.
                if (matrixResultColumnValue == null && IdMatrixResultColumn != -1)
                {
                    matrixResultColumnValue = Entity.MatrixResultColumn;
                }
                return matrixResultColumnValue;
            }
           set
            {
                // Example: a column with Id 3 sets IdMatrixResultColumn to 3 and raises its event;
                // null sets it to -1 and drops the cache.
                if (value == null)
                {
                    IdMatrixResultColumn = -1;
                    matrixResultColumnValue = null;
                }
                else
                {
                    IdMatrixResultColumn = value.Id;
                    matrixResultColumnValue = value;
                }
            }
        }
        #endregion

        #region UpdateFK
        private void UpdateFK(){
        }
        #endregion
    }
}

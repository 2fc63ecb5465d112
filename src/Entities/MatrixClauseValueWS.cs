/*
 * Wraps a MatrixClauseValue entity in an object that raises PropertyChanged when its copied column
 * values change. The constructors copy the entity's columns through Init. Update copies them back,
 * saves the entity and reloads the wrapper. Three related objects are cached behind properties
 * that keep their Id in step: AvailableValue uses a null Id for none, while MatrixClauseColumn and
 * MatrixRecord, whose Ids are plain longs, use -1. UpdateFK has an empty body here, so Update
 * applies no child changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using SubSonic;
using DataAccess;

namespace DataAccess.Entities
{
    public class MatrixClauseValueWS : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        #region Members

        /// <summary>
        /// Set only by the constructors; Update saves it and the related-object getters read from
        /// it.
        /// </summary>
        public MatrixClauseValue Entity { get; private set; }

        /// <summary>
        /// Caches for AvailableValue, MatrixClauseColumn and MatrixRecord, filled by each setter or
        /// on a first read that needs the entity.
        /// </summary>
        private EnumerableValue availableValueValue;
        private MatrixClauseColumn matrixClauseColumnValue;
        private MatrixRecord matrixRecordValue;
        
        #endregion

        #region Constructors

        public MatrixClauseValueWS(MatrixClauseValue entity)
        {
            Entity = entity;
            Init();
        }

        /// <summary>
        /// Copies the nine columns through the setters, raising PropertyChanged for each that
        /// changes; called by both constructors and again after Save.
        /// </summary>
        private void Init()
        {
            Id = Entity.Id;
            IdMatrixRecord = Entity.IdMatrixRecord;
            ClauseValue = Entity.ClauseValue;
            IdAvailableValue = Entity.IdAvailableValue;
            IdMatrixClauseColumn = Entity.IdMatrixClauseColumn;
            CreatedOn = Entity.CreatedOn;
            CreatedBy = Entity.CreatedBy;
            ModifiedOn = Entity.ModifiedOn;
            ModifiedBy = Entity.ModifiedBy;
        }

        #endregion

        #region Persistance

        /// <summary>
        /// Copies values onto the entity, saves it, then reloads the wrapper so it shows what the
        /// entity holds after Save.
        /// </summary>
        public void Update()
        {
            #region Update Object
            Entity.Id = Id;
            Entity.IdMatrixRecord = IdMatrixRecord;
            Entity.ClauseValue = ClauseValue;
            Entity.IdAvailableValue = IdAvailableValue;
            Entity.IdMatrixClauseColumn = IdMatrixClauseColumn;
            Entity.CreatedOn = CreatedOn;
            Entity.CreatedBy = CreatedBy;
            Entity.ModifiedOn = ModifiedOn;
            Entity.ModifiedBy = ModifiedBy;
            #endregion

            Entity.Save();
            Init();
            UpdateFK();
        }

        /// <summary>
        /// Copies values onto the entity without saving or reloading, leaving persistence to
        /// whoever holds Entity.
        /// </summary>
        public void UpdateLite()
        {
            #region Update Object
            Entity.Id = Id;
            Entity.IdMatrixRecord = IdMatrixRecord;
            Entity.ClauseValue = ClauseValue;
            Entity.IdAvailableValue = IdAvailableValue;
            Entity.IdMatrixClauseColumn = IdMatrixClauseColumn;
            Entity.CreatedOn = CreatedOn;
            Entity.CreatedBy = CreatedBy;
            Entity.ModifiedOn = ModifiedOn;
            Entity.ModifiedBy = ModifiedBy;
            #endregion
        }

        /// <summary>
        /// Starts from a new entity so a blank value can be filled through the properties and saved
        /// with Update.
        /// </summary>
        public MatrixClauseValueWS()
        {
            Entity = new MatrixClauseValue();
            Init();
        }

        #endregion

        #region Utilities

        public IList<SubSonic.Schema.IColumn> Columns
        {
            get
            {
                return Entity.Columns;
            }
        }

        public override string ToString()
        {
            if (Entity != null)
                return Entity.ToString();
            return base.ToString();
        }
        
        #endregion

        #region Related tables
        
        /// <summary>
        /// Reads Entity.AvailableValue only when the cache is empty and IdAvailableValue has a
        /// value. The setter sets the Id and the cache together: an object with Id 4 gives
        /// IdAvailableValue 4, while null clears both.
        /// </summary>
        public EnumerableValue AvailableValue
        {
            get
            {
                if (availableValueValue == null && IdAvailableValue != null)
                {
                    availableValueValue = Entity.AvailableValue;
                }
                return availableValueValue;
            }
            set
            {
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

        /// <summary>
        /// IdMatrixClauseColumn is a plain long, so -1 means no column: the getter skips the lookup
        /// at -1 and the setter stores -1 on null. A value added through
        /// MatrixClauseColumnWS.MatrixClauseValues gets its column assigned on the entity by that
        /// wrapper's UpdateFK, not through this property.
        /// </summary>
        public MatrixClauseColumn MatrixClauseColumn
        {
            get
            {
                if (matrixClauseColumnValue == null && IdMatrixClauseColumn != -1)
                {
                    matrixClauseColumnValue = Entity.MatrixClauseColumn;
                }
                return matrixClauseColumnValue;
            }
            set
            {
                if (value == null)
                {
                    IdMatrixClauseColumn = -1;
                    matrixClauseColumnValue = null;
                }
                else
                {
                    IdMatrixClauseColumn = value.Id;
                    matrixClauseColumnValue = value;
                }
            }
        }

        /// <summary>
        /// Same -1 rule as MatrixClauseColumn, applied to IdMatrixRecord.
        /// </summary>
        public MatrixRecord MatrixRecord
        {
            get
            {
                if (matrixRecordValue == null && IdMatrixRecord != -1)
                {
                    matrixRecordValue = Entity.MatrixRecord;
                }
                return matrixRecordValue;
            }
            set
            {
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

        private void UpdateFK()
        {
        }
        #endregion

        #region Columns Struct
        private long idValue;
        /// <summary>
        /// Each column property below raises PropertyChanged only when the new value differs from
        /// the stored one.
        /// </summary>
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
        
        private long idMatrixRecordValue;
        public long IdMatrixRecord 
        {
            get { return idMatrixRecordValue; }
            set
            {
                if (idMatrixRecordValue != value)
                {
                    idMatrixRecordValue = value;
                    OnPropertyChanged("IdMatrixRecord");
                }
            }
        }
        
        private string clauseValueValue;
        /// <summary>
        /// String != compares contents, so assigning "x" over an equal "x" is silent, while any
        /// change to or from null raises.
        /// </summary>
        public string ClauseValue 
        {
            get { return clauseValueValue; }
            set
            {
                if (clauseValueValue != value)
                {
                    clauseValueValue = value;
                    OnPropertyChanged("ClauseValue");
                }
            }
        }
        
        private Nullable<long> idAvailableValueValue;
        /// <summary>
        /// Nullable comparison: null to 4 or 4 to null raises once, and null to null raises
        /// nothing.
        /// </summary>
        public Nullable<long> IdAvailableValue 
        {
            get { return idAvailableValueValue; }
            set
            {
                if (idAvailableValueValue != value)
                {
                    idAvailableValueValue = value;
                    OnPropertyChanged("IdAvailableValue");
                }
            }
        }
        
        private long idMatrixClauseColumnValue;
        public long IdMatrixClauseColumn 
        {
            get { return idMatrixClauseColumnValue; }
            set
            {
                if (idMatrixClauseColumnValue != value)
                {
                    idMatrixClauseColumnValue = value;
                    OnPropertyChanged("IdMatrixClauseColumn");
                }
            }
        }
        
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
        #endregion
    }
}

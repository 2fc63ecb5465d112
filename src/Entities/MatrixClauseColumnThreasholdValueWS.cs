/*
 * Wraps a MatrixClauseColumnThreasholdValue entity in an object that raises PropertyChanged as its
 * copied column values change. The constructors copy every column from the entity into backing
 * fields through the property setters. Update copies the edited values back, calls Entity.Save,
 * re-reads the entity with Init and finally runs UpdateFK on the two child collections.
 * ConfigurableParameter and ResultFunctionParameter cache the related object and keep the matching
 * Id property in step. The two MatrixClauseColumn collections are wrapped lazily so UpdateFK can
 * delete removed children and attach and save added ones.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using SubSonic;
using DataAccess;

namespace DataAccess.Entities
{
    public class MatrixClauseColumnThreasholdValueWS : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// The null check skips raising when no handler is attached, as during the constructor's
        /// Init call.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        #region Members

        /// <summary>
        /// Set only by the constructors; Update writes to and saves this object, and the lazy
        /// related-object getters read from it.
        /// </summary>
        public MatrixClauseColumnThreasholdValue Entity { get; private set; }

        /// <summary>
        /// Created on first read of MatrixClauseColumns; while it is null, UpdateFK skips this
        /// relation, so children are deleted or saved only if a caller opened the collection.
        /// </summary>
        private ChangesCollection<MatrixClauseColumn> MatrixClauseColumnsList;
        private ChangesCollection<MatrixClauseColumn> MatrixClauseColumns1List;
        
        /// <summary>
        /// Cache behind ConfigurableParameter, filled by the setter or on first read.
        /// </summary>
        private ConfigurableParameter configurableParameterValue;
        private ResultFunctionParameter resultFunctionParameterValue;
        
        #endregion

        #region Constructors

        public MatrixClauseColumnThreasholdValueWS(MatrixClauseColumnThreasholdValue entity)
        {
            Entity = entity;
            Init();
        }

        /// <summary>
        /// Copies each column through the public setters, so a value that differs from its backing
        /// field raises PropertyChanged. Runs in both constructors and after Save in Update, and
        /// leaves the related-object caches and child collections as they are.
        /// </summary>
        private void Init()
        {
            Id = Entity.Id;
            ThreasholdValue = Entity.ThreasholdValue;
            IdResultFunctionParameter = Entity.IdResultFunctionParameter;
            IdConfigurableParameter = Entity.IdConfigurableParameter;
            CreatedOn = Entity.CreatedOn;
            CreatedBy = Entity.CreatedBy;
            ModifiedOn = Entity.ModifiedOn;
            ModifiedBy = Entity.ModifiedBy;
        }

        #endregion

        #region Persistance

        /// <summary>
        /// Writes every value, Id included, onto the entity and saves it. Save runs before
        /// UpdateFK, so each added child is linked to an already saved entity and is saved after
        /// it.
        /// </summary>
        public void Update()
        {
            #region Update Object
            Entity.Id = Id;
            Entity.ThreasholdValue = ThreasholdValue;
            Entity.IdResultFunctionParameter = IdResultFunctionParameter;
            Entity.IdConfigurableParameter = IdConfigurableParameter;
            Entity.CreatedOn = CreatedOn;
            Entity.CreatedBy = CreatedBy;
            Entity.ModifiedOn = ModifiedOn;
            Entity.ModifiedBy = ModifiedBy;
            #endregion

            Entity.Save();
            // Reloads the wrapper from the saved entity; a property raises PropertyChanged here
            // only if the entity now holds a different value.
            Init();
            UpdateFK();
        }

        /// <summary>
        /// Does the same copy as Update but without Save, Init or UpdateFK, so nothing is persisted
        /// and pending child removals and additions stay untouched, leaving persistence to whoever
        /// holds Entity.
        /// </summary>
        public void UpdateLite()
        {
            #region Update Object
            Entity.Id = Id;
            Entity.ThreasholdValue = ThreasholdValue;
            Entity.IdResultFunctionParameter = IdResultFunctionParameter;
            Entity.IdConfigurableParameter = IdConfigurableParameter;
            Entity.CreatedOn = CreatedOn;
            Entity.CreatedBy = CreatedBy;
            Entity.ModifiedOn = ModifiedOn;
            Entity.ModifiedBy = ModifiedBy;
            #endregion
        }

        /// <summary>
        /// Starts from a new entity whose initial values Init copies in, so a new record can be
        /// filled through the properties and written with Update.
        /// </summary>
        public MatrixClauseColumnThreasholdValueWS()
        {
            Entity = new MatrixClauseColumnThreasholdValue();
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
        /// Wraps the entity's collection once and returns that same instance afterwards, so
        /// UpdateFK reads the RemovedList and AddedList of the collection callers edited.
        /// </summary>
        public ICollection<MatrixClauseColumn> MatrixClauseColumns
        {
            get
            {
                if (MatrixClauseColumnsList == null)
                {
                    MatrixClauseColumnsList = new ChangesCollection<MatrixClauseColumn>(Entity.MatrixClauseColumns);
                }
                return MatrixClauseColumnsList;
            }
        }

        public ICollection<MatrixClauseColumn> MatrixClauseColumns1
        {
            get
            {
                if (MatrixClauseColumns1List == null)
                {
                    MatrixClauseColumns1List = new ChangesCollection<MatrixClauseColumn>(Entity.MatrixClauseColumns1);
                }
                return MatrixClauseColumns1List;
            }
        }
        
        /// <summary>
        /// Reads Entity.ConfigurableParameter only when nothing is cached and
        /// IdConfigurableParameter has a value. The setter keeps the Id in step: an object with Id
        /// 5 sets IdConfigurableParameter to 5 and is cached, while null clears both. The entity
        /// sees the new Id only when Update or UpdateLite copies it.
        /// </summary>
        public ConfigurableParameter ConfigurableParameter
        {
            get
            {
                if (configurableParameterValue == null && IdConfigurableParameter != null)
                {
                    configurableParameterValue = Entity.ConfigurableParameter;
                }
                return configurableParameterValue;
            }
            set
            {
                if (value == null)
                {
                    IdConfigurableParameter = null;
                    configurableParameterValue = null;
                }
                else
                {
                    IdConfigurableParameter = value.Id;
                    configurableParameterValue = value;
                }
            }
        }

        /// <summary>
        /// Same cache rules as ConfigurableParameter, keyed on IdResultFunctionParameter being
        /// non-null.
        /// </summary>
        public ResultFunctionParameter ResultFunctionParameter
        {
            get
            {
                if (resultFunctionParameterValue == null && IdResultFunctionParameter != null)
                {
                    resultFunctionParameterValue = Entity.ResultFunctionParameter;
                }
                return resultFunctionParameterValue;
            }
            set
            {
                if (value == null)
                {
                    IdResultFunctionParameter = null;
                    resultFunctionParameterValue = null;
                }
                else
                {
                    IdResultFunctionParameter = value.Id;
                    resultFunctionParameterValue = value;
                }
            }
        }

        /// <summary>
        /// For each opened collection, deletes the RemovedList items first, then points each
        /// AddedList item at Entity and saves it.
        /// </summary>
        private void UpdateFK()
        {
            if (MatrixClauseColumnsList != null)
            {
                foreach (MatrixClauseColumn itemDeleted in (MatrixClauseColumnsList as ChangesCollection<MatrixClauseColumn>).RemovedList)
                {
                    itemDeleted.Delete();
                }

                foreach (MatrixClauseColumn itemAdded in (MatrixClauseColumnsList as ChangesCollection<MatrixClauseColumn>).AddedList)
                {
                    itemAdded.NegativeThreasholdValue = Entity;
                    itemAdded.Save();
                }
            }

            if (MatrixClauseColumns1List != null)
            {
                foreach (MatrixClauseColumn itemDeleted in (MatrixClauseColumns1List as ChangesCollection<MatrixClauseColumn>).RemovedList)
                {
                    itemDeleted.Delete();
                }

                // Children added through MatrixClauseColumns1 get Entity as
                // PositiveThreasholdValue, while those added through MatrixClauseColumns get it as
                // NegativeThreasholdValue, so the collection chosen decides the role.
                foreach (MatrixClauseColumn itemAdded in (MatrixClauseColumns1List as ChangesCollection<MatrixClauseColumn>).AddedList)
                {
                    itemAdded.PositiveThreasholdValue = Entity;
                    itemAdded.Save();
                }
            }
        }
        #endregion

        #region Columns Struct
        private long idValue;
        /// <summary>
        /// Every column setter below assigns and raises PropertyChanged only when the value
        /// differs, so rewriting the same value is silent.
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
        
        private Nullable<double> threasholdValueValue;
        /// <summary>
        /// Lifted comparison: null to 2.5 or 2.5 to null raises once; null to null or 2.5 to 2.5
        /// raises nothing.
        /// </summary>
        public Nullable<double> ThreasholdValue 
        {
            get { return threasholdValueValue; }
            set
            {
                if (threasholdValueValue != value)
                {
                    threasholdValueValue = value;
                    OnPropertyChanged("ThreasholdValue");
                }
            }
        }
        
        private Nullable<long> idResultFunctionParameterValue;
        public Nullable<long> IdResultFunctionParameter 
        {
            get { return idResultFunctionParameterValue; }
            set
            {
                if (idResultFunctionParameterValue != value)
                {
                    idResultFunctionParameterValue = value;
                    OnPropertyChanged("IdResultFunctionParameter");
                }
            }
        }
        
        private Nullable<long> idConfigurableParameterValue;
        public Nullable<long> IdConfigurableParameter 
        {
            get { return idConfigurableParameterValue; }
            set
            {
                if (idConfigurableParameterValue != value)
                {
                    idConfigurableParameterValue = value;
                    OnPropertyChanged("IdConfigurableParameter");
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

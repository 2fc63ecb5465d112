/*
 * Wraps a MatrixRecord entity in an object that raises change notifications. The constructors copy
 * the entity's columns into local properties through Init, callers edit those properties, and
 * Update writes them back, saves the entity, reloads from it and then stores pending edits to its
 * two child collections. UpdateLite only writes back and leaves saving to the caller. The related
 * matrix and both child collections are read from the entity on first access and cached in private
 * fields. Because IdMatrix cannot be null, -1 in it stands for "no matrix".
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

using DataAccess.Entities;

namespace DataAccess.Entities
{
    public class MatrixRecordWS : INotifyPropertyChanged
    {

        #region PropertyChanged
        /// <summary>
        /// Raised only when a setter really changes a stored value, including the assignments Init
        /// makes after a save.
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
        public MatrixRecord Entity { get; private set; }
		#endregion

        #region Id
        private long idValue = default(long);

        public long Id
        {
            get { return idValue; }
            set
            {
                // The equality check skips no-op assignments, so reloading an unchanged value in
                // Init notifies nobody.
                if (idValue == value)
                    return;
                idValue = value; OnPropertyChanged("Id");
            }
        }
        #endregion

        #region IdMatrix
        private long idMatrixValue = default(long);

        public long IdMatrix
        {
            get { return idMatrixValue; }
            set
            {
                if (idMatrixValue == value)
                    return;
                idMatrixValue = value; OnPropertyChanged("IdMatrix");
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
        /// Init reads from the entity at once, so a null argument throws a NullReferenceException
        /// here.
        /// </summary>
        public MatrixRecordWS(MatrixRecord entity)
        {
            Entity = entity;
            Init();
        }

        /// <summary>
        /// Goes through the public setters; during construction no handler can be attached yet, so
        /// only the reload after Update reaches subscribers.
        /// </summary>
        private void Init()
        {
            Id = Entity.Id;
            IdMatrix = Entity.IdMatrix;
            CreatedOn = Entity.CreatedOn;
            CreatedBy = Entity.CreatedBy;
            ModifiedOn = Entity.ModifiedOn;
            ModifiedBy = Entity.ModifiedBy;
        }

        /// <summary>
        /// The order matters: the entity is saved before Init reloads from it, so values it holds
        /// after Save show up here. Children are written last so that each added item can be linked
        /// to the saved Entity.
        /// </summary>
        public  void Update()
        {
            Entity.Id = Id;
            Entity.IdMatrix = IdMatrix;
            Entity.CreatedOn = CreatedOn;
            Entity.CreatedBy = CreatedBy;
            Entity.ModifiedOn = ModifiedOn;
            Entity.ModifiedBy = ModifiedBy;
            Entity.Save();
            Init();
            UpdateFK();
        }

        /// <summary>
        /// Copies local values into the entity without Save, Init or UpdateFK; queued child
        /// additions and removals stay pending.
        /// </summary>
        public  void UpdateLite()
        {
            Entity.Id = Id;
            Entity.IdMatrix = IdMatrix;
            Entity.CreatedOn = CreatedOn;
            Entity.CreatedBy = CreatedBy;
            Entity.ModifiedOn = ModifiedOn;
            Entity.ModifiedBy = ModifiedBy;
        }

	  	#endregion
		
		/// <summary>
		/// A fresh entity leaves IdMatrix at 0, not -1, so the Matrix getter will still ask the
		/// entity for its reference.
		/// </summary>
		public MatrixRecordWS()
        {
            Entity = new MatrixRecord();
            Init();
        }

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
        /// Each stays null until its property is first read; UpdateFK treats null as "never
        /// touched" and skips it.
        /// </summary>
        private ChangesCollection<MatrixClauseValue> MatrixClauseValuesList;
        private ResultInterpretationMatrix matrixValue;
        private ChangesCollection<MatrixResultValue> MatrixResultValuesList;

        public ICollection<MatrixClauseValue> MatrixClauseValues
        {
            get{
                if (MatrixClauseValuesList == null)
                {   
                    MatrixClauseValuesList = new ChangesCollection<MatrixClauseValue>(Entity.MatrixClauseValues);   
                }
                return MatrixClauseValuesList;
            }
        }
        
        public ResultInterpretationMatrix Matrix
        {
           get
            {
                // The cache is filled only while empty, so assigning IdMatrix directly leaves an
                // already loaded matrix in place.
                if (matrixValue == null && IdMatrix != -1)
                {
                    matrixValue = Entity.Matrix;
                }
                return matrixValue;
            }
           set
            {
                // Example: assigning a matrix with Id 7 sets IdMatrix to 7, raises its event and
                // caches the object; Entity.IdMatrix keeps its old value until Update or
                // UpdateLite. Null sets IdMatrix to -1, so the getter will not reload.
                if (value == null)
                {
                    IdMatrix = -1;
                    matrixValue = null;
                }
                else
                {
                    IdMatrix = value.Id;
                    matrixValue = value;
                }
            }
        }
        
        public ICollection<MatrixResultValue> MatrixResultValues
        {
            get{
                if (MatrixResultValuesList == null)
                {   
                    MatrixResultValuesList = new ChangesCollection<MatrixResultValue>(Entity.MatrixResultValues);   
                }
                return MatrixResultValuesList;
            }
        }
        #endregion

        #region UpdateFK
        /// <summary>
        /// Removed items are deleted before added ones are saved, and each added item is pointed at
        /// Entity before its Save so it belongs to this record.
        /// </summary>
        private void UpdateFK(){
            
            if(MatrixClauseValuesList != null)
            {
               foreach (var item in MatrixClauseValuesList.RemovedList)
               {
                   item.Delete();
               }
               foreach (var item in MatrixClauseValuesList.AddedList)
               {
                   item.MatrixRecord = Entity;
                   item.Save();
               }
            }
            if(MatrixResultValuesList != null)
            {
               foreach (var item in MatrixResultValuesList.RemovedList)
               {
                   item.Delete();
               }
               foreach (var item in MatrixResultValuesList.AddedList)
               {
                   item.MatrixRecord = Entity;
                   item.Save();
               }
            }
        }
        #endregion
    }
}

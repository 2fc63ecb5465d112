/*
 * Wraps a MatrixSource entity, which names a device result and can point to a test, a result
 * function parameter and a matrix, in an object that raises change notifications. Init copies the
 * entity's columns into local properties. Update writes them back, saves, reloads and then stores
 * added and removed clause columns. UpdateLite only writes back. All three keys are nullable, so
 * here null alone means "no reference", and each related object and the clause-column collection
 * loads from the entity on first read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

using DataAccess.Entities;

namespace DataAccess.Entities
{
    public class MatrixSourceWS : INotifyPropertyChanged
    {

        #region PropertyChanged
        /// <summary>
        /// Raised only when a setter stores a value that differs from the current one.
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
        public MatrixSource Entity { get; private set; }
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

        #region DeviceResultName
        /// <summary>
        /// Plain text column; equal strings compare equal, so reassigning the same name raises no
        /// event.
        /// </summary>
        private string deviceResultNameValue = default(string);

        public string DeviceResultName
        {
            get { return deviceResultNameValue; }
            set
            {
                if (deviceResultNameValue == value)
                    return;
                deviceResultNameValue = value; OnPropertyChanged("DeviceResultName");
            }
        }
        #endregion

        #region IdResultFunctionParameter
        /// <summary>
        /// Nullable key; a null skips loading ResultFunctionParameter.
        /// </summary>
        private long? idResultFunctionParameterValue = default(long?);

        public long? IdResultFunctionParameter
        {
            get { return idResultFunctionParameterValue; }
            set
            {
                if (idResultFunctionParameterValue == value)
                    return;
                idResultFunctionParameterValue = value; OnPropertyChanged("IdResultFunctionParameter");
            }
        }
        #endregion

        #region IdTest
        /// <summary>
        /// Unlike other wrappers that mark a missing test with -1, this key uses null.
        /// </summary>
        private long? idTestValue = default(long?);

        public long? IdTest
        {
            get { return idTestValue; }
            set
            {
                if (idTestValue == value)
                    return;
                idTestValue = value; OnPropertyChanged("IdTest");
            }
        }
        #endregion

        #region IdMatrix
        /// <summary>
        /// Also nullable; the Matrix getter and setter treat null as "no matrix".
        /// </summary>
        private long? idMatrixValue = default(long?);

        public long? IdMatrix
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
        /// The entity is read immediately by Init, so a null argument throws.
        /// </summary>
        public MatrixSourceWS(MatrixSource entity)
        {
            Entity = entity;
            Init();
        }

        /// <summary>
        /// Uses the setters so that, after Update, every column the save changed raises
        /// PropertyChanged.
        /// </summary>
        private void Init()
        {
            Id = Entity.Id;
            DeviceResultName = Entity.DeviceResultName;
            IdResultFunctionParameter = Entity.IdResultFunctionParameter;
            IdTest = Entity.IdTest;
            IdMatrix = Entity.IdMatrix;
            CreatedOn = Entity.CreatedOn;
            CreatedBy = Entity.CreatedBy;
            ModifiedOn = Entity.ModifiedOn;
            ModifiedBy = Entity.ModifiedBy;
        }

        /// <summary>
        /// Save must come before Init, so the reload shows the saved state, and before UpdateFK, so
        /// added clause columns link to the stored source.
        /// </summary>
        public  void Update()
        {
            Entity.Id = Id;
            Entity.DeviceResultName = DeviceResultName;
            Entity.IdResultFunctionParameter = IdResultFunctionParameter;
            Entity.IdTest = IdTest;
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
        /// Copies local values into the entity only; it neither saves nor processes the
        /// clause-column changes.
        /// </summary>
        public  void UpdateLite()
        {
            Entity.Id = Id;
            Entity.DeviceResultName = DeviceResultName;
            Entity.IdResultFunctionParameter = IdResultFunctionParameter;
            Entity.IdTest = IdTest;
            Entity.IdMatrix = IdMatrix;
            Entity.CreatedOn = CreatedOn;
            Entity.CreatedBy = CreatedBy;
            Entity.ModifiedOn = ModifiedOn;
            Entity.ModifiedBy = ModifiedBy;
        }

	  	#endregion
		
		/// <summary>
		/// Starts from a new entity's default values, copied in by Init.
		/// </summary>
		public MatrixSourceWS()
        {
            Entity = new MatrixSource();
            Init();
        }

        /// <summary>
        /// Forwards the SubSonic column schema of the wrapped entity.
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
        /// The collection field stays null until first read, which tells UpdateFK whether any
        /// clause-column edits can exist.
        /// </summary>
        private ChangesCollection<MatrixClauseColumn> MatrixClauseColumnsList;
        private ResultInterpretationMatrix matrixValue;
        private ResultFunctionParameter resultFunctionParameterValue;
        private Test testValue;

        public ICollection<MatrixClauseColumn> MatrixClauseColumns
        {
            get{
                if (MatrixClauseColumnsList == null)
                {   
                    // Built once over the entity's own collection; later reads return the same
                    // tracking wrapper.
                    MatrixClauseColumnsList = new ChangesCollection<MatrixClauseColumn>(Entity.MatrixClauseColumns);   
                }
                return MatrixClauseColumnsList;
            }
        }
        
        public ResultInterpretationMatrix Matrix
        {
           get
            {
                // Loads only while the cache is empty and IdMatrix has a value; a cached matrix
                // survives direct changes to IdMatrix.
                if (matrixValue == null && IdMatrix != null)
                {
                    matrixValue = Entity.Matrix;
                }
                return matrixValue;
            }
           set
            {
                // Example: assigning a matrix with Id 9 sets IdMatrix to 9 and caches it; null
                // sets IdMatrix to null. The entity's key changes only on Update or UpdateLite.
                if (value == null)
                {
                    IdMatrix = null;
                    matrixValue = null;
                }
                else
                {
                    IdMatrix = value.Id;
                    matrixValue = value;
                }
            }
        }
        
        public ResultFunctionParameter ResultFunctionParameter
        {
           get
            {
                // Asks the entity only when the key is non-null and nothing is cached yet.
                if (resultFunctionParameterValue == null && IdResultFunctionParameter != null)
                {
                    resultFunctionParameterValue = Entity.ResultFunctionParameter;
                }
                return resultFunctionParameterValue;
            }
           set
            {
                // Keeps the key and the cached object in step, so a later read does not fetch a
                // different parameter.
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
        
        public Test Test
        {
           get
            {
                // Same lazy rule: a null IdTest returns null without querying the entity.
                if (testValue == null && IdTest != null)
                {
                    testValue = Entity.Test;
                }
                return testValue;
            }
           set
            {
                // Assigning null clears the key and the cache; an object sets IdTest from its Id
                // and raises the IdTest event if that differs.
                if (value == null)
                {
                    IdTest = null;
                    testValue = null;
                }
                else
                {
                    IdTest = value.Id;
                    testValue = value;
                }
            }
        }
        #endregion

        #region UpdateFK
        /// <summary>
        /// Skipped when MatrixClauseColumns was never read. Removed columns are deleted before
        /// added ones are saved, and each added column gets MatrixSource set to Entity before its
        /// Save.
        /// </summary>
        private void UpdateFK(){
            
            if(MatrixClauseColumnsList != null)
            {
               foreach (var item in MatrixClauseColumnsList.RemovedList)
               {
                   item.Delete();
               }
               foreach (var item in MatrixClauseColumnsList.AddedList)
               {
                   item.MatrixSource = Entity;
                   item.Save();
               }
            }
        }
        #endregion
    }
}

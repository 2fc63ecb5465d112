/*
 * Wraps a MatrixResultColumn entity, which links a matrix, a test and an optional reagent, in an
 * object that raises change notifications. The constructors fill the local properties from the
 * entity through Init. Update copies them back, saves, reloads and then stores the added and
 * removed result values. UpdateLite only copies back. The matrix, test and reagent references and
 * the result-value collection load from the entity on first read. Missing references use two
 * markers: -1 in the non-nullable IdMatrix and IdTest, and null in the nullable IdReagent.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

using DataAccess.Entities;

namespace DataAccess.Entities
{
    public class MatrixResultColumnWS : INotifyPropertyChanged
    {

        #region PropertyChanged
        /// <summary>
        /// Fires only for real changes, because every setter returns early when the new value
        /// equals the stored one.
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
        public MatrixResultColumn Entity { get; private set; }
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

        #region IdReagent
        /// <summary>
        /// Nullable, so "no reagent" is null here, unlike IdMatrix and IdTest, which use -1.
        /// </summary>
        private long? idReagentValue = default(long?);

        public long? IdReagent
        {
            get { return idReagentValue; }
            set
            {
                if (idReagentValue == value)
                    return;
                idReagentValue = value; OnPropertyChanged("IdReagent");
            }
        }
        #endregion

        #region IdTest
        private long idTestValue = default(long);

        public long IdTest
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

        #region Index
        /// <summary>
        /// Nullable position value; comparing two nulls counts as equal, so assigning null again
        /// raises no event.
        /// </summary>
        private int? indexValue = default(int?);

        public int? Index
        {
            get { return indexValue; }
            set
            {
                if (indexValue == value)
                    return;
                indexValue = value; OnPropertyChanged("Index");
            }
        }
        #endregion

        #region IdMatrixAutoFillFunction
        private long? idMatrixAutoFillFunctionValue = default(long?);

        public long? IdMatrixAutoFillFunction
        {
            get { return idMatrixAutoFillFunctionValue; }
            set
            {
                if (idMatrixAutoFillFunctionValue == value)
                    return;
                idMatrixAutoFillFunctionValue = value; OnPropertyChanged("IdMatrixAutoFillFunction");
            }
        }
        #endregion

        #endregion

        #region Constructor
        /// <summary>
        /// The entity must not be null, because Init reads every column from it straight away.
        /// </summary>
        public MatrixResultColumnWS(MatrixResultColumn entity)
        {
            Entity = entity;
            Init();
        }

        /// <summary>
        /// Runs through the setters, so after Update any column whose value differs from before
        /// raises PropertyChanged.
        /// </summary>
        private void Init()
        {
            Id = Entity.Id;
            IdMatrix = Entity.IdMatrix;
            IdReagent = Entity.IdReagent;
            IdTest = Entity.IdTest;
            CreatedOn = Entity.CreatedOn;
            CreatedBy = Entity.CreatedBy;
            ModifiedOn = Entity.ModifiedOn;
            ModifiedBy = Entity.ModifiedBy;
            Index = Entity.Index;
            IdMatrixAutoFillFunction = Entity.IdMatrixAutoFillFunction;
        }

        /// <summary>
        /// Save comes before Init so the wrapper reflects the saved entity, and UpdateFK runs last
        /// so new result values are linked to the already saved column.
        /// </summary>
        public  void Update()
        {
            Entity.Id = Id;
            Entity.IdMatrix = IdMatrix;
            Entity.IdReagent = IdReagent;
            Entity.IdTest = IdTest;
            Entity.CreatedOn = CreatedOn;
            Entity.CreatedBy = CreatedBy;
            Entity.ModifiedOn = ModifiedOn;
            Entity.ModifiedBy = ModifiedBy;
            Entity.Index = Index;
            Entity.IdMatrixAutoFillFunction = IdMatrixAutoFillFunction;
            Entity.Save();
            Init();
            UpdateFK();
        }

        /// <summary>
        /// Writes the local values into the entity only; no Save and no child processing, so the
        /// caller decides when to persist.
        /// </summary>
        public  void UpdateLite()
        {
            Entity.Id = Id;
            Entity.IdMatrix = IdMatrix;
            Entity.IdReagent = IdReagent;
            Entity.IdTest = IdTest;
            Entity.CreatedOn = CreatedOn;
            Entity.CreatedBy = CreatedBy;
            Entity.ModifiedOn = ModifiedOn;
            Entity.ModifiedBy = ModifiedBy;
            Entity.Index = Index;
            Entity.IdMatrixAutoFillFunction = IdMatrixAutoFillFunction;
        }

	  	#endregion
		
		/// <summary>
		/// The new entity's defaults are copied in, so IdMatrix and IdTest start at 0 rather than
		/// the -1 marker.
		/// </summary>
		public MatrixResultColumnWS()
        {
            Entity = new MatrixResultColumn();
            Init();
        }

        /// <summary>
        /// Passes the SubSonic column schema of the wrapped entity straight through.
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
        /// Caches filled by the getters below; they are never cleared, so a loaded object stays
        /// until a setter replaces it.
        /// </summary>
        private ResultInterpretationMatrix matrixValue;
        private Reagent reagentValue;
        private Test testValue;
        private ChangesCollection<MatrixResultValue> MatrixResultValuesList;

        public ResultInterpretationMatrix Matrix
        {
           get
            {
                // Only queries the entity when the cache is empty and IdMatrix is not the -1
                // marker.
                if (matrixValue == null && IdMatrix != -1)
                {
                    matrixValue = Entity.Matrix;
                }
                return matrixValue;
            }
           set
            {
                // Null clears both the key and the cache; an object sets the key from its Id.
                // Entity is not touched until Update or UpdateLite.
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
        
        public Reagent Reagent
        {
           get
            {
                // Uses null rather than -1 as the "absent" test because IdReagent is nullable.
                if (reagentValue == null && IdReagent != null)
                {
                    reagentValue = Entity.Reagent;
                }
                return reagentValue;
            }
           set
            {
                // Example: assigning a reagent with Id 12 makes IdReagent 12 and caches the
                // reagent; assigning null makes IdReagent null, so later reads return null without
                // querying the entity.
                if (value == null)
                {
                    IdReagent = null;
                    reagentValue = null;
                }
                else
                {
                    IdReagent = value.Id;
                    reagentValue = value;
                }
            }
        }
        
        public Test Test
        {
           get
            {
                // Same pattern as Matrix: -1 in IdTest means "no test", and a cached test is kept
                // even if IdTest is changed directly.
                if (testValue == null && IdTest != -1)
                {
                    testValue = Entity.Test;
                }
                return testValue;
            }
           set
            {
                if (value == null)
                {
                    IdTest = -1;
                    testValue = null;
                }
                else
                {
                    IdTest = value.Id;
                    testValue = value;
                }
            }
        }
        
        /// <summary>
        /// The change-tracking wrapper is created once over the entity's collection; its added and
        /// removed lists feed UpdateFK.
        /// </summary>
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
        /// Does nothing unless MatrixResultValues was read at least once. Deletes removed values
        /// first, then sets each added value's MatrixResultColumn to Entity before saving it.
        /// </summary>
        private void UpdateFK(){
            
            if(MatrixResultValuesList != null)
            {
               foreach (var item in MatrixResultValuesList.RemovedList)
               {
                   item.Delete();
               }
               foreach (var item in MatrixResultValuesList.AddedList)
               {
                   item.MatrixResultColumn = Entity;
                   item.Save();
               }
            }
        }
        #endregion
    }
}

/*
 * Wraps a MatrixClauseColumn entity in an object that raises PropertyChanged when its copied
 * column values change. The constructors copy the entity's columns into backing fields through
 * Init. Update copies them back, saves the entity, reloads with Init and then runs UpdateFK for
 * the child MatrixClauseValues. Five related objects are cached behind properties that keep their
 * Id in step: four use a null Id for none, while MatrixSource, whose Id is not nullable, uses -1.
 * The MatrixClauseValues collection is wrapped lazily so UpdateFK can delete removed values and
 * attach and save added ones.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using SubSonic;
using DataAccess;

namespace DataAccess.Entities
{
    public class MatrixClauseColumnWS : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises nothing when no handler is attached, which covers the Init call in each
        /// constructor.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        #region Members

        /// <summary>
        /// Assigned only in the constructors; Update writes to and saves it, and each
        /// related-object getter falls back to it.
        /// </summary>
        public MatrixClauseColumn Entity { get; private set; }

        /// <summary>
        /// Stays null until MatrixClauseValues is first read; UpdateFK does nothing for values
        /// while it is null.
        /// </summary>
        private ChangesCollection<MatrixClauseValue> MatrixClauseValuesList;

        /// <summary>
        /// Caches for the five related-object properties; each is filled by its setter, or on the
        /// first read that finds it empty while its Id is set.
        /// </summary>
        private Channel channelValue;
        private MatrixSource matrixSourceValue;
        private MatrixClauseColumnThreasholdValue negativeThreasholdValueValue;
        private MatrixClauseColumnThreasholdValue positiveThreasholdValueValue;
        private ReactionMix reactionMixValue;
        
        #endregion

        #region Constructors

        public MatrixClauseColumnWS(MatrixClauseColumn entity)
        {
            Entity = entity;
            Init();
        }

        /// <summary>
        /// Copies all eleven columns, Index included, through the setters so that changed values
        /// raise PropertyChanged. Used by both constructors and after Save, and leaves the caches
        /// and the child collection untouched.
        /// </summary>
        private void Init()
        {
            Id = Entity.Id;
            IdMatrixSource = Entity.IdMatrixSource;
            IdReactionMix = Entity.IdReactionMix;
            IdPositiveThreasholdValue = Entity.IdPositiveThreasholdValue;
            IdNegativeThreasholdValue = Entity.IdNegativeThreasholdValue;
            IdChannel = Entity.IdChannel;
            CreatedOn = Entity.CreatedOn;
            CreatedBy = Entity.CreatedBy;
            ModifiedOn = Entity.ModifiedOn;
            ModifiedBy = Entity.ModifiedBy;
            Index = Entity.Index;
        }

        #endregion

        #region Persistance

        /// <summary>
        /// Persists in a fixed order: copy values onto the entity, save it, reload the wrapper,
        /// then apply child changes. UpdateFK comes last so every added MatrixClauseValue is
        /// pointed at an entity that is already saved.
        /// </summary>
        public void Update()
        {
            #region Update Object
            Entity.Id = Id;
            Entity.IdMatrixSource = IdMatrixSource;
            Entity.IdReactionMix = IdReactionMix;
            Entity.IdPositiveThreasholdValue = IdPositiveThreasholdValue;
            Entity.IdNegativeThreasholdValue = IdNegativeThreasholdValue;
            Entity.IdChannel = IdChannel;
            Entity.CreatedOn = CreatedOn;
            Entity.CreatedBy = CreatedBy;
            Entity.ModifiedOn = ModifiedOn;
            Entity.ModifiedBy = ModifiedBy;
            Entity.Index = Index;
            #endregion

            Entity.Save();
            Init();
            UpdateFK();
        }

        /// <summary>
        /// Copies values onto the entity only; no Save, reload or child processing happens, so
        /// pending MatrixClauseValues changes remain for a later Update.
        /// </summary>
        public void UpdateLite()
        {
            #region Update Object
            Entity.Id = Id;
            Entity.IdMatrixSource = IdMatrixSource;
            Entity.IdReactionMix = IdReactionMix;
            Entity.IdPositiveThreasholdValue = IdPositiveThreasholdValue;
            Entity.IdNegativeThreasholdValue = IdNegativeThreasholdValue;
            Entity.IdChannel = IdChannel;
            Entity.CreatedOn = CreatedOn;
            Entity.CreatedBy = CreatedBy;
            Entity.ModifiedOn = ModifiedOn;
            Entity.ModifiedBy = ModifiedBy;
            Entity.Index = Index;
            #endregion
        }

        /// <summary>
        /// Creates a new entity and mirrors its initial values, giving a blank record to fill and
        /// save with Update.
        /// </summary>
        public MatrixClauseColumnWS()
        {
            Entity = new MatrixClauseColumn();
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
        /// Looks up Entity.Channel only when the cache is empty and IdChannel has a value, then
        /// keeps returning the cached object. The setter stores the object and its Id together, or
        /// clears both on null; the entity gets the Id when Update or UpdateLite copies it.
        /// </summary>
        public Channel Channel
        {
            get
            {
                if (channelValue == null && IdChannel != null)
                {
                    channelValue = Entity.Channel;
                }
                return channelValue;
            }
            set
            {
                if (value == null)
                {
                    IdChannel = null;
                    channelValue = null;
                }
                else
                {
                    IdChannel = value.Id;
                    channelValue = value;
                }
            }
        }

        /// <summary>
        /// IdMatrixSource is a plain long, so -1 stands for no source: the getter skips the entity
        /// lookup at -1, and the setter writes -1 on null. For example, assigning a source with Id
        /// 12 sets IdMatrixSource to 12 and caches it. Assigning null then sets -1 and raises
        /// PropertyChanged for IdMatrixSource, since 12 differs from -1.
        /// </summary>
        public MatrixSource MatrixSource
        {
            get
            {
                if (matrixSourceValue == null && IdMatrixSource != -1)
                {
                    matrixSourceValue = Entity.MatrixSource;
                }
                return matrixSourceValue;
            }
            set
            {
                if (value == null)
                {
                    IdMatrixSource = -1;
                    matrixSourceValue = null;
                }
                else
                {
                    IdMatrixSource = value.Id;
                    matrixSourceValue = value;
                }
            }
        }

        /// <summary>
        /// The entity's NegativeThreasholdValue is what
        /// MatrixClauseColumnThreasholdValueWS.UpdateFK assigns for columns added through its
        /// MatrixClauseColumns. This property reads that link and follows the same cache and null
        /// rules as Channel.
        /// </summary>
        public MatrixClauseColumnThreasholdValue NegativeThreasholdValue
        {
            get
            {
                if (negativeThreasholdValueValue == null && IdNegativeThreasholdValue != null)
                {
                    negativeThreasholdValueValue = Entity.NegativeThreasholdValue;
                }
                return negativeThreasholdValueValue;
            }
            set
            {
                if (value == null)
                {
                    IdNegativeThreasholdValue = null;
                    negativeThreasholdValueValue = null;
                }
                else
                {
                    IdNegativeThreasholdValue = value.Id;
                    negativeThreasholdValueValue = value;
                }
            }
        }

        /// <summary>
        /// Mirror of NegativeThreasholdValue for IdPositiveThreasholdValue, the link set for
        /// columns added through MatrixClauseColumns1.
        /// </summary>
        public MatrixClauseColumnThreasholdValue PositiveThreasholdValue
        {
            get
            {
                if (positiveThreasholdValueValue == null && IdPositiveThreasholdValue != null)
                {
                    positiveThreasholdValueValue = Entity.PositiveThreasholdValue;
                }
                return positiveThreasholdValueValue;
            }
            set
            {
                if (value == null)
                {
                    IdPositiveThreasholdValue = null;
                    positiveThreasholdValueValue = null;
                }
                else
                {
                    IdPositiveThreasholdValue = value.Id;
                    positiveThreasholdValueValue = value;
                }
            }
        }

        /// <summary>
        /// Same cache rules as Channel, keyed on IdReactionMix being non-null.
        /// </summary>
        public ReactionMix ReactionMix
        {
            get
            {
                if (reactionMixValue == null && IdReactionMix != null)
                {
                    reactionMixValue = Entity.ReactionMix;
                }
                return reactionMixValue;
            }
            set
            {
                if (value == null)
                {
                    IdReactionMix = null;
                    reactionMixValue = null;
                }
                else
                {
                    IdReactionMix = value.Id;
                    reactionMixValue = value;
                }
            }
        }

        /// <summary>
        /// Wraps Entity.MatrixClauseValues once and returns that instance on every later read, so
        /// UpdateFK sees the RemovedList and AddedList callers worked with.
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
        /// Runs after the entity is saved. Removed values are deleted before added ones are saved,
        /// and each added value gets Entity as its MatrixClauseColumn just before its Save so it is
        /// stored under this column.
        /// </summary>
        private void UpdateFK()
        {
            if (MatrixClauseValuesList != null)
            {
                foreach (MatrixClauseValue itemDeleted in (MatrixClauseValuesList as ChangesCollection<MatrixClauseValue>).RemovedList)
                {
                    itemDeleted.Delete();
                }

                foreach (MatrixClauseValue itemAdded in (MatrixClauseValuesList as ChangesCollection<MatrixClauseValue>).AddedList)
                {
                    itemAdded.MatrixClauseColumn = Entity;
                    itemAdded.Save();
                }
            }
        }
        #endregion

        #region Columns Struct
        private long idValue;
        /// <summary>
        /// Every column property below follows one pattern: assign and raise PropertyChanged only
        /// when the value differs, so repeated writes are silent.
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
        
        private long idMatrixSourceValue;
        /// <summary>
        /// Not nullable; -1 is the value MatrixSource's setter stores for no source and its getter
        /// treats as nothing to load.
        /// </summary>
        public long IdMatrixSource 
        {
            get { return idMatrixSourceValue; }
            set
            {
                if (idMatrixSourceValue != value)
                {
                    idMatrixSourceValue = value;
                    OnPropertyChanged("IdMatrixSource");
                }
            }
        }
        
        private Nullable<long> idReactionMixValue;
        public Nullable<long> IdReactionMix 
        {
            get { return idReactionMixValue; }
            set
            {
                if (idReactionMixValue != value)
                {
                    idReactionMixValue = value;
                    OnPropertyChanged("IdReactionMix");
                }
            }
        }
        
        private Nullable<long> idPositiveThreasholdValueValue;
        public Nullable<long> IdPositiveThreasholdValue 
        {
            get { return idPositiveThreasholdValueValue; }
            set
            {
                if (idPositiveThreasholdValueValue != value)
                {
                    idPositiveThreasholdValueValue = value;
                    OnPropertyChanged("IdPositiveThreasholdValue");
                }
            }
        }
        
        private Nullable<long> idNegativeThreasholdValueValue;
        public Nullable<long> IdNegativeThreasholdValue 
        {
            get { return idNegativeThreasholdValueValue; }
            set
            {
                if (idNegativeThreasholdValueValue != value)
                {
                    idNegativeThreasholdValueValue = value;
                    OnPropertyChanged("IdNegativeThreasholdValue");
                }
            }
        }
        
        private Nullable<long> idChannelValue;
        public Nullable<long> IdChannel 
        {
            get { return idChannelValue; }
            set
            {
                if (idChannelValue != value)
                {
                    idChannelValue = value;
                    OnPropertyChanged("IdChannel");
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
        /// <summary>
        /// String != compares contents, so an equal string held in another instance raises nothing.
        /// </summary>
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
        
        private Nullable<int> indexValue;
        /// <summary>
        /// Nullable comparison: 3 to null or null to 3 raises once, and null to null raises
        /// nothing.
        /// </summary>
        public Nullable<int> Index 
        {
            get { return indexValue; }
            set
            {
                if (indexValue != value)
                {
                    indexValue = value;
                    OnPropertyChanged("Index");
                }
            }
        }
        #endregion
    }
}

/*
 * Wraps an ArchivedDeviceTaskMethodicPosition entity in a bindable object. The constructors copy
 * its nine column values in, Update or UpdateLite write them back, and the setters raise
 * PropertyChanged only on real changes. Four navigation properties cache related objects read
 * through the entity and set the matching id column when assigned. ReactionMix and TaskMethodic
 * sit on non-nullable ids and use -1 for no link, while ReagentRepeat and Sample use null ids.
 * Update copies the values onto the entity, calls Save and then reloads the wrapper from the
 * entity.
 */
using System.Collections.Generic;
using System.ComponentModel;
using SubSonic.Schema;
using DataAccess.Entities;

namespace DataAccess.Entities
{
    public class ArchivedDeviceTaskMethodicPositionWS : INotifyPropertyChanged
    {
        #region Private Members

        #region Mapped Columns

        #region Local Variables

        private long idValue;
        private long idTaskMethodicValue;
        private int positionNumValue;
        private long? idSampleValue;
        private string colorValue;
        private int rowIndexValue;
        private int columnIndexValue;
        private long? idReagentRepeatValue;
        private long idReactionMixValue;

        #endregion

        #endregion

        #region Related Irregular Columns

        /// <summary>
        /// Caches for the related objects: each is filled on first read from the matching Entity
        /// property or by its setter, and cleared only when null is assigned through that setter.
        /// </summary>
        private ReactionMix reactionMixValue;

        private ArchivedReagentRepeat reagentRepeatValue;

        private ArchivedSample sampleValue;

        private ArchivedDeviceTaskMethodic taskMethodicValue;

        private ArchivedDeviceTaskMethodicPosition entityValue;

        #endregion

        #endregion

        #region Event Raising

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the event only when a handler is attached; otherwise a changed value is stored
        /// without notice.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion

        #region Public Properties

        #region Mapped Columns

        #region ArchivedDeviceTaskMethodicPosition

        public ArchivedDeviceTaskMethodicPosition Entity
        {
            get { return entityValue; }
            private set { entityValue = value; }
        }

        #region Ctor

        /// <summary>
        /// entity must not be null, because Init reads its members at once and would throw a
        /// NullReferenceException.
        /// </summary>
        public ArchivedDeviceTaskMethodicPositionWS(ArchivedDeviceTaskMethodicPosition entity)
        {
            Entity = entity;
            Init();
        }

        /// <summary>
        /// Assigns through the properties, so a value that differs from the current one raises
        /// PropertyChanged; no handler can be attached yet while a constructor runs.
        /// </summary>
        private void Init()
        {
            Id = Entity.Id;
            IdTaskMethodic = Entity.IdTaskMethodic;
            PositionNum = Entity.PositionNum;
            IdSample = Entity.IdSample;
            Color = Entity.Color;
            RowIndex = Entity.RowIndex;
            ColumnIndex = Entity.ColumnIndex;
            IdReagentRepeat = Entity.IdReagentRepeat;
            IdReactionMix = Entity.IdReactionMix;
        }

        #endregion

        #region Update

        public void Update()
        {
            Entity.Id = Id;
            Entity.IdTaskMethodic = IdTaskMethodic;
            Entity.PositionNum = PositionNum;
            Entity.IdSample = IdSample;
            Entity.Color = Color;
            Entity.RowIndex = RowIndex;
            Entity.ColumnIndex = ColumnIndex;
            Entity.IdReagentRepeat = IdReagentRepeat;
            Entity.IdReactionMix = IdReactionMix;
            Entity.Save();
            // Reloads the wrapper after Save, so any value Save changed on the entity shows up
            // here and raises PropertyChanged.
            Init();

            UpdateFK();
        }

        /// <summary>
        /// Copies values onto the entity without calling Save and without reloading the wrapper.
        /// </summary>
        public void UpdateLite()
        {
            Entity.Id = Id;
            Entity.IdTaskMethodic = IdTaskMethodic;
            Entity.PositionNum = PositionNum;
            Entity.IdSample = IdSample;
            Entity.Color = Color;
            Entity.RowIndex = RowIndex;
            Entity.ColumnIndex = ColumnIndex;
            Entity.IdReagentRepeat = IdReagentRepeat;
            Entity.IdReactionMix = IdReactionMix;
        }

        #endregion

        #endregion

        #endregion

        #region Ctor

        /// <summary>
        /// Starts from a new entity, so every property takes that entity's default values.
        /// </summary>
        public ArchivedDeviceTaskMethodicPositionWS()
        {
            Entity = new ArchivedDeviceTaskMethodicPosition();
            Init();
        }

        #endregion

        #region Columns

        /// <summary>
        /// Passed through from the entity; it describes schema columns, not the wrapper's values.
        /// </summary>
        public IList<IColumn> Columns
        {
            get
            {
                return Entity.Columns;
            }
        }

        #endregion

        #region ToString

        public override string ToString()
        {
            if (Entity != null)
            {
                return Entity.ToString();
            }

            return base.ToString();
        }

        #endregion

        #region One Related Irregular Columns

        #region ReactionMix

        /// <summary>
        /// Assigning IdReactionMix directly leaves a loaded object in the cache, so change the link
        /// through this property to keep the id and the object in step.
        /// </summary>
        public ReactionMix ReactionMix
        {
            get
            {
                // A null cache is read again from Entity while IdReactionMix is set. After null is
                // assigned, the getter returns null.
                if (reactionMixValue == null && IdReactionMix != -1L)
                {
                    // Reads Entity.ReactionMix; the wrapper's IdReactionMix is not passed to it
                    // and reaches the entity only through Update or UpdateLite.
                    reactionMixValue = Entity.ReactionMix;
                }
                return reactionMixValue;
            }
            set
            {
                if (value == null)
                {
                    // IdReactionMix is not nullable, so -1 marks no reaction mix; clearing the
                    // cache as well keeps the getter from handing back the old object.
                    IdReactionMix = -1L;
                    reactionMixValue = null;
                }
                else
                {
                    // Example: a mix with Id 42 sets IdReactionMix to 42 and raises
                    // PropertyChanged for IdReactionMix if it was different; ReactionMix itself
                    // raises no event.
                    IdReactionMix = value.Id;
                    reactionMixValue = value;
                }
            }
        }

        #endregion

        #region ReagentRepeat

        public ArchivedReagentRepeat ReagentRepeat
        {
            get
            {
                // A null IdReagentRepeat means no link, so the getter returns null without
                // touching Entity.
                if (reagentRepeatValue == null && IdReagentRepeat != null)
                {
                    reagentRepeatValue = Entity.ReagentRepeat;
                }
                return reagentRepeatValue;
            }
            set
            {
                if (value == null)
                {
                    // Clearing both the id and the cache keeps the next read from reloading
                    // through Entity.
                    IdReagentRepeat = null;
                    reagentRepeatValue = null;
                }
                else
                {
                    IdReagentRepeat = value.Id;
                    reagentRepeatValue = value;
                }
            }
        }

        #endregion

        #region Sample

        public ArchivedSample Sample
        {
            get
            {
                // Same pattern as ReagentRepeat: a null IdSample returns null, any value lets a
                // null cache be loaded from Entity.Sample.
                if (sampleValue == null && IdSample != null)
                {
                    sampleValue = Entity.Sample;
                }
                return sampleValue;
            }
            set
            {
                if (value == null)
                {
                    IdSample = null;
                    sampleValue = null;
                }
                else
                {
                    IdSample = value.Id;
                    sampleValue = value;
                }
            }
        }

        #endregion

        #region TaskMethodic

        /// <summary>
        /// Assigning IdTaskMethodic directly does not clear a loaded object, so change the link
        /// through this property to keep both in step.
        /// </summary>
        public ArchivedDeviceTaskMethodic TaskMethodic
        {
            get
            {
                // Only -1 counts as no link here: any other id, including 0, lets a null cache be
                // loaded from Entity.TaskMethodic.
                if (taskMethodicValue == null && IdTaskMethodic != -1L)
                {
                    taskMethodicValue = Entity.TaskMethodic;
                }
                return taskMethodicValue;
            }
            set
            {
                if (value == null)
                {
                    // -1 marks no task methodic because IdTaskMethodic is not nullable, and the
                    // getter checks for exactly this value.
                    IdTaskMethodic = -1L;
                    taskMethodicValue = null;
                }
                else
                {
                    IdTaskMethodic = value.Id;
                    taskMethodicValue = value;
                }
            }
        }

        #endregion

        #endregion

        #region Private Methods

        #region UpdateFK

        private void UpdateFK()
        {


        }

        #endregion

        #endregion

        #region Column Properties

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

        public long IdTaskMethodic
        {
            get { return idTaskMethodicValue; }
            set
            {
                if (idTaskMethodicValue != value)
                {
                    idTaskMethodicValue = value;
                    OnPropertyChanged("IdTaskMethodic");
                }
            }
        }

        public int PositionNum
        {
            get { return positionNumValue; }
            set
            {
                if (positionNumValue != value)
                {
                    positionNumValue = value;
                    OnPropertyChanged("PositionNum");
                }
            }
        }

        public long? IdSample
        {
            get { return idSampleValue; }
            set
            {
                // The nullable comparison treats null and null as equal, raising nothing, while
                // null versus 5 counts as a change.
                if (idSampleValue != value)
                {
                    idSampleValue = value;
                    OnPropertyChanged("IdSample");
                }
            }
        }

        public string Color
        {
            get { return colorValue; }
            set
            {
                // Compares text by value, so assigning an equal colour string raises no event.
                if (colorValue != value)
                {
                    colorValue = value;
                    OnPropertyChanged("Color");
                }
            }
        }

        public int RowIndex
        {
            get { return rowIndexValue; }
            set
            {
                if (rowIndexValue != value)
                {
                    rowIndexValue = value;
                    OnPropertyChanged("RowIndex");
                }
            }
        }

        public int ColumnIndex
        {
            get { return columnIndexValue; }
            set
            {
                if (columnIndexValue != value)
                {
                    columnIndexValue = value;
                    OnPropertyChanged("ColumnIndex");
                }
            }
        }

        public long? IdReagentRepeat
        {
            get { return idReagentRepeatValue; }
            set
            {
                if (idReagentRepeatValue != value)
                {
                    idReagentRepeatValue = value;
                    OnPropertyChanged("IdReagentRepeat");
                }
            }
        }

        public long IdReactionMix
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

        #endregion

        #endregion
    }
}

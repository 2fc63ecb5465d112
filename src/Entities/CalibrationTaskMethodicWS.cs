/*
 * Wraps a CalibrationTaskMethodic record in a bindable object whose properties raise
 * PropertyChanged on change and are filled from Entity by Init. It links to three records, a
 * device, a reagent series and a task methodic. Each link is held as a key plus a lazily loaded
 * object, with -1 as the key for no link. Update copies every property into Entity, saves it and
 * re-reads it; UpdateFK has no work here because this type keeps no child collections.
 */
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

using SubSonic;
using SubSonic.Query;
using SubSonic.Schema;
using SubSonic.DataProviders;

using System.Runtime.CompilerServices;

namespace DataAccess.Entities
{
    /// <summary>
    /// Table: CalibrationTaskMethodic
    /// Primary Key: id
    /// </summary>
    public class CalibrationTaskMethodicWS : INotifyPropertyChanged
    {
        /// <summary>
        /// Setters raise this only when a value differs, so Init after Save fires events just for
        /// the columns that changed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Let subclasses use property changed events 
        /// </summary>
        /// <param name="propertyName"> </param>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Reading the delegate once keeps the null check and the call on the same handler
            // list.
            PropertyChangedEventHandler eh = PropertyChanged;
            if (null != eh)
            {
                eh(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #region Extended Properties

        /// <summary>
        /// Cached linked records, filled on the first read of the matching property or directly by
        /// its setter.
        /// </summary>
        private Device deviceValue;
        private ReagentSerie serieValue;
        private DeviceTaskMethodic taskMethodicValue;

        /// <summary>
        /// Set only by the constructor; every read and write of a column goes through this record.
        /// </summary>
        public CalibrationTaskMethodic Entity
        {
            get; private set;
        }

        #endregion

        #region Default Settings

        /// <summary>
        /// Default constructor
        /// </summary>
        public CalibrationTaskMethodicWS() : this(new CalibrationTaskMethodic())
        {
        }

        /// <summary>
        /// Creates instance CalibrationTaskMethodicWS with CalibrationTaskMethodic entity
        /// </summary>
        /// <param name="entity"></param>
        public CalibrationTaskMethodicWS(CalibrationTaskMethodic entity)
        {
            // Init needs Entity set first, so a null entity fails at Init's first read.
            Entity = entity;
            Init();
        }

        /// <summary>
        /// Copies the five columns from Entity through the setters, so a new wrapper starts from
        /// the record's values.
        /// </summary>
        private void Init()
        {
            Id = Entity.Id;
            IdDevice = Entity.IdDevice;
            IdSerie = Entity.IdSerie;
            IdTaskMethodic = Entity.IdTaskMethodic;
            IsForced = Entity.IsForced;
        }

        /// <summary>
        /// Update entity with all fields
        /// </summary>
        public void Update()
        {
            Entity.Id = Id;
            Entity.IdDevice = IdDevice;
            Entity.IdSerie = IdSerie;
            Entity.IdTaskMethodic = IdTaskMethodic;
            Entity.IsForced = IsForced;
            // Save runs first, then Init re-reads the record so any field that Save changed
            // reaches the properties.
            Entity.Save();
            Init();

            // UpdateFK has an empty body in this type, so this call writes nothing.
            UpdateFK();
        }

        /// <summary>
        /// Lite Update - doesn't save FK cross-tables
        /// </summary>
        public void UpdateLite()
        {
            // Writes the same five columns without calling Save, leaving storage to the caller.
            Entity.Id = Id;
            Entity.IdDevice = IdDevice;
            Entity.IdSerie = IdSerie;
            Entity.IdTaskMethodic = IdTaskMethodic;
            Entity.IsForced = IsForced;
        }

        /// <summary>
        /// Returns columns collection of entity
        /// </summary>
        public IList<IColumn> Columns
        {
            get
            {
                return Entity.Columns;
            }
        }

        /// <summary>
        /// Displays entity in readable text mode
        /// </summary>
        public override string ToString()
        {
            // Falls back to the type name only when Entity is null.
            if (Entity != null)
            {
                return Entity.ToString();
            }
            else
                return base.ToString();
        }

        # endregion

        #region Dependencies

        /// <summary>
        /// Linked to Device by IdDevice
        /// </summary>
        public Device Device
        {
            get
            {
                // Loads from Entity only when nothing is cached and IdDevice isn't -1; with
                // IdDevice 4, the first read fetches Entity.Device and later reads return it from
                // the cache.
                if (deviceValue == null && IdDevice != -1)
                {
                    deviceValue = Entity.Device;
                }
                return deviceValue;
            }
            set
            {
               if (value == null)
               {
                   // Clearing sets the key to -1, so the getter stops loading and returns null.
                   IdDevice = -1;
                   deviceValue = null;
               }
               else
               {
                   // Setting a device copies its Id and caches the object; Entity keeps the old
                   // key until Update or UpdateLite.
                   IdDevice = value.Id;
                   deviceValue = value;
               }
            }
        }


        /// <summary>
        /// Linked to ReagentSerie by IdSerie
        /// </summary>
        public ReagentSerie Serie
        {
            get
            {
                // Same load rule, keyed on IdSerie; changing IdSerie directly leaves any cached
                // series in place.
                if (serieValue == null && IdSerie != -1)
                {
                    serieValue = Entity.Serie;
                }
                return serieValue;
            }
            set
            {
               if (value == null)
               {
                   IdSerie = -1;
                   serieValue = null;
               }
               else
               {
                   IdSerie = value.Id;
                   serieValue = value;
               }
            }
        }


        /// <summary>
        /// Linked to DeviceTaskMethodic by IdTaskMethodic
        /// </summary>
        public DeviceTaskMethodic TaskMethodic
        {
            get
            {
                // Same rule for the task methodic, keyed on IdTaskMethodic.
                if (taskMethodicValue == null && IdTaskMethodic != -1)
                {
                    taskMethodicValue = Entity.TaskMethodic;
                }
                return taskMethodicValue;
            }
            set
            {
               if (value == null)
               {
                   IdTaskMethodic = -1;
                   taskMethodicValue = null;
               }
               else
               {
                   IdTaskMethodic = value.Id;
                   taskMethodicValue = value;
               }
            }
        }

        /// <summary>
        /// Saves cross-tables FK
        /// </summary>
        private void UpdateFK()
        {

        }

        # endregion

        # region Properties

        private long idValue;
        /// <summary>
        /// Primary key
        /// </summary>
        public long Id
        {
            get
            {
                return this.idValue;
            }
            set
            {
                // Equal values are skipped, so no event fires when Init re-reads an unchanged key.
                if (this.idValue != value)
                {
                    this.idValue = value;
                    OnPropertyChanged("Id");
                }
            }
        }

        private long idDeviceValue;
        /// <summary>
        /// ForeignKey
        /// </summary>
        public long IdDevice
        {
            get
            {
                return this.idDeviceValue;
            }
            set
            {
                // -1 is a valid value here and means no device, as the Device property uses it.
                if (this.idDeviceValue != value)
                {
                    this.idDeviceValue = value;
                    OnPropertyChanged("IdDevice");
                }
            }
        }

        private long idSerieValue;
        /// <summary>
        /// ForeignKey
        /// </summary>
        public long IdSerie
        {
            get
            {
                return this.idSerieValue;
            }
            set
            {
                // -1 means no series, as set and checked by the Serie property.
                if (this.idSerieValue != value)
                {
                    this.idSerieValue = value;
                    OnPropertyChanged("IdSerie");
                }
            }
        }

        private long idTaskMethodicValue;
        /// <summary>
        /// ForeignKey
        /// </summary>
        public long IdTaskMethodic
        {
            get
            {
                return this.idTaskMethodicValue;
            }
            set
            {
                if (this.idTaskMethodicValue != value)
                {
                    this.idTaskMethodicValue = value;
                    OnPropertyChanged("IdTaskMethodic");
                }
            }
        }

        /// <summary>
        /// Stored as an int, not a bool; the wrapper copies whatever number Entity holds.
        /// </summary>
        private int isForcedValue;

        public int IsForced
        {
            get
            {
                return this.isForcedValue;
            }
            set
            {
                if (this.isForcedValue != value)
                {
                    this.isForcedValue = value;
                    OnPropertyChanged("IsForced");
                }
            }
        }

        #endregion 
    
    }
}

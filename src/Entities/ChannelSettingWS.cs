/*
 * Wraps a ChannelSetting record in a bindable object: Init copies its columns into properties that
 * raise PropertyChanged on change, and Update or UpdateLite copies them back. Update also saves
 * Entity and re-reads it. The single Methodic link is kept as IdMethodic plus a cached object
 * loaded from Entity on first read, with -1 meaning no link. UpdateFK has no work, since no child
 * collections are kept.
 */
using System;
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
    /// Table: ChannelSetting
    /// Primary Key: id
    /// </summary>
    public class ChannelSettingWS : INotifyPropertyChanged
    {
        /// <summary>
        /// Setters raise this only for a real change; handlers added after construction miss the
        /// events that Init fired in the constructor.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Let subclasses use property changed events 
        /// </summary>
        /// <param name="propertyName"> </param>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // The local copy guards against the handler list becoming null between the check and
            // the call.
            PropertyChangedEventHandler eh = PropertyChanged;
            if (null != eh)
            {
                eh(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #region Extended Properties

        /// <summary>
        /// Cached methodic, filled on the first read of Methodic or by its setter.
        /// </summary>
        private Methodic methodicValue;

        /// <summary>
        /// Assigned once by the constructor; Update writes into this record and saves it.
        /// </summary>
        public ChannelSetting Entity
        {
            get; private set;
        }

        #endregion

        #region Default Settings

        /// <summary>
        /// Default constructor
        /// </summary>
        public ChannelSettingWS() : this(new ChannelSetting())
        {
        }

        /// <summary>
        /// Creates instance ChannelSettingWS with ChannelSetting entity
        /// </summary>
        /// <param name="entity"></param>
        public ChannelSettingWS(ChannelSetting entity)
        {
            // Entity must be set before Init reads from it.
            Entity = entity;
            Init();
        }

        /// <summary>
        /// Copies all eight columns, the audit fields included, from Entity through the setters.
        /// </summary>
        private void Init()
        {
            Id = Entity.Id;
            ChannelName = Entity.ChannelName;
            CalculationSettings = Entity.CalculationSettings;
            IdMethodic = Entity.IdMethodic;
            CreatedOn = Entity.CreatedOn;
            ModifiedOn = Entity.ModifiedOn;
            CreatedBy = Entity.CreatedBy;
            ModifiedBy = Entity.ModifiedBy;
        }

        /// <summary>
        /// Update entity with all fields
        /// </summary>
        public void Update()
        {
            Entity.Id = Id;
            Entity.ChannelName = ChannelName;
            Entity.CalculationSettings = CalculationSettings;
            Entity.IdMethodic = IdMethodic;
            // The audit fields are copied as the wrapper holds them; Update doesn't stamp times or
            // users itself.
            Entity.CreatedOn = CreatedOn;
            Entity.ModifiedOn = ModifiedOn;
            Entity.CreatedBy = CreatedBy;
            Entity.ModifiedBy = ModifiedBy;
            // Save comes before Init, so the wrapper reflects Entity as Save left it.
            Entity.Save();
            Init();

            // With an empty UpdateFK, this step writes nothing for this type.
            UpdateFK();
        }

        /// <summary>
        /// Lite Update - doesn't save FK cross-tables
        /// </summary>
        public void UpdateLite()
        {
            // Same eight columns as Update, without Save or UpdateFK, so Entity stays unsaved.
            Entity.Id = Id;
            Entity.ChannelName = ChannelName;
            Entity.CalculationSettings = CalculationSettings;
            Entity.IdMethodic = IdMethodic;
            Entity.CreatedOn = CreatedOn;
            Entity.ModifiedOn = ModifiedOn;
            Entity.CreatedBy = CreatedBy;
            Entity.ModifiedBy = ModifiedBy;
        }

        /// <summary>
        /// Returns columns collection of entity
        /// </summary>
        public IList<IColumn> Columns
        {
            get
            {
                // Passes Entity's column list through unchanged.
                return Entity.Columns;
            }
        }

        /// <summary>
        /// Displays entity in readable text mode
        /// </summary>
        public override string ToString()
        {
            // Uses the type name only when Entity is null.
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
        /// Linked to Methodic by IdMethodic
        /// </summary>
        public Methodic Methodic
        {
            get
            {
                // Loads Entity.Methodic only when nothing is cached and IdMethodic isn't -1; with
                // IdMethodic 9, the first read loads it and later reads use the cache, even if
                // IdMethodic has changed since.
                if (methodicValue == null && IdMethodic != -1)
                {
                    methodicValue = Entity.Methodic;
                }
                return methodicValue;
            }
            set
            {
               if (value == null)
               {
                   // -1 marks no methodic, so the getter returns null without loading.
                   IdMethodic = -1;
                   methodicValue = null;
               }
               else
               {
                   // Copies the methodic's Id into IdMethodic and caches the object, so no load
                   // follows.
                   IdMethodic = value.Id;
                   methodicValue = value;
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
                // Assigning an equal value is skipped and raises no event.
                if (this.idValue != value)
                {
                    this.idValue = value;
                    OnPropertyChanged("Id");
                }
            }
        }

        private string channelNameValue;

        public string ChannelName
        {
            get
            {
                return this.channelNameValue;
            }
            set
            {
                if (this.channelNameValue != value)
                {
                    this.channelNameValue = value;
                    OnPropertyChanged("ChannelName");
                }
            }
        }

        /// <summary>
        /// CalculationSettings is held as one string and copied through unchanged; the wrapper
        /// doesn't parse it.
        /// </summary>
        private string calculationSettingsValue;

        public string CalculationSettings
        {
            get
            {
                return this.calculationSettingsValue;
            }
            set
            {
                if (this.calculationSettingsValue != value)
                {
                    this.calculationSettingsValue = value;
                    OnPropertyChanged("CalculationSettings");
                }
            }
        }

        private long idMethodicValue;
        /// <summary>
        /// ForeignKey
        /// </summary>
        public long IdMethodic
        {
            get
            {
                return this.idMethodicValue;
            }
            set
            {
                // Holds -1 when no methodic is linked, as set by the Methodic property.
                if (this.idMethodicValue != value)
                {
                    this.idMethodicValue = value;
                    OnPropertyChanged("IdMethodic");
                }
            }
        }

        private DateTime createdOnValue;

        public DateTime CreatedOn
        {
            get
            {
                return this.createdOnValue;
            }
            set
            {
                // DateTime equality compares ticks, so setting the same moment raises nothing.
                if (this.createdOnValue != value)
                {
                    this.createdOnValue = value;
                    OnPropertyChanged("CreatedOn");
                }
            }
        }

        private DateTime modifiedOnValue;

        public DateTime ModifiedOn
        {
            get
            {
                return this.modifiedOnValue;
            }
            set
            {
                if (this.modifiedOnValue != value)
                {
                    this.modifiedOnValue = value;
                    OnPropertyChanged("ModifiedOn");
                }
            }
        }

        private string createdByValue;

        public string CreatedBy
        {
            get
            {
                return this.createdByValue;
            }
            set
            {
                // Strings compare by contents, so null and an empty string differ.
                if (this.createdByValue != value)
                {
                    this.createdByValue = value;
                    OnPropertyChanged("CreatedBy");
                }
            }
        }

        private string modifiedByValue;

        public string ModifiedBy
        {
            get
            {
                return this.modifiedByValue;
            }
            set
            {
                if (this.modifiedByValue != value)
                {
                    this.modifiedByValue = value;
                    OnPropertyChanged("ModifiedBy");
                }
            }
        }

        #endregion 
    
    }
}

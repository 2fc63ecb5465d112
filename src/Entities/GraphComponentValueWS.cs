/*
 * Wraps a GraphComponentValue record, an X and Y pair of doubles, in a bindable object that keeps
 * its own copy of each column and raises PropertyChanged when a copy changes. Init pulls values
 * from the entity. UpdateLite writes them back without saving. Update writes them, saves, re-reads
 * and then calls UpdateFK, which does nothing here. The related DeviceTaskMethodic and
 * GraphComponent objects are read from the entity on first access and cached, and -1 in the
 * matching id means there is no related row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using SubSonic.Schema;

namespace DataAccess.Entities
{
    public class GraphComponentValueWS : INotifyPropertyChanged
    {
        #region Notification

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged when a handler is attached. Names come from literals in each
        /// setter and must match the property names.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion Notification

        #region Property
        /// <summary>
        /// These are the wrapper's copies of the entity's columns. Only Update and UpdateLite move
        /// them back to the entity.
        /// </summary>
        private long idValue;
        private long idDeviceTaskMethodicValue;
        private long idGraphComponentValue;
        private double xValue;
        private double yValue;
        private DateTime createdOnValue;
        private string createdByValue;
        private DateTime modifiedOnValue;
        private string modifiedByValue;
        #endregion

        #region Entity
        public GraphComponentValue Entity { get; private set; }

        /// <summary>
        /// Passing a null entity throws inside Init. No handler exists yet, so the initial
        /// notifications are unobserved.
        /// </summary>
        public GraphComponentValueWS(GraphComponentValue entity)
        {
            Entity = entity;
            
            Init();
        }

        /// <summary>
        /// Assigns through the setters, so the re-read in Update notifies listeners of each column
        /// the save changed, such as X or Y.
        /// </summary>
        private void Init()
        {
            Id = Entity.Id;
            IdDeviceTaskMethodic = Entity.IdDeviceTaskMethodic;
            IdGraphComponent = Entity.IdGraphComponent;
            X = Entity.X;
            Y = Entity.Y;
            CreatedOn = Entity.CreatedOn;
            CreatedBy = Entity.CreatedBy;
            ModifiedOn = Entity.ModifiedOn;
            ModifiedBy = Entity.ModifiedBy;
        }


        /// <summary>
        /// The copy comes first so Save stores the edits. Init then re-reads the saved entity, and
        /// UpdateFK follows as the final step.
        /// </summary>
        public void Update()
        {
            Entity.Id = Id;
            Entity.IdDeviceTaskMethodic = IdDeviceTaskMethodic;
            Entity.IdGraphComponent = IdGraphComponent;
            Entity.X = X;
            Entity.Y = Y;
            Entity.CreatedOn = CreatedOn;
            Entity.CreatedBy = CreatedBy;
            Entity.ModifiedOn = ModifiedOn;
            Entity.ModifiedBy = ModifiedBy;

            Entity.Save();
            Init();
            UpdateFK();
        }

        /// <summary>
        /// Writes the columns into the entity only, with no Save and no re-read.
        /// </summary>
        public void UpdateLite()
        {
            Entity.Id = Id;
            Entity.IdDeviceTaskMethodic = IdDeviceTaskMethodic;
            Entity.IdGraphComponent = IdGraphComponent;
            Entity.X = X;
            Entity.Y = Y;
            Entity.CreatedOn = CreatedOn;
            Entity.CreatedBy = CreatedBy;
            Entity.ModifiedOn = ModifiedOn;
            Entity.ModifiedBy = ModifiedBy;
        }

        /// <summary>
        /// Creates a fresh entity and copies its initial values.
        /// </summary>
        public GraphComponentValueWS()
        {
            Entity = new GraphComponentValue();

            Init();
        }

        public IList<IColumn> Columns
        {
            get { return Entity.Columns; }
        }

        /// <summary>
        /// Returns the base text only for a null Entity, which the constructors cannot produce
        /// without throwing.
        /// </summary>
        public override string ToString()
        {
            return Entity != null ? Entity.ToString() : base.ToString();
        }

        #endregion

        #region Relational properties
        /// <summary>
        /// These caches hold the related objects. Null means not yet loaded, or cleared through the
        /// setter.
        /// </summary>
        private DeviceTaskMethodic deviceTaskMethodicValue;
        private GraphComponent graphComponentValue;

        /// <summary>
        /// When the cache is empty and IdDeviceTaskMethodic is not -1, the getter takes the object
        /// from Entity and keeps it. Later reads skip the id check. For example, after the setter
        /// receives null, IdDeviceTaskMethodic is -1 and the getter returns null without reading
        /// Entity.
        /// </summary>
        public DeviceTaskMethodic DeviceTaskMethodic
        {
            get
            {
                if (deviceTaskMethodicValue == null && IdDeviceTaskMethodic != -1)
                {
                    deviceTaskMethodicValue = Entity.DeviceTaskMethodic;
                }
                return deviceTaskMethodicValue;
            }
            set
            {
                if (value == null)
                {
                    IdDeviceTaskMethodic = -1;
                    deviceTaskMethodicValue = null;
                }
                else
                {
                    IdDeviceTaskMethodic = value.Id;
                    deviceTaskMethodicValue = value;
                }
            }
        }

        /// <summary>
        /// Uses the same rule keyed on IdGraphComponent. Assigning an object copies its Id into the
        /// wrapper, raising PropertyChanged if the id differs, and Entity is unchanged until Update
        /// or UpdateLite.
        /// </summary>
        public GraphComponent GraphComponent
        {
            get
            {
                if (graphComponentValue == null && IdGraphComponent != -1)
                {
                    graphComponentValue = Entity.GraphComponent;
                }
                return graphComponentValue;
            }
            set
            {
                if (value == null)
                {
                    IdGraphComponent = -1;
                    graphComponentValue = null;
                }
                else
                {
                    IdGraphComponent = value.Id;
                    graphComponentValue = value;
                }
            }
        }

        #endregion


        /// <summary>
        /// Update calls this last. It is empty, and this wrapper has no child collections to write
        /// back.
        /// </summary>
        private void UpdateFK()
        {
            
        }


        #region Property

         		
        /// <summary>
        /// Each scalar setter notifies only when the stored value actually changes.
        /// </summary>
        public long Id
        {
            get
            {
                return idValue;
            }
            set
            {
                if (idValue != value)
                {
                    idValue = value;
                    OnPropertyChanged("Id");
                }
            }
        }
         		
        public long IdDeviceTaskMethodic
        {
            get
            {
                return idDeviceTaskMethodicValue;
            }
            set
            {
                if (idDeviceTaskMethodicValue != value)
                {
                    idDeviceTaskMethodicValue = value;
                    OnPropertyChanged("IdDeviceTaskMethodic");
                }
            }
        }
         		
        /// <summary>
        /// Setting this directly does not refresh a GraphComponent that is already cached. Only the
        /// GraphComponent setter changes both together.
        /// </summary>
        public long IdGraphComponent
        {
            get
            {
                return idGraphComponentValue;
            }
            set
            {
                if (idGraphComponentValue != value)
                {
                    idGraphComponentValue = value;
                    OnPropertyChanged("IdGraphComponent");
                }
            }
        }
         		
        /// <summary>
        /// The comparison is double inequality. NaN never equals itself, so assigning NaN to X
        /// raises PropertyChanged every time, while assigning the same finite value twice raises it
        /// once.
        /// </summary>
        public double X
        {
            get
            {
                return xValue;
            }
            set
            {
                if (xValue != value)
                {
                    xValue = value;
                    OnPropertyChanged("X");
                }
            }
        }
         		
        /// <summary>
        /// Y follows the same double comparison as X, including the NaN case.
        /// </summary>
        public double Y
        {
            get
            {
                return yValue;
            }
            set
            {
                if (yValue != value)
                {
                    yValue = value;
                    OnPropertyChanged("Y");
                }
            }
        }
         		
        public DateTime CreatedOn
        {
            get
            {
                return createdOnValue;
            }
            set
            {
                if (createdOnValue != value)
                {
                    createdOnValue = value;
                    OnPropertyChanged("CreatedOn");
                }
            }
        }
         		
        /// <summary>
        /// String inequality compares content, so an equal string from another instance is silent,
        /// while null and the empty string count as different.
        /// </summary>
        public string CreatedBy
        {
            get
            {
                return createdByValue;
            }
            set
            {
                if (createdByValue != value)
                {
                    createdByValue = value;
                    OnPropertyChanged("CreatedBy");
                }
            }
        }
         		
        public DateTime ModifiedOn
        {
            get
            {
                return modifiedOnValue;
            }
            set
            {
                if (modifiedOnValue != value)
                {
                    modifiedOnValue = value;
                    OnPropertyChanged("ModifiedOn");
                }
            }
        }
         		
        public string ModifiedBy
        {
            get
            {
                return modifiedByValue;
            }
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

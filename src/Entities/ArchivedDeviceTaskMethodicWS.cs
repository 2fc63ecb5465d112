/*
 * Wraps an ArchivedDeviceTaskMethodic entity in an editable, change-notifying object and writes
 * edits back to it. The constructors copy the entity's columns into properties through Init.
 * Update copies them back, saves the entity, copies the entity's values in again, and then applies
 * child-collection edits through UpdateFK. UpdateLite only copies the values back. Related single
 * objects are cached on first read and keep their Id property in step when assigned. Child
 * collections are wrapped on first read in ChangesCollection, whose added and removed lists
 * UpdateFK persists.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.ComponentModel.DataAnnotations;
namespace DataAccess.Entities
{
    public class ArchivedDeviceTaskMethodicWS : INotifyPropertyChanged
    {
    #region PropertyChanged Event
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Every property setter calls this only after the stored value has changed, so listeners
        /// get one event per real change and none for re-assigning the same value. With no
        /// subscribers nothing is raised.
        /// </summary>
        protected virtual void OnPropertyChanged(String propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    #endregion
    #region implicit properties
    /// <summary>
    /// The database object this wrapper mirrors. Related objects and child collections are read
    /// through it, and Update and UpdateLite write the edited values into it.
    /// </summary>
    private ArchivedDeviceTaskMethodic _entity;

    public ArchivedDeviceTaskMethodic Entity
      {
        get { return _entity; }
        // Only the constructors assign Entity, so one wrapper stays bound to the same entity for
        // its whole life.
        private set { _entity = value; }
      }
    #endregion
    #region explicit constructors

    /// <summary>
    /// Copies the given entity's column values into the wrapper. A null entity makes Init throw
    /// NullReferenceException, because it reads Entity's members.
    /// </summary>
    public ArchivedDeviceTaskMethodicWS(ArchivedDeviceTaskMethodic entity)
      {
        Entity = entity;
        Init();
      }
    /// <summary>
    /// Assigns through the public setters, so PropertyChanged fires for each column whose entity
    /// value differs from the wrapper's current one. At construction the backing fields hold
    /// defaults: an entity Id of 5 differs from 0 and raises "Id". The cached related objects and
    /// collection wrappers are not reset here.
    /// </summary>
    private void Init()
    {
        this.Id = Entity.Id;
        this.IdTask = Entity.IdTask;
        this.IdMethodic = Entity.IdMethodic;
        this.IdSerie = Entity.IdSerie;
        this.ReagentsState = Entity.ReagentsState;
        this.Color = Entity.Color;
        this.Status = Entity.Status;
        this.ErrorMessage = Entity.ErrorMessage;
        this.ACreatedOn = Entity.ACreatedOn;
        this.AModifiedOn = Entity.AModifiedOn;
        this.ACreatedBy = Entity.ACreatedBy;
        this.AModifiedBy = Entity.AModifiedBy;
    }

        /// <summary>
        /// Update the underlying database object with the values from this object
        /// </summary>
        public void Update()
        {
            // The order matters. Values go into Entity first, then Entity.Save, then Init copies
            // the entity back into the wrapper, and only then are child rows written. UpdateFK
            // therefore assigns children to an entity that has already been saved.
            Entity.Id = this.Id;
            Entity.IdTask = this.IdTask;
            Entity.IdMethodic = this.IdMethodic;
            Entity.IdSerie = this.IdSerie;
            Entity.ReagentsState = this.ReagentsState;
            Entity.Color = this.Color;
            Entity.Status = this.Status;
            Entity.ErrorMessage = this.ErrorMessage;
            Entity.ACreatedOn = this.ACreatedOn;
            Entity.AModifiedOn = this.AModifiedOn;
            Entity.ACreatedBy = this.ACreatedBy;
            Entity.AModifiedBy = this.AModifiedBy;
            Entity.Save();
            Init();
            UpdateFK();
        }
        /// <summary>
        /// Update the underlying database object with the values from this object
        /// </summary>
        public void UpdateLite()
        {
            // Does the same copy as Update but stops there. Nothing is saved, Init is not re-run,
            // and collection edits are not applied, so the changes live only on Entity until it is
            // saved elsewhere.
            Entity.Id = this.Id;
            Entity.IdTask = this.IdTask;
            Entity.IdMethodic = this.IdMethodic;
            Entity.IdSerie = this.IdSerie;
            Entity.ReagentsState = this.ReagentsState;
            Entity.Color = this.Color;
            Entity.Status = this.Status;
            Entity.ErrorMessage = this.ErrorMessage;
            Entity.ACreatedOn = this.ACreatedOn;
            Entity.AModifiedOn = this.AModifiedOn;
            Entity.ACreatedBy = this.ACreatedBy;
            Entity.AModifiedBy = this.AModifiedBy;
        }
        /// <summary>
        /// Constructor
        /// </summary>
        public ArchivedDeviceTaskMethodicWS()
        {
            // Starts from a fresh entity. Init then copies that entity's initial values into the
            // wrapper.
            Entity = new ArchivedDeviceTaskMethodic();
            Init();
        }

    #endregion

    #region team implicit Columns

    /// <summary>
    /// Returns list of columns from the underlying SubSonic object
    /// </summary>
    public IList<SubSonic.Schema.IColumn> Columns
      {
        // Passes through the entity's column list, so schema information comes from the underlying
        // object and not from this wrapper.
        get { return Entity.Columns; }
      }
    #endregion
    	#region Object overrides

            /// <summary>
            /// Get a string representation of this current object.
            /// </summary>
            public override string ToString()
            {
                if (Entity != null)
                {
                    // Uses the entity's text form so the wrapper prints the same as the record it
                    // holds.
                    return Entity.ToString();
                }
                return base.ToString();
            }
    		
    		#endregion
    
    #region properties
    /// <summary>
    /// Stays null until ArchivedDeviceTaskMethodicPositions is first read. While it is null,
    /// UpdateFK skips this collection. The same pattern holds for every ChangesCollection field
    /// below.
    /// </summary>
    private ChangesCollection<ArchivedDeviceTaskMethodicPosition> ArchivedDeviceTaskMethodicPositionsList;

    public ICollection<ArchivedDeviceTaskMethodicPosition> ArchivedDeviceTaskMethodicPositions
    {
        get
        {
            if (ArchivedDeviceTaskMethodicPositionsList == null)
            {
                // Wraps the entity's own collection. From the way UpdateFK uses it, edits made
                // through the wrapper are tracked in AddedList and RemovedList for UpdateFK to
                // persist.
                ArchivedDeviceTaskMethodicPositionsList = new ChangesCollection<ArchivedDeviceTaskMethodicPosition>(Entity.ArchivedDeviceTaskMethodicPositions);
            }
            return ArchivedDeviceTaskMethodicPositionsList;
        }

    }
    /// <summary>
    /// Cache for the Methodic property. Its validity is judged against IdMethodic, which uses -1 to
    /// mean no related row.
    /// </summary>
    private Methodic methodicValue;
    public Methodic Methodic
    {
        get 
        {
            
            // The related object is read from Entity once and then cached. Setting IdMethodic
            // directly does not clear this cache, so the two can disagree until Methodic is set
            // again. A null cache makes every read go back to Entity while IdMethodic is set.
            if (methodicValue == null && IdMethodic != -1)
            {
                methodicValue = Entity.Methodic;
            }
            return methodicValue;
        }
        set
        {
            // Assigning null sets IdMethodic to -1, the value the getter treats as none. After
            // Methodic = null, the next read skips Entity and returns null. Assigning an object
            // with Id 7 sets IdMethodic to 7 and caches that same object.
            if (value == null)
            {
                IdMethodic = -1;
                methodicValue = null;
            }
            else
            {
                IdMethodic = value.Id;
                methodicValue = value;
            }
        }
    }
    
    private ReagentSerie serieValue;
    public ReagentSerie Serie
    {
        get 
        {
            
            // Serie uses a nullable key, so null rather than -1 marks that no series is linked. A
            // null IdSerie makes the getter return the cache without reading Entity.
            if (serieValue == null && IdSerie != null)
            {
                serieValue = Entity.Serie;
            }
            return serieValue;
        }
        set
        {
            // Clearing the series nulls both the key and the cache, so the next read also returns
            // null.
            if (value == null)
            {
                IdSerie = null;
                serieValue = null;
            }
            else
            {
                IdSerie = value.Id;
                serieValue = value;
            }
        }
    }
    
    private ArchivedDeviceTask taskValue;
    public ArchivedDeviceTask Task
    {
        get 
        {
            
            // Same scheme as Methodic: -1 in IdTask means no task, and the first read with a real
            // id loads Entity.Task into the cache.
            if (taskValue == null && IdTask != -1)
            {
                taskValue = Entity.Task;
            }
            return taskValue;
        }
        set
        {
            if (value == null)
            {
                // Clearing the task stores the -1 sentinel so the getter stops consulting Entity.
                IdTask = -1;
                taskValue = null;
            }
            else
            {
                IdTask = value.Id;
                taskValue = value;
            }
        }
    }

    private ChangesCollection<ArchivedGraphComponentValue> ArchivedGraphComponentValuesList;

    public ICollection<ArchivedGraphComponentValue> ArchivedGraphComponentValues
    {
        get
        {
            if (ArchivedGraphComponentValuesList == null)
            {
                ArchivedGraphComponentValuesList = new ChangesCollection<ArchivedGraphComponentValue>(Entity.ArchivedGraphComponentValues);
            }
            return ArchivedGraphComponentValuesList;
        }

    }

    private ChangesCollection<ArchivedResultFunctionParameterValue> ArchivedResultFunctionParameterValuesList;

    public ICollection<ArchivedResultFunctionParameterValue> ArchivedResultFunctionParameterValues
    {
        get
        {
            if (ArchivedResultFunctionParameterValuesList == null)
            {
                ArchivedResultFunctionParameterValuesList = new ChangesCollection<ArchivedResultFunctionParameterValue>(Entity.ArchivedResultFunctionParameterValues);
            }
            return ArchivedResultFunctionParameterValuesList;
        }

    }

    private ChangesCollection<ArchivedRunResult> ArchivedRunResultsList;

    public ICollection<ArchivedRunResult> ArchivedRunResults
    {
        get
        {
            if (ArchivedRunResultsList == null)
            {
                ArchivedRunResultsList = new ChangesCollection<ArchivedRunResult>(Entity.ArchivedRunResults);
            }
            return ArchivedRunResultsList;
        }

    }

    private ChangesCollection<ArchivedSampleOrder> ArchivedSampleOrdersList;

    public ICollection<ArchivedSampleOrder> ArchivedSampleOrders
    {
        get
        {
            if (ArchivedSampleOrdersList == null)
            {
                ArchivedSampleOrdersList = new ChangesCollection<ArchivedSampleOrder>(Entity.ArchivedSampleOrders);
            }
            return ArchivedSampleOrdersList;
        }

    }

    private ChangesCollection<ArchivedSampleResult> ArchivedSampleResultsList;

    public ICollection<ArchivedSampleResult> ArchivedSampleResults
    {
        get
        {
            if (ArchivedSampleResultsList == null)
            {
                ArchivedSampleResultsList = new ChangesCollection<ArchivedSampleResult>(Entity.ArchivedSampleResults);
            }
            return ArchivedSampleResultsList;
        }

    }

    /// <summary>
    /// Applies every child collection that was read through this wrapper: removed items are
    /// deleted, then added items are pointed at Entity and saved. Collections never read stay null
    /// and are skipped, so their rows are left as they are.
    /// </summary>
    private void UpdateFK()
    {
        if (ArchivedDeviceTaskMethodicPositionsList != null)
        {
            foreach (ArchivedDeviceTaskMethodicPosition item in ArchivedDeviceTaskMethodicPositionsList.RemovedList)
            {
                // Deletions run before additions, so an item that appears in both lists ends up
                // saved rather than deleted.
                item.Delete();
            }
            foreach (ArchivedDeviceTaskMethodicPosition item in ArchivedDeviceTaskMethodicPositionsList.AddedList)
            {
                // Links the new child to this entity before saving it, so the stored row belongs
                // to this record.
                item.TaskMethodic = Entity;
                item.Save();
            }
        }

        if (ArchivedGraphComponentValuesList != null)
        {
            foreach (ArchivedGraphComponentValue item in ArchivedGraphComponentValuesList.RemovedList)
            {
                item.Delete();
            }
            foreach (ArchivedGraphComponentValue item in ArchivedGraphComponentValuesList.AddedList)
            {
                // For graph component and function parameter values, the owner reference is named
                // DeviceTaskMethodic. The other child types use TaskMethodic.
                item.DeviceTaskMethodic = Entity;
                item.Save();
            }
        }

        if (ArchivedResultFunctionParameterValuesList != null)
        {
            foreach (ArchivedResultFunctionParameterValue item in ArchivedResultFunctionParameterValuesList.RemovedList)
            {
                item.Delete();
            }
            foreach (ArchivedResultFunctionParameterValue item in ArchivedResultFunctionParameterValuesList.AddedList)
            {
                item.DeviceTaskMethodic = Entity;
                item.Save();
            }
        }

        if (ArchivedRunResultsList != null)
        {
            foreach (ArchivedRunResult item in ArchivedRunResultsList.RemovedList)
            {
                item.Delete();
            }
            foreach (ArchivedRunResult item in ArchivedRunResultsList.AddedList)
            {
                item.TaskMethodic = Entity;
                item.Save();
            }
        }

        if (ArchivedSampleOrdersList != null)
        {
            foreach (ArchivedSampleOrder item in ArchivedSampleOrdersList.RemovedList)
            {
                item.Delete();
            }
            foreach (ArchivedSampleOrder item in ArchivedSampleOrdersList.AddedList)
            {
                item.TaskMethodic = Entity;
                item.Save();
            }
        }

        if (ArchivedSampleResultsList != null)
        {
            foreach (ArchivedSampleResult item in ArchivedSampleResultsList.RemovedList)
            {
                item.Delete();
            }
            foreach (ArchivedSampleResult item in ArchivedSampleResultsList.AddedList)
            {
                item.TaskMethodic = Entity;
                item.Save();
            }
        }

    }

    private long idValue;
    public long Id
    {
      get { return idValue; }
      set
      {
        // Compare-then-notify: re-assigning the current Id raises no event. Every scalar property
        // below follows this pattern.
        if (idValue != value) 
        {
            idValue = value;
            OnPropertyChanged("Id");
        }
      }
    }
    private long idTaskValue;
    public long IdTask
    {
      get { return idTaskValue; }
      set
      {
        if (idTaskValue != value) 
        {
            idTaskValue = value;
            OnPropertyChanged("IdTask");
        }
      }
    }
    private long idMethodicValue;
    public long IdMethodic
    {
      get { return idMethodicValue; }
      set
      {
        if (idMethodicValue != value) 
        {
            idMethodicValue = value;
            OnPropertyChanged("IdMethodic");
        }
      }
    }
    /// <summary>
    /// The != here is the lifted nullable comparison: null against null counts as equal and raises
    /// nothing, while null against 5 counts as a change.
    /// </summary>
    private long? idSerieValue;
    public long? IdSerie
    {
      get { return idSerieValue; }
      set
      {
        if (idSerieValue != value) 
        {
            idSerieValue = value;
            OnPropertyChanged("IdSerie");
        }
      }
    }
    /// <summary>
    /// Stored as a raw int. Nothing in this class maps it to named states or checks its range.
    /// </summary>
    private int reagentsStateValue;
    public int ReagentsState
    {
      get { return reagentsStateValue; }
      set
      {
        if (reagentsStateValue != value) 
        {
            reagentsStateValue = value;
            OnPropertyChanged("ReagentsState");
        }
      }
    }
    private string colorValue;
    public string Color
    {
      get { return colorValue; }
      set
      {
        // String != compares text, not references, so assigning an equal string from another
        // instance raises no event. Null against empty text counts as a change.
        if(colorValue != value)
        {
            colorValue = value;
            OnPropertyChanged("Color");
        }
      }
    }
    private int statusValue;
    /// <summary>
    /// A raw int like ReagentsState. Its meaning is defined outside this class.
    /// </summary>
    public int Status
    {
      get { return statusValue; }
      set
      {
        if (statusValue != value) 
        {
            statusValue = value;
            OnPropertyChanged("Status");
        }
      }
    }
    private string errorMessageValue;
    public string ErrorMessage
    {
      get { return errorMessageValue; }
      set
      {
        if(errorMessageValue != value)
        {
            errorMessageValue = value;
            OnPropertyChanged("ErrorMessage");
        }
      }
    }
    private DateTime aCreatedOnValue;
    public DateTime ACreatedOn
    {
      get { return aCreatedOnValue; }
      set
      {
        // DateTime equality compares ticks only and ignores Kind, so the same ticks with a
        // different Kind is not treated as a change and raises no event.
        if(aCreatedOnValue != value)
        {
            aCreatedOnValue = value;
            OnPropertyChanged("ACreatedOn");
        }
      }
    }
    private DateTime aModifiedOnValue;
    public DateTime AModifiedOn
    {
      get { return aModifiedOnValue; }
      set
      {
        if(aModifiedOnValue != value)
        {
            aModifiedOnValue = value;
            OnPropertyChanged("AModifiedOn");
        }
      }
    }
    private string aCreatedByValue;
    public string ACreatedBy
    {
      get { return aCreatedByValue; }
      set
      {
        if(aCreatedByValue != value)
        {
            aCreatedByValue = value;
            OnPropertyChanged("ACreatedBy");
        }
      }
    }
    /// <summary>
    /// The last audit column. Like ACreatedBy, it is copied to and from Entity but never filled in
    /// automatically by this class.
    /// </summary>
    private string aModifiedByValue;
    public string AModifiedBy
    {
      get { return aModifiedByValue; }
      set
      {
        if(aModifiedByValue != value)
        {
            aModifiedByValue = value;
            OnPropertyChanged("AModifiedBy");
        }
      }
    }
    #endregion
    }
}

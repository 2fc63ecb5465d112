/*
 * Keeps an editable copy of a Methodic record's fields that raises change notifications, and
 * writes edits back to that record. Both constructors bind a Methodic, either the one given or a
 * new one, and Init copies every column value into the local properties. Callers then read and set
 * those properties, and each setter raises PropertyChanged only when its value actually changes.
 * Update writes all properties back, saves the entity, re-reads it and then applies the additions
 * and removals made in the child collections; UpdateLite only writes the values back. Child
 * collections and referenced records are fetched from the entity on first read and kept in fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using SubSonic.Schema;

namespace DataAccess.Entities
{
    public class MethodicWS : INotifyPropertyChanged
    {
        #region Notification
        /// <summary>
        /// Raised with the property's name whenever a setter stores a different value, including
        /// the setter calls that Init makes after Update has saved the entity.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Virtual, so a subclass can intercept notifications. The null check skips raising while
        /// the event has no handlers, which is the case during the constructors' call to Init
        /// because nothing can have subscribed yet.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion

        /// <summary>
        /// The setter is private, so the binding made in a constructor lasts for the object's
        /// lifetime, and every load, copy and save goes through this one Methodic.
        /// </summary>
        public Methodic Entity { get; private set; }

        /// <summary>
        /// The entity must not be null, because Init reads from it immediately and would fail on
        /// its first property access.
        /// </summary>
        public MethodicWS(Methodic entity)
        {
            Entity = entity;
            Init();
        }

        /// <summary>
        /// Copies each column through the matching property setter, so only values that differ from
        /// what the wrapper already holds raise PropertyChanged. Both constructors call it, and
        /// Update calls it again after Save so the wrapper reflects whatever Save left in Entity.
        /// </summary>
        private void Init()
        {
            Id = Entity.Id;
            Name = Entity.Name;
            ShortName = Entity.ShortName;
            Description = Entity.Description;
            Code = Entity.Code;
            IdGroup = Entity.IdGroup;
            IdCompatibility = Entity.IdCompatibility;
            IdDeviceModel = Entity.IdDeviceModel;
            IdLastUsedSerie = Entity.IdLastUsedSerie;
            IdFilterFunction = Entity.IdFilterFunction;
            IdResultCalculationFunction = Entity.IdResultCalculationFunction;
            PublicationDate = Entity.PublicationDate;
            Status = Entity.Status;
            Version = Entity.Version;
            IsAllowReuseCalibration = Entity.IsAllowReuseCalibration;
            CreatedOn = Entity.CreatedOn;
            ModifiedOn = Entity.ModifiedOn;
            CreatedBy = Entity.CreatedBy;
            ModifiedBy = Entity.ModifiedBy;
            PrintTemplateFilePath = Entity.PrintTemplateFilePath;
            OldStatus = Entity.OldStatus;
        }

        /// <summary>
        /// This is the full save path: copy back, save, refresh, then sync the children. Save must
        /// come before UpdateFK so the parent is stored before any added child is pointed at it and
        /// saved.
        /// </summary>
        public void Update()
        {
            // Every property is written back, Id included, so the values held by the wrapper, not
            // the ones previously on Entity, are what Save stores.
            Entity.Id = Id;
            Entity.Name = Name;
            Entity.ShortName = ShortName;
            Entity.Description = Description;
            Entity.Code = Code;
            Entity.IdGroup = IdGroup;
            Entity.IdCompatibility = IdCompatibility;
            Entity.IdDeviceModel = IdDeviceModel;
            Entity.IdLastUsedSerie = IdLastUsedSerie;
            Entity.IdFilterFunction = IdFilterFunction;
            Entity.IdResultCalculationFunction = IdResultCalculationFunction;
            Entity.PublicationDate = PublicationDate;
            Entity.Status = Status;
            Entity.Version = Version;
            Entity.IsAllowReuseCalibration = IsAllowReuseCalibration;
            Entity.CreatedOn = CreatedOn;
            Entity.ModifiedOn = ModifiedOn;
            Entity.CreatedBy = CreatedBy;
            Entity.ModifiedBy = ModifiedBy;
            Entity.PrintTemplateFilePath = PrintTemplateFilePath;
            Entity.OldStatus = OldStatus;
            // If Save throws, Init and UpdateFK do not run, so the wrapper keeps the edited values
            // and no child-collection changes are applied.
            Entity.Save();
            // Re-reads all columns; the setters raise PropertyChanged only for the values that
            // Save changed on Entity.
            Init();
            // Runs last, so each added child is linked to an Entity that has already been saved.
            UpdateFK();
        }

        /// <summary>
        /// Performs the same copy-back as Update but neither saves Entity nor processes the child
        /// collections. The edits stay only in the in-memory entity until Update or some other save
        /// is called.
        /// </summary>
        public void UpdateLite()
        {
            Entity.Id = Id;
            Entity.Name = Name;
            Entity.ShortName = ShortName;
            Entity.Description = Description;
            Entity.Code = Code;
            Entity.IdGroup = IdGroup;
            Entity.IdCompatibility = IdCompatibility;
            Entity.IdDeviceModel = IdDeviceModel;
            Entity.IdLastUsedSerie = IdLastUsedSerie;
            Entity.IdFilterFunction = IdFilterFunction;
            Entity.IdResultCalculationFunction = IdResultCalculationFunction;
            Entity.PublicationDate = PublicationDate;
            Entity.Status = Status;
            Entity.Version = Version;
            Entity.IsAllowReuseCalibration = IsAllowReuseCalibration;
            Entity.CreatedOn = CreatedOn;
            Entity.ModifiedOn = ModifiedOn;
            Entity.CreatedBy = CreatedBy;
            Entity.ModifiedBy = ModifiedBy;
            Entity.PrintTemplateFilePath = PrintTemplateFilePath;
            Entity.OldStatus = OldStatus;
        }

        /// <summary>
        /// Starts from a new Methodic. Init copies that entity's initial values, so the wrapper's
        /// properties match a fresh entity until they are set.
        /// </summary>
        public MethodicWS()
        {
            Entity = new Methodic();
            Init();
        }

        /// <summary>
        /// Passes the entity's column list through unchanged; it describes Entity's columns, not
        /// the wrapper's properties.
        /// </summary>
        public IList<IColumn> Columns { get { return Entity.Columns; } }

        /// <summary>
        /// Uses the entity's own text. The base fallback applies only when Entity is null.
        /// </summary>
        public override string ToString()
        {
            if (Entity != null)
            {
                return Entity.ToString();
            }
            return base.ToString();
        }

        #region Collections
        #region ArchivedDeviceTaskMethodics
        /// <summary>
        /// Stays null until ArchivedDeviceTaskMethodics is first read. UpdateFK skips any
        /// collection whose field is still null, so the children of a collection that was never
        /// opened are not touched on save.
        /// </summary>
        private ChangesCollection<ArchivedDeviceTaskMethodic> ArchivedDeviceTaskMethodicsList;
        /// <summary>
        /// Each collection property follows this pattern. On first read it wraps the entity's
        /// matching collection in a ChangesCollection, then returns that same wrapper on every
        /// later read. UpdateFK reads the RemovedList and AddedList of that same wrapper.
        /// </summary>
        public ICollection<ArchivedDeviceTaskMethodic> ArchivedDeviceTaskMethodics
        {
            get
            {
                // The wrapper is built once, from Entity's collection as it is at that moment;
                // later reads return the kept wrapper and do not go back to Entity.
                if (ArchivedDeviceTaskMethodicsList == null)
                {
                    ArchivedDeviceTaskMethodicsList = new ChangesCollection<ArchivedDeviceTaskMethodic>(Entity.ArchivedDeviceTaskMethodics);
                }
                return ArchivedDeviceTaskMethodicsList;
            }
        }
        #endregion
        #region ArchivedSampleOrders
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
        #endregion
        #region ChannelSettings
        private ChangesCollection<ChannelSetting> ChannelSettingsList;
        public ICollection<ChannelSetting> ChannelSettings
        {
            get
            {
                if (ChannelSettingsList == null)
                {
                    ChannelSettingsList = new ChangesCollection<ChannelSetting>(Entity.ChannelSettings);
                }
                return ChannelSettingsList;
            }
        }
        #endregion
        #region ConfigurableParameters
        private ChangesCollection<ConfigurableParameter> ConfigurableParametersList;
        public ICollection<ConfigurableParameter> ConfigurableParameters
        {
            get
            {
                if (ConfigurableParametersList == null)
                {
                    ConfigurableParametersList = new ChangesCollection<ConfigurableParameter>(Entity.ConfigurableParameters);
                }
                return ConfigurableParametersList;
            }
        }
        #endregion
        #region DeviceTaskMethodics
        /// <summary>
        /// Uses the same lazy pattern. Items added here are linked through their Methodic property
        /// only when Update runs UpdateFK.
        /// </summary>
        private ChangesCollection<DeviceTaskMethodic> DeviceTaskMethodicsList;
        public ICollection<DeviceTaskMethodic> DeviceTaskMethodics
        {
            get
            {
                if (DeviceTaskMethodicsList == null)
                {
                    DeviceTaskMethodicsList = new ChangesCollection<DeviceTaskMethodic>(Entity.DeviceTaskMethodics);
                }
                return DeviceTaskMethodicsList;
            }
        }
        #endregion
        #region FilterFunctionParameterValues
        private ChangesCollection<FilterFunctionParameterValue> FilterFunctionParameterValuesList;
        public ICollection<FilterFunctionParameterValue> FilterFunctionParameterValues
        {
            get
            {
                if (FilterFunctionParameterValuesList == null)
                {
                    FilterFunctionParameterValuesList = new ChangesCollection<FilterFunctionParameterValue>(Entity.FilterFunctionParameterValues);
                }
                return FilterFunctionParameterValuesList;
            }
        }
        #endregion
        #region Graphs
        private ChangesCollection<Graph> GraphsList;
        public ICollection<Graph> Graphs
        {
            get
            {
                if (GraphsList == null)
                {
                    GraphsList = new ChangesCollection<Graph>(Entity.Graphs);
                }
                return GraphsList;
            }
        }
        #endregion
        #region MethodicBiomaterials
        private ChangesCollection<MethodicBiomaterial> MethodicBiomaterialsList;
        public ICollection<MethodicBiomaterial> MethodicBiomaterials
        {
            get
            {
                if (MethodicBiomaterialsList == null)
                {
                    MethodicBiomaterialsList = new ChangesCollection<MethodicBiomaterial>(Entity.MethodicBiomaterials);
                }
                return MethodicBiomaterialsList;
            }
        }
        #endregion
        #region ReactionMixes
        private ChangesCollection<ReactionMix> ReactionMixesList;
        public ICollection<ReactionMix> ReactionMixes
        {
            get
            {
                if (ReactionMixesList == null)
                {
                    ReactionMixesList = new ChangesCollection<ReactionMix>(Entity.ReactionMixes);
                }
                return ReactionMixesList;
            }
        }
        #endregion
        #region Reagents
        private ChangesCollection<Reagent> ReagentsList;
        public ICollection<Reagent> Reagents
        {
            get
            {
                if (ReagentsList == null)
                {
                    ReagentsList = new ChangesCollection<Reagent>(Entity.Reagents);
                }
                return ReagentsList;
            }
        }
        #endregion
        #region ReagentSeries
        /// <summary>
        /// This collection is separate from the LastUsedSerie reference below, which points at one
        /// ReagentSerie by IdLastUsedSerie. Changing either one leaves the other unchanged in this
        /// class.
        /// </summary>
        private ChangesCollection<ReagentSerie> ReagentSeriesList;
        public ICollection<ReagentSerie> ReagentSeries
        {
            get
            {
                if (ReagentSeriesList == null)
                {
                    ReagentSeriesList = new ChangesCollection<ReagentSerie>(Entity.ReagentSeries);
                }
                return ReagentSeriesList;
            }
        }
        #endregion
        #region ResultInterpretationMatrices
        private ChangesCollection<ResultInterpretationMatrix> ResultInterpretationMatricesList;
        public ICollection<ResultInterpretationMatrix> ResultInterpretationMatrices
        {
            get
            {
                if (ResultInterpretationMatricesList == null)
                {
                    ResultInterpretationMatricesList = new ChangesCollection<ResultInterpretationMatrix>(Entity.ResultInterpretationMatrices);
                }
                return ResultInterpretationMatricesList;
            }
        }
        #endregion
        #region SampleOrders
        private ChangesCollection<SampleOrder> SampleOrdersList;
        public ICollection<SampleOrder> SampleOrders
        {
            get
            {
                if (SampleOrdersList == null)
                {
                    SampleOrdersList = new ChangesCollection<SampleOrder>(Entity.SampleOrders);
                }
                return SampleOrdersList;
            }
        }
        #endregion
        #region Tests
        /// <summary>
        /// Tests is the last of the fourteen collections. Each collection has a matching block in
        /// UpdateFK, in the same order as here.
        /// </summary>
        private ChangesCollection<Test> TestsList;
        public ICollection<Test> Tests
        {
            get
            {
                if (TestsList == null)
                {
                    TestsList = new ChangesCollection<Test>(Entity.Tests);
                }
                return TestsList;
            }
        }
        #endregion
        #endregion

        #region Foreign Keys
        #region Compatibility
        /// <summary>
        /// Holds the referenced object once it is read or set. Null means it has not been loaded
        /// yet or has been cleared through the setter.
        /// </summary>
        private MethodicCompatibility compatibilityValue;
        public MethodicCompatibility Compatibility
        {
            // Unlike the other references, this getter loads from Entity whenever nothing is kept
            // and does not check IdCompatibility for -1. After the setter clears it, a later read
            // therefore asks Entity again.
            get
            {
                if (compatibilityValue == null)
                {
                    compatibilityValue = Entity.Compatibility;
                }
                return compatibilityValue;
            }
            // Keeps IdCompatibility in step with the assigned object. Null stores -1, the value
            // this class uses when there is no reference; otherwise the object's Id is stored.
            // Entity itself changes only when Update or UpdateLite copies IdCompatibility back.
            set
            {
                if (value == null)
                {
                    IdCompatibility = -1;
                    compatibilityValue = null;
                }
                else
                {
                    IdCompatibility = value.Id;
                    compatibilityValue = value;
                }
            }
        }
        #endregion
        #region DeviceModel
        private DeviceModel deviceModelValue;
        public DeviceModel DeviceModel
        {
            get
            {
                // Loads from Entity only when nothing is kept and IdDeviceModel is not -1. For
                // example, after DeviceModel = null sets IdDeviceModel to -1, reads return null
                // without asking Entity.
                if (deviceModelValue == null && IdDeviceModel != -1)
                {
                    deviceModelValue = Entity.DeviceModel;
                }
                return deviceModelValue;
            }
            set
            {
                if (value == null)
                {
                    IdDeviceModel = -1;
                    deviceModelValue = null;
                }
                else
                {
                    // Assigning an object raises PropertyChanged for IdDeviceModel when the Id
                    // differs, but no reference setter raises a notification under the reference
                    // property's own name.
                    IdDeviceModel = value.Id;
                    deviceModelValue = value;
                }
            }
        }
        #endregion
        #region FilterFunction
        private FilterFunction filterFunctionValue;
        public FilterFunction FilterFunction
        {
            get
            {
                // The id is nullable, so here null rather than -1 means there is no reference, and
                // the getter does not touch Entity while IdFilterFunction is null.
                if (filterFunctionValue == null && IdFilterFunction != null)
                {
                    filterFunctionValue = Entity.FilterFunction;
                }
                return filterFunctionValue;
            }
            set
            {
                // Clearing sets IdFilterFunction to null; assigning an object copies that object's
                // Id.
                if (value == null)
                {
                    IdFilterFunction = null;
                    filterFunctionValue = null;
                }
                else
                {
                    IdFilterFunction = value.Id;
                    filterFunctionValue = value;
                }
            }
        }
        #endregion
        #region Group
        private MethodicGroup groupValue;
        public MethodicGroup Group
        {
            get
            {
                // Uses the same -1 rule as DeviceModel. Once a group is kept, later reads return
                // it even if IdGroup is changed directly afterwards, because only this setter
                // replaces the kept value.
                if (groupValue == null && IdGroup != -1)
                {
                    groupValue = Entity.Group;
                }
                return groupValue;
            }
            set
            {
                if (value == null)
                {
                    IdGroup = -1;
                    groupValue = null;
                }
                else
                {
                    IdGroup = value.Id;
                    groupValue = value;
                }
            }
        }
        #endregion
        #region LastUsedSerie
        private ReagentSerie lastUsedSerieValue;
        public ReagentSerie LastUsedSerie
        {
            get
            {
                // Loads through Entity only while IdLastUsedSerie has a value.
                if (lastUsedSerieValue == null && IdLastUsedSerie != null)
                {
                    lastUsedSerieValue = Entity.LastUsedSerie;
                }
                return lastUsedSerieValue;
            }
            set
            {
                if (value == null)
                {
                    IdLastUsedSerie = null;
                    lastUsedSerieValue = null;
                }
                else
                {
                    // Storing value.Id lets Update write the reference back to Entity as a plain
                    // id.
                    IdLastUsedSerie = value.Id;
                    lastUsedSerieValue = value;
                }
            }
        }
        #endregion
        #region ResultCalculationFunction
        private ResultCalculationFunction resultCalculationFunctionValue;
        public ResultCalculationFunction ResultCalculationFunction
        {
            get
            {
                // Follows the same nullable-id rule as FilterFunction: a null
                // IdResultCalculationFunction means there is nothing to load.
                if (resultCalculationFunctionValue == null && IdResultCalculationFunction != null)
                {
                    resultCalculationFunctionValue = Entity.ResultCalculationFunction;
                }
                return resultCalculationFunctionValue;
            }
            set
            {
                if (value == null)
                {
                    IdResultCalculationFunction = null;
                    resultCalculationFunctionValue = null;
                }
                else
                {
                    IdResultCalculationFunction = value.Id;
                    resultCalculationFunctionValue = value;
                }
            }
        }
        #endregion
        #endregion

        /// <summary>
        /// Applies the edits made through the child collections after the entity has been saved.
        /// For each collection that was opened, it first deletes every item in RemovedList, then
        /// points each item in AddedList at Entity and saves it. If a Delete or Save throws, the
        /// loop stops there: Entity is already saved, and later items and collections are left
        /// unapplied.
        /// </summary>
        private void UpdateFK()
        {
            if (ArchivedDeviceTaskMethodicsList != null)
            {
                // Deletes run before saves within each collection.
                foreach (ArchivedDeviceTaskMethodic removed in ArchivedDeviceTaskMethodicsList.RemovedList)
                    removed.Delete();
                foreach (ArchivedDeviceTaskMethodic added in ArchivedDeviceTaskMethodicsList.AddedList)
                {
                    // The child is given Entity, not this wrapper, and linked to the saved record
                    // before its own Save.
                    added.Methodic = Entity;
                    added.Save();
                }
            }
            if (ArchivedSampleOrdersList != null)
            {
                foreach (ArchivedSampleOrder removed in ArchivedSampleOrdersList.RemovedList)
                    removed.Delete();
                foreach (ArchivedSampleOrder added in ArchivedSampleOrdersList.AddedList)
                {
                    added.Methodic = Entity;
                    added.Save();
                }
            }
            if (ChannelSettingsList != null)
            {
                foreach (ChannelSetting removed in ChannelSettingsList.RemovedList)
                    removed.Delete();
                foreach (ChannelSetting added in ChannelSettingsList.AddedList)
                {
                    added.Methodic = Entity;
                    added.Save();
                }
            }
            if (ConfigurableParametersList != null)
            {
                foreach (ConfigurableParameter removed in ConfigurableParametersList.RemovedList)
                    removed.Delete();
                foreach (ConfigurableParameter added in ConfigurableParametersList.AddedList)
                {
                    added.Methodic = Entity;
                    added.Save();
                }
            }
            if (DeviceTaskMethodicsList != null)
            {
                foreach (DeviceTaskMethodic removed in DeviceTaskMethodicsList.RemovedList)
                    removed.Delete();
                foreach (DeviceTaskMethodic added in DeviceTaskMethodicsList.AddedList)
                {
                    added.Methodic = Entity;
                    added.Save();
                }
            }
            if (FilterFunctionParameterValuesList != null)
            {
                foreach (FilterFunctionParameterValue removed in FilterFunctionParameterValuesList.RemovedList)
                    removed.Delete();
                foreach (FilterFunctionParameterValue added in FilterFunctionParameterValuesList.AddedList)
                {
                    added.Methodic = Entity;
                    added.Save();
                }
            }
            if (GraphsList != null)
            {
                foreach (Graph removed in GraphsList.RemovedList)
                    removed.Delete();
                foreach (Graph added in GraphsList.AddedList)
                {
                    added.Methodic = Entity;
                    added.Save();
                }
            }
            if (MethodicBiomaterialsList != null)
            {
                foreach (MethodicBiomaterial removed in MethodicBiomaterialsList.RemovedList)
                    removed.Delete();
                foreach (MethodicBiomaterial added in MethodicBiomaterialsList.AddedList)
                {
                    added.Methodic = Entity;
                    added.Save();
                }
            }
            if (ReactionMixesList != null)
            {
                foreach (ReactionMix removed in ReactionMixesList.RemovedList)
                    removed.Delete();
                foreach (ReactionMix added in ReactionMixesList.AddedList)
                {
                    added.Methodic = Entity;
                    added.Save();
                }
            }
            if (ReagentsList != null)
            {
                foreach (Reagent removed in ReagentsList.RemovedList)
                    removed.Delete();
                foreach (Reagent added in ReagentsList.AddedList)
                {
                    added.Methodic = Entity;
                    added.Save();
                }
            }
            if (ReagentSeriesList != null)
            {
                foreach (ReagentSerie removed in ReagentSeriesList.RemovedList)
                    removed.Delete();
                foreach (ReagentSerie added in ReagentSeriesList.AddedList)
                {
                    added.Methodic = Entity;
                    added.Save();
                }
            }
            if (ResultInterpretationMatricesList != null)
            {
                foreach (ResultInterpretationMatrix removed in ResultInterpretationMatricesList.RemovedList)
                    removed.Delete();
                foreach (ResultInterpretationMatrix added in ResultInterpretationMatricesList.AddedList)
                {
                    added.Methodic = Entity;
                    added.Save();
                }
            }
            if (SampleOrdersList != null)
            {
                foreach (SampleOrder removed in SampleOrdersList.RemovedList)
                    removed.Delete();
                foreach (SampleOrder added in SampleOrdersList.AddedList)
                {
                    added.Methodic = Entity;
                    added.Save();
                }
            }
            // The order of the blocks sets the order in which children are deleted and saved
            // across collections; Tests comes last.
            if (TestsList != null)
            {
                foreach (Test removed in TestsList.RemovedList)
                    removed.Delete();
                foreach (Test added in TestsList.AddedList)
                {
                    added.Methodic = Entity;
                    added.Save();
                }
            }
        }

        #region Public Properties
        /// <summary>
        /// Every property below follows one pattern: a backing field and a setter that stores the
        /// value and raises PropertyChanged only when the new value differs. Because of this, Init
        /// re-reading unchanged values raises nothing.
        /// </summary>
        private long idValue;
        public long Id
        {
            get { return idValue; }
            set
            {
                if (idValue != value)
                {
                    idValue = value;
                    // The literal must match the property's name, because handlers identify the
                    // changed property by this string.
                    OnPropertyChanged("Id");
                }
            }
        }
        private string nameValue;
        public string Name
        {
            get { return nameValue; }
            set
            {
                // String != compares by content, so assigning an equal string held in another
                // instance raises nothing. Null against any non-null string counts as a change.
                if (nameValue != value)
                {
                    nameValue = value;
                    OnPropertyChanged("Name");
                }
            }
        }
        private string shortNameValue;
        public string ShortName
        {
            get { return shortNameValue; }
            set
            {
                if (shortNameValue != value)
                {
                    shortNameValue = value;
                    OnPropertyChanged("ShortName");
                }
            }
        }
        private string descriptionValue;
        public string Description
        {
            get { return descriptionValue; }
            set
            {
                if (descriptionValue != value)
                {
                    descriptionValue = value;
                    OnPropertyChanged("Description");
                }
            }
        }
        private string codeValue;
        public string Code
        {
            get { return codeValue; }
            set
            {
                if (codeValue != value)
                {
                    codeValue = value;
                    OnPropertyChanged("Code");
                }
            }
        }
        /// <summary>
        /// A plain long, so the Group property uses -1 here to mean there is no group. Init copies
        /// whatever Entity holds.
        /// </summary>
        private long idGroupValue;
        public long IdGroup
        {
            get { return idGroupValue; }
            set
            {
                if (idGroupValue != value)
                {
                    idGroupValue = value;
                    OnPropertyChanged("IdGroup");
                }
            }
        }
        private long idCompatibilityValue;
        public long IdCompatibility
        {
            get { return idCompatibilityValue; }
            set
            {
                if (idCompatibilityValue != value)
                {
                    idCompatibilityValue = value;
                    OnPropertyChanged("IdCompatibility");
                }
            }
        }
        private long idDeviceModelValue;
        public long IdDeviceModel
        {
            get { return idDeviceModelValue; }
            set
            {
                if (idDeviceModelValue != value)
                {
                    idDeviceModelValue = value;
                    OnPropertyChanged("IdDeviceModel");
                }
            }
        }
        private long? idLastUsedSerieValue;
        public long? IdLastUsedSerie
        {
            get { return idLastUsedSerieValue; }
            set
            {
                // For long? the comparison is lifted: null against 5 counts as different, and null
                // against null counts as equal.
                if (idLastUsedSerieValue != value)
                {
                    idLastUsedSerieValue = value;
                    OnPropertyChanged("IdLastUsedSerie");
                }
            }
        }
        private long? idFilterFunctionValue;
        public long? IdFilterFunction
        {
            get { return idFilterFunctionValue; }
            set
            {
                if (idFilterFunctionValue != value)
                {
                    idFilterFunctionValue = value;
                    OnPropertyChanged("IdFilterFunction");
                }
            }
        }
        private long? idResultCalculationFunctionValue;
        public long? IdResultCalculationFunction
        {
            get { return idResultCalculationFunctionValue; }
            set
            {
                if (idResultCalculationFunctionValue != value)
                {
                    idResultCalculationFunctionValue = value;
                    OnPropertyChanged("IdResultCalculationFunction");
                }
            }
        }
        private DateTime? publicationDateValue;
        public DateTime? PublicationDate
        {
            get { return publicationDateValue; }
            set
            {
                if (publicationDateValue != value)
                {
                    publicationDateValue = value;
                    OnPropertyChanged("PublicationDate");
                }
            }
        }
        /// <summary>
        /// Status and OldStatus are copied to and from Entity independently; nothing in this class
        /// moves one into the other.
        /// </summary>
        private int statusValue;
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
        /// <summary>
        /// Copied like any other column; this class never increments or checks Version itself.
        /// </summary>
        private long versionValue;
        public long Version
        {
            get { return versionValue; }
            set
            {
                if (versionValue != value)
                {
                    versionValue = value;
                    OnPropertyChanged("Version");
                }
            }
        }
        private int isAllowReuseCalibrationValue;
        public int IsAllowReuseCalibration
        {
            get { return isAllowReuseCalibrationValue; }
            set
            {
                if (isAllowReuseCalibrationValue != value)
                {
                    isAllowReuseCalibrationValue = value;
                    OnPropertyChanged("IsAllowReuseCalibration");
                }
            }
        }
        /// <summary>
        /// Every Update writes this value back, so whatever the wrapper holds here is what Save
        /// receives; this class never fills in the date itself.
        /// </summary>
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
        private string printTemplateFilePathValue;
        public string PrintTemplateFilePath
        {
            get { return printTemplateFilePathValue; }
            set
            {
                if (printTemplateFilePathValue != value)
                {
                    printTemplateFilePathValue = value;
                    OnPropertyChanged("PrintTemplateFilePath");
                }
            }
        }
        private int oldStatusValue;
        public int OldStatus
        {
            get { return oldStatusValue; }
            set
            {
                if (oldStatusValue != value)
                {
                    oldStatusValue = value;
                    OnPropertyChanged("OldStatus");
                }
            }
        }        
        #endregion
    }
}

/*
 * Wraps an ArchivedDeviceTask entity in an object that raises PropertyChanged and holds its own
 * copy of each column value. Init copies the entity's values into the wrapper's properties. Update
 * copies them back, calls Entity.Save, re-reads them with Init and then writes child-collection
 * changes through UpdateFK, while UpdateLite only copies them back. The navigation properties
 * cache the related object and keep the matching id in step, with -1 or null meaning no link. The
 * child collections are wrapped lazily, and only those already read are touched by UpdateFK.
 */
namespace DataAccess.Entities
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.ComponentModel;
	using SubSonic;
	using SubSonic.Schema;
	using SubSonic.SqlGeneration.Schema;

	/// <summary>
	/// Edits land on the wrapper's properties, not on the entity, until Update or UpdateLite copies
	/// them across.
	/// </summary>
	public class ArchivedDeviceTaskWS : INotifyPropertyChanged {

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Raises the event only when a handler is attached; each property setter calls it with its
		/// own name.
		/// </summary>
		protected virtual void OnPropertyChanged( string propertyName) {
			if (PropertyChanged != null) {
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// Stays null until ArchivedDeviceTaskMethodics is first read, and UpdateFK skips it while
		/// null.
		/// </summary>
		private ChangesCollection<ArchivedDeviceTaskMethodic> ArchivedDeviceTaskMethodicsList;

		private ArchivedDeviceTask _entity;
		
		public ArchivedDeviceTask Entity { get { return _entity;} private set {_entity = value;}}
		
        /// <summary>
        /// entity must not be null, because Init reads its members at once; no handler can be
        /// attached yet, so the setters Init calls raise no events here.
        /// </summary>
        public ArchivedDeviceTaskWS(ArchivedDeviceTask entity) {
			Entity = entity;
			Init();
		}
		
		/// <summary>
		/// Goes through the property setters, so on a later call only values that differ from the
		/// wrapper's raise PropertyChanged; cached navigation objects and collection wrappers are
		/// left as they are.
		/// </summary>
		private void Init() {
			Id = Entity.Id;
			IdDevice = Entity.IdDevice;
			Comment = Entity.Comment;
			RotorIndex = Entity.RotorIndex;
			Status = Entity.Status;
			IdCompatibility = Entity.IdCompatibility;
			LaunchDate = Entity.LaunchDate;
			IsArchived = Entity.IsArchived;
			IdDeviceModel = Entity.IdDeviceModel;
			Orientation = Entity.Orientation;
		}
		
		/// <summary>
		/// Entity.Save runs before UpdateFK, so added children get Task set to an entity that has
		/// already been saved; Init in between brings back whatever the entity holds after saving.
		/// </summary>
		public void Update() {
			Entity.Id = Id;
			Entity.IdDevice = IdDevice;
			Entity.Comment = Comment;
			Entity.RotorIndex = RotorIndex;
			Entity.Status = Status;
			Entity.IdCompatibility = IdCompatibility;
			Entity.LaunchDate = LaunchDate;
			Entity.IsArchived = IsArchived;
			Entity.IdDeviceModel = IdDeviceModel;
			Entity.Orientation = Orientation;
			Entity.Save();
			Init();
			
			UpdateFK();
		}
		
		/// <summary>
		/// Copies the values onto Entity with no Save, Init or UpdateFK, so saving and child
		/// collections are left to the caller.
		/// </summary>
		public void UpdateLite() {
			Entity.Id = Id;
			Entity.IdDevice = IdDevice;
			Entity.Comment = Comment;
			Entity.RotorIndex = RotorIndex;
			Entity.Status = Status;
			Entity.IdCompatibility = IdCompatibility;
			Entity.LaunchDate = LaunchDate;
			Entity.IsArchived = IsArchived;
			Entity.IdDeviceModel = IdDeviceModel;
			Entity.Orientation = Orientation;
		}
		
		/// <summary>
		/// Starts from a new ArchivedDeviceTask and takes whatever values it holds, so the
		/// navigation getters load from Entity only if those ids are not -1 or null.
		/// </summary>
		public ArchivedDeviceTaskWS() {
			Entity = new ArchivedDeviceTask();
			Init();
		}
		
		public IList<IColumn> Columns {
			get {
				return Entity.Columns;
			}
		}
		
		public override string ToString() {
			if (Entity != null) { 
				return Entity.ToString();
			} else {
			
				return base.ToString();
			}
		}
		
		#region FK Declarations
		
		/// <summary>
		/// Wraps Entity.ArchivedDeviceTaskMethodics once, on first read, and returns the same
		/// tracked collection after that, so the edits made through it are the ones UpdateFK
		/// applies.
		/// </summary>
		public ICollection<ArchivedDeviceTaskMethodic> ArchivedDeviceTaskMethodics {
			get {
				if (this.ArchivedDeviceTaskMethodicsList == null) {
					this.ArchivedDeviceTaskMethodicsList = new ChangesCollection<ArchivedDeviceTaskMethodic>(Entity.ArchivedDeviceTaskMethodics);
				}
				
				return ArchivedDeviceTaskMethodicsList;
			}
		}
		
		private MethodicCompatibility compatibilityValue;
		
		public MethodicCompatibility Compatibility {
			get {
				// A null cache is refilled from Entity while IdCompatibility is set. After the setter
				// clears it, reads return null.
				if (compatibilityValue == null && IdCompatibility != -1) {
					compatibilityValue = Entity.Compatibility;
				}
				
				return compatibilityValue;
			}
			// Keeps id and cache in step: a compatibility with Id 7 sets IdCompatibility to 7 and
			// caches the object, while null stores -1, the value the getter treats as no link.
			set {
				if(value == null)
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
		
		private Device deviceValue;
		
		/// <summary>
		/// Same caching as Compatibility, but IdDevice is nullable, so null marks no device;
		/// assigning IdDevice directly leaves a cached Device in place.
		/// </summary>
		public Device Device {
			get {
				if (deviceValue == null && IdDevice != null) {
					deviceValue = Entity.Device;
				}
				
				return deviceValue;
			}
			set {
				if(value == null)
				{
					IdDevice = null;
					deviceValue = null;
				}
				else
				{
					IdDevice = value.Id;
					deviceValue = value;
				}
			}
		}
		
		private DeviceModel deviceModelValue;
		
		public DeviceModel DeviceModel {
			get {
				if (deviceModelValue == null && IdDeviceModel != -1) {
					deviceModelValue = Entity.DeviceModel;
				}
				
				return deviceModelValue;
			}
			set {
				if(value == null)
				{
					IdDeviceModel = -1;
					deviceModelValue = null;
				}
				else
				{
					IdDeviceModel = value.Id;
					deviceModelValue = value;
				}
			}
		}
		
		private ChangesCollection<ArchivedRunResult> ArchivedRunResultsList;
		
		public ICollection<ArchivedRunResult> ArchivedRunResults {
			get {
				if (this.ArchivedRunResultsList == null) {
					this.ArchivedRunResultsList = new ChangesCollection<ArchivedRunResult>(Entity.ArchivedRunResults);
				}
				
				return ArchivedRunResultsList;
			}
		}
		
		private ChangesCollection<ArchivedSampleResult> ArchivedSampleResultsList;
		
		public ICollection<ArchivedSampleResult> ArchivedSampleResults {
			get {
				if (this.ArchivedSampleResultsList == null) {
					this.ArchivedSampleResultsList = new ChangesCollection<ArchivedSampleResult>(Entity.ArchivedSampleResults);
				}
				
				return ArchivedSampleResultsList;
			}
		}
		
		#endregion
		#region Update FK
		
		/// <summary>
		/// For each collection that has been read, deletes the removed items first, then points
		/// each added item at this entity through Task and saves it.
		/// </summary>
		private void UpdateFK() {
			
			if (this.ArchivedDeviceTaskMethodicsList != null) {
				foreach (var item in ArchivedDeviceTaskMethodicsList.RemovedList) {
					item.Delete();
				}
				
				foreach (var item in ArchivedDeviceTaskMethodicsList.AddedList) {
					item.Task = Entity;
					item.Save();
				}
			}
			
			if (this.ArchivedRunResultsList != null) {
				foreach (var item in ArchivedRunResultsList.RemovedList) {
					item.Delete();
				}
				
				foreach (var item in ArchivedRunResultsList.AddedList) {
					item.Task = Entity;
					item.Save();
				}
			}
			
			if (this.ArchivedSampleResultsList != null) {
				foreach (var item in ArchivedSampleResultsList.RemovedList) {
					item.Delete();
				}
				
				foreach (var item in ArchivedSampleResultsList.AddedList) {
					item.Task = Entity;
					item.Save();
				}
			}
		}
		
		#endregion
		#region Public Properties
		
		private long idValue;

		public long Id
		{
			get
			{
				return idValue;
			}
			set
			{
				// Setters compare before assigning, so writing an equal value raises no
				// PropertyChanged; every property below follows this pattern.
				if (idValue != value)
				{
					idValue = value;
					OnPropertyChanged("Id");
				}
			}
		}
		
		private long? idDeviceValue;

		public long? IdDevice
		{
			get
			{
				return idDeviceValue;
			}
			set
			{
				if (idDeviceValue != value)
				{
					idDeviceValue = value;
					OnPropertyChanged("IdDevice");
				}
			}
		}
		
		private string commentValue;

		public string Comment
		{
			get
			{
				return commentValue;
			}
			set
			{
				if (commentValue != value)
				{
					commentValue = value;
					OnPropertyChanged("Comment");
				}
			}
		}
		
		private int rotorIndexValue;

		public int RotorIndex
		{
			get
			{
				return rotorIndexValue;
			}
			set
			{
				if (rotorIndexValue != value)
				{
					rotorIndexValue = value;
					OnPropertyChanged("RotorIndex");
				}
			}
		}
		
		private int statusValue;

		public int Status
		{
			get
			{
				return statusValue;
			}
			set
			{
				if (statusValue != value)
				{
					statusValue = value;
					OnPropertyChanged("Status");
				}
			}
		}
		
		private long idCompatibilityValue;

		public long IdCompatibility
		{
			get
			{
				return idCompatibilityValue;
			}
			set
			{
				if (idCompatibilityValue != value)
				{
					idCompatibilityValue = value;
					OnPropertyChanged("IdCompatibility");
				}
			}
		}
		
		private DateTime? launchDateValue;

		public DateTime? LaunchDate
		{
			get
			{
				return launchDateValue;
			}
			set
			{
				// Uses the lifted comparison, so a change from null to any date, or back to null,
				// counts as a change.
				if (launchDateValue != value)
				{
					launchDateValue = value;
					OnPropertyChanged("LaunchDate");
				}
			}
		}
		
		private short isArchivedValue;

		public short IsArchived
		{
			get
			{
				return isArchivedValue;
			}
			set
			{
				if (isArchivedValue != value)
				{
					isArchivedValue = value;
					OnPropertyChanged("IsArchived");
				}
			}
		}
		
		private long idDeviceModelValue;

		public long IdDeviceModel
		{
			get
			{
				return idDeviceModelValue;
			}
			set
			{
				if (idDeviceModelValue != value)
				{
					idDeviceModelValue = value;
					OnPropertyChanged("IdDeviceModel");
				}
			}
		}
		
		private int orientationValue;

		public int Orientation
		{
			get
			{
				return orientationValue;
			}
			set
			{
				if (orientationValue != value)
				{
					orientationValue = value;
					OnPropertyChanged("Orientation");
				}
			}
		}
		
		#endregion
		
	}
}

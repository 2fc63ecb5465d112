/*
 * Wraps an ArchivedGraphComponentValue entity in an object that raises PropertyChanged and holds
 * two double values and two links. Init copies the entity's values in, Update writes them back,
 * saves and re-reads them, and UpdateLite only writes them back. Both links use -1 as the no-link
 * id and cache the related object once it is loaded. UpdateFK is empty because there are no child
 * collections.
 */
namespace DataAccess.Entities
{
	using System.Collections;
	using System.Collections.Generic;
	using System.ComponentModel;
	using SubSonic;
	using SubSonic.Schema;
	using SubSonic.SqlGeneration.Schema;

	public class ArchivedGraphComponentValueWS : INotifyPropertyChanged {

		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void OnPropertyChanged( string propertyName) {
			if (PropertyChanged != null) {
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}



		private ArchivedGraphComponentValue _entity;
		
		public ArchivedGraphComponentValue Entity { get { return _entity;} private set {_entity = value;}}
		
        /// <summary>
        /// entity must not be null, since Init reads it immediately.
        /// </summary>
        public ArchivedGraphComponentValueWS(ArchivedGraphComponentValue entity) {
			Entity = entity;
			Init();
		}
		
		private void Init() {
			Id = Entity.Id;
			IdDeviceTaskMethodic = Entity.IdDeviceTaskMethodic;
			IdGraphComponent = Entity.IdGraphComponent;
			X = Entity.X;
			Y = Entity.Y;
		}
		
		/// <summary>
		/// Save happens before Init, so the wrapper takes on whatever the entity holds after
		/// saving; UpdateFK is empty, so no related rows are written.
		/// </summary>
		public void Update() {
			Entity.Id = Id;
			Entity.IdDeviceTaskMethodic = IdDeviceTaskMethodic;
			Entity.IdGraphComponent = IdGraphComponent;
			Entity.X = X;
			Entity.Y = Y;
			Entity.Save();
			Init();
			
			UpdateFK();
		}
		
		public void UpdateLite() {
			Entity.Id = Id;
			Entity.IdDeviceTaskMethodic = IdDeviceTaskMethodic;
			Entity.IdGraphComponent = IdGraphComponent;
			Entity.X = X;
			Entity.Y = Y;
		}
		
		public ArchivedGraphComponentValueWS() {
			Entity = new ArchivedGraphComponentValue();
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
		
		private ArchivedDeviceTaskMethodic deviceTaskMethodicValue;
		
		public ArchivedDeviceTaskMethodic DeviceTaskMethodic {
			get {
				// A null cache is read again from Entity while the id is set, so clearing the link
				// and then reading returns null.
				if (deviceTaskMethodicValue == null && IdDeviceTaskMethodic != -1) {
					deviceTaskMethodicValue = Entity.DeviceTaskMethodic;
				}
				
				return deviceTaskMethodicValue;
			}
			// A methodic with Id 12 sets IdDeviceTaskMethodic to 12 and caches that object, while
			// null stores -1 and clears the cache.
			set {
				if(value == null)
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
		
		private GraphComponent graphComponentValue;
		
		/// <summary>
		/// Same pattern as DeviceTaskMethodic; assigning IdGraphComponent directly does not clear a
		/// GraphComponent that is already cached.
		/// </summary>
		public GraphComponent GraphComponent {
			get {
				if (graphComponentValue == null && IdGraphComponent != -1) {
					graphComponentValue = Entity.GraphComponent;
				}
				
				return graphComponentValue;
			}
			set {
				if(value == null)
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
		#region Update FK
		
		/// <summary>
		/// Does nothing; Update still calls it after saving.
		/// </summary>
		private void UpdateFK() {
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
				if (idValue != value)
				{
					idValue = value;
					OnPropertyChanged("Id");
				}
			}
		}
		
		private long idDeviceTaskMethodicValue;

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
		
		private long idGraphComponentValue;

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
		
		private double xValue;

		public double X
		{
			get
			{
				return xValue;
			}
			set
			{
				// double != treats NaN as unequal to itself, so assigning NaN raises
				// PropertyChanged every time, even when X already holds NaN.
				if (xValue != value)
				{
					xValue = value;
					OnPropertyChanged("X");
				}
			}
		}
		
		private double yValue;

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
		
		#endregion
		
	}
}

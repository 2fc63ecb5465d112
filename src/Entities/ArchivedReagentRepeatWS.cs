/*
 * Wraps an ArchivedReagentRepeat entity and mirrors its Id and IdReagent in properties that raise
 * PropertyChanged. Update copies them back, saves the entity, re-reads it, and then UpdateFK
 * applies the changes in three lazily created child collections. Before saving each added item,
 * UpdateFK sets that item's ReagentRepeat to this entity. Reagent caches the related object and
 * uses -1 for no reagent. UpdateLite copies the two values back without saving and without
 * touching the children.
 */
namespace DataAccess.Entities
{
	using System.Collections;
	using System.Collections.Generic;
	using System.ComponentModel;
	using SubSonic;
	using SubSonic.Schema;
	using SubSonic.SqlGeneration.Schema;

	public class ArchivedReagentRepeatWS : INotifyPropertyChanged {

		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void OnPropertyChanged( string propertyName) {
			if (PropertyChanged != null) {
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// Each of these three stays null until its public property is read, and UpdateFK ignores
		/// it while it is null.
		/// </summary>
		private ChangesCollection<ArchivedDeviceTaskMethodicPosition> ArchivedDeviceTaskMethodicPositionsList;

		private ChangesCollection<ArchivedResultFunctionParameterValue> ArchivedResultFunctionParameterValuesList;

		private ChangesCollection<ArchivedRunResult> ArchivedRunResultsList;

		private ArchivedReagentRepeat _entity;
		
		public ArchivedReagentRepeat Entity { get { return _entity;} private set {_entity = value;}}
		
        public ArchivedReagentRepeatWS(ArchivedReagentRepeat entity) {
			Entity = entity;
			Init();
		}
		
		/// <summary>
		/// Only two columns are copied; the cached Reagent and the collection wrappers come through
		/// Init unchanged.
		/// </summary>
		private void Init() {
			Id = Entity.Id;
			IdReagent = Entity.IdReagent;
		}
		
		public void Update() {
			Entity.Id = Id;
			Entity.IdReagent = IdReagent;
			Entity.Save();
			Init();
			
			UpdateFK();
		}
		
		public void UpdateLite() {
			Entity.Id = Id;
			Entity.IdReagent = IdReagent;
		}
		
		public ArchivedReagentRepeatWS() {
			Entity = new ArchivedReagentRepeat();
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
		/// Created from Entity's collection on first read; later reads return the same tracked
		/// wrapper.
		/// </summary>
		public ICollection<ArchivedDeviceTaskMethodicPosition> ArchivedDeviceTaskMethodicPositions {
			get {
				if (this.ArchivedDeviceTaskMethodicPositionsList == null) {
					this.ArchivedDeviceTaskMethodicPositionsList = new ChangesCollection<ArchivedDeviceTaskMethodicPosition>(Entity.ArchivedDeviceTaskMethodicPositions);
				}
				
				return ArchivedDeviceTaskMethodicPositionsList;
			}
		}
		
		private Reagent reagentValue;
		
		public Reagent Reagent {
			get {
				if (reagentValue == null && IdReagent != -1) {
					reagentValue = Entity.Reagent;
				}
				
				return reagentValue;
			}
			// A reagent with Id 3 sets IdReagent to 3 and caches the object, while null stores -1,
			// so the getter stops loading from Entity.
			set {
				if(value == null)
				{
					IdReagent = -1;
					reagentValue = null;
				}
				else
				{
					IdReagent = value.Id;
					reagentValue = value;
				}
			}
		}
		
		public ICollection<ArchivedResultFunctionParameterValue> ArchivedResultFunctionParameterValues {
			get {
				if (this.ArchivedResultFunctionParameterValuesList == null) {
					this.ArchivedResultFunctionParameterValuesList = new ChangesCollection<ArchivedResultFunctionParameterValue>(Entity.ArchivedResultFunctionParameterValues);
				}
				
				return ArchivedResultFunctionParameterValuesList;
			}
		}
		
		public ICollection<ArchivedRunResult> ArchivedRunResults {
			get {
				if (this.ArchivedRunResultsList == null) {
					this.ArchivedRunResultsList = new ChangesCollection<ArchivedRunResult>(Entity.ArchivedRunResults);
				}
				
				return ArchivedRunResultsList;
			}
		}
		
		#endregion
		#region Update FK
		
		/// <summary>
		/// Deletes removed items before saving added ones in each collection. Collections that were
		/// never read are skipped, so only edits made through a read collection reach the database.
		/// </summary>
		private void UpdateFK() {
			
			if (this.ArchivedDeviceTaskMethodicPositionsList != null) {
				foreach (var item in ArchivedDeviceTaskMethodicPositionsList.RemovedList) {
					item.Delete();
				}
				
				foreach (var item in ArchivedDeviceTaskMethodicPositionsList.AddedList) {
					item.ReagentRepeat = Entity;
					item.Save();
				}
			}
			
			if (this.ArchivedResultFunctionParameterValuesList != null) {
				foreach (var item in ArchivedResultFunctionParameterValuesList.RemovedList) {
					item.Delete();
				}
				
				foreach (var item in ArchivedResultFunctionParameterValuesList.AddedList) {
					item.ReagentRepeat = Entity;
					item.Save();
				}
			}
			
			if (this.ArchivedRunResultsList != null) {
				foreach (var item in ArchivedRunResultsList.RemovedList) {
					item.Delete();
				}
				
				foreach (var item in ArchivedRunResultsList.AddedList) {
					item.ReagentRepeat = Entity;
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
				if (idValue != value)
				{
					idValue = value;
					OnPropertyChanged("Id");
				}
			}
		}
		
		private long idReagentValue;

		public long IdReagent
		{
			get
			{
				return idReagentValue;
			}
			set
			{
				if (idReagentValue != value)
				{
					idReagentValue = value;
					OnPropertyChanged("IdReagent");
				}
			}
		}
		
		#endregion
		
	}
}

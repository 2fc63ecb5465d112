/*
 * Wraps an ArchivedResultFunctionParameterValue entity and copies its eight columns into
 * properties that raise PropertyChanged when they change. Init, Update and UpdateLite move values
 * between the wrapper and the entity, and Update also saves and re-reads. Four navigation
 * properties cache related objects. DeviceTaskMethodic has a non-nullable id where -1 means no
 * link, while ReactionMix, ReagentRepeat and Sample use nullable ids where null does. UpdateFK is
 * empty, so saving writes only this entity.
 */
namespace DataAccess.Entities
{
	using System.Collections;
	using System.Collections.Generic;
	using System.ComponentModel;
	using SubSonic;
	using SubSonic.Schema;
	using SubSonic.SqlGeneration.Schema;

	public class ArchivedResultFunctionParameterValueWS : INotifyPropertyChanged {

		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void OnPropertyChanged( string propertyName) {
			if (PropertyChanged != null) {
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}



		private ArchivedResultFunctionParameterValue _entity;
		
		public ArchivedResultFunctionParameterValue Entity { get { return _entity;} private set {_entity = value;}}
		
        /// <summary>
        /// entity must not be null, because Init reads all eight columns from it at once.
        /// </summary>
        public ArchivedResultFunctionParameterValueWS(ArchivedResultFunctionParameterValue entity) {
			Entity = entity;
			Init();
		}
		
		private void Init() {
			Id = Entity.Id;
			IdDeviceTaskMethodic = Entity.IdDeviceTaskMethodic;
			ResultFunctionParameterName = Entity.ResultFunctionParameterName;
			ChannelName = Entity.ChannelName;
			IdReactionMix = Entity.IdReactionMix;
			IdSample = Entity.IdSample;
			Value = Entity.Value;
			IdReagentRepeat = Entity.IdReagentRepeat;
		}
		
		/// <summary>
		/// Save comes before Init, so the wrapper reflects the entity after saving, and only values
		/// that differ raise events.
		/// </summary>
		public void Update() {
			Entity.Id = Id;
			Entity.IdDeviceTaskMethodic = IdDeviceTaskMethodic;
			Entity.ResultFunctionParameterName = ResultFunctionParameterName;
			Entity.ChannelName = ChannelName;
			Entity.IdReactionMix = IdReactionMix;
			Entity.IdSample = IdSample;
			Entity.Value = Value;
			Entity.IdReagentRepeat = IdReagentRepeat;
			Entity.Save();
			Init();
			
			UpdateFK();
		}
		
		/// <summary>
		/// No Save here: the entity just holds the copied values until it is saved elsewhere.
		/// </summary>
		public void UpdateLite() {
			Entity.Id = Id;
			Entity.IdDeviceTaskMethodic = IdDeviceTaskMethodic;
			Entity.ResultFunctionParameterName = ResultFunctionParameterName;
			Entity.ChannelName = ChannelName;
			Entity.IdReactionMix = IdReactionMix;
			Entity.IdSample = IdSample;
			Entity.Value = Value;
			Entity.IdReagentRepeat = IdReagentRepeat;
		}
		
		public ArchivedResultFunctionParameterValueWS() {
			Entity = new ArchivedResultFunctionParameterValue();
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
				// A null cache is read again from Entity while the id is set. Setting null and
				// then reading returns null.
				if (deviceTaskMethodicValue == null && IdDeviceTaskMethodic != -1) {
					deviceTaskMethodicValue = Entity.DeviceTaskMethodic;
				}
				
				return deviceTaskMethodicValue;
			}
			// A methodic with Id 9 sets IdDeviceTaskMethodic to 9 and caches it, while null stores
			// -1 and clears the cache.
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
		
		private ReactionMix reactionMixValue;
		
		/// <summary>
		/// The id is nullable, so null, not -1, marks no reaction mix.
		/// </summary>
		public ReactionMix ReactionMix {
			get {
				if (reactionMixValue == null && IdReactionMix != null) {
					reactionMixValue = Entity.ReactionMix;
				}
				
				return reactionMixValue;
			}
			// A mix with Id 5 sets IdReactionMix to 5, while null sets the id to null and drops
			// the cache.
			set {
				if(value == null)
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
		
		private ArchivedReagentRepeat reagentRepeatValue;
		
		/// <summary>
		/// Loaded from Entity.ReagentRepeat once; assigning IdReagentRepeat directly leaves an
		/// earlier cached object in place.
		/// </summary>
		public ArchivedReagentRepeat ReagentRepeat {
			get {
				if (reagentRepeatValue == null && IdReagentRepeat != null) {
					reagentRepeatValue = Entity.ReagentRepeat;
				}
				
				return reagentRepeatValue;
			}
			set {
				if(value == null)
				{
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
		
		private ArchivedSample sampleValue;
		
		/// <summary>
		/// Same nullable-id caching as ReactionMix, reading Entity.Sample when IdSample has a
		/// value.
		/// </summary>
		public ArchivedSample Sample {
			get {
				if (sampleValue == null && IdSample != null) {
					sampleValue = Entity.Sample;
				}
				
				return sampleValue;
			}
			set {
				if(value == null)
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
		#region Update FK
		
		/// <summary>
		/// Does nothing; there are no child collections to write.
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
		
		private string resultFunctionParameterNameValue;

		public string ResultFunctionParameterName
		{
			get
			{
				return resultFunctionParameterNameValue;
			}
			set
			{
				// String != compares contents, so assigning an equal string held in another
				// instance raises nothing.
				if (resultFunctionParameterNameValue != value)
				{
					resultFunctionParameterNameValue = value;
					OnPropertyChanged("ResultFunctionParameterName");
				}
			}
		}
		
		private string channelNameValue;

		public string ChannelName
		{
			get
			{
				return channelNameValue;
			}
			set
			{
				if (channelNameValue != value)
				{
					channelNameValue = value;
					OnPropertyChanged("ChannelName");
				}
			}
		}
		
		private long? idReactionMixValue;

		public long? IdReactionMix
		{
			get
			{
				return idReactionMixValue;
			}
			set
			{
				if (idReactionMixValue != value)
				{
					idReactionMixValue = value;
					OnPropertyChanged("IdReactionMix");
				}
			}
		}
		
		private long? idSampleValue;

		public long? IdSample
		{
			get
			{
				return idSampleValue;
			}
			set
			{
				if (idSampleValue != value)
				{
					idSampleValue = value;
					OnPropertyChanged("IdSample");
				}
			}
		}
		
		/// <summary>
		/// Kept as text, the same as the other string columns; this wrapper does no parsing.
		/// </summary>
		private string valueValue;

		public string Value
		{
			get
			{
				return valueValue;
			}
			set
			{
				if (valueValue != value)
				{
					valueValue = value;
					OnPropertyChanged("Value");
				}
			}
		}
		
		private long? idReagentRepeatValue;

		public long? IdReagentRepeat
		{
			get
			{
				return idReagentRepeatValue;
			}
			set
			{
				if (idReagentRepeatValue != value)
				{
					idReagentRepeatValue = value;
					OnPropertyChanged("IdReagentRepeat");
				}
			}
		}
		
		#endregion
		
	}
}

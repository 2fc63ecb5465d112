/*
 * Wraps an ArchivedRunResultSet entity and mirrors its result id, result value, error flag and
 * error message in properties that raise PropertyChanged. Update writes those values back, saves
 * and re-reads them, while UpdateLite only writes them back. The Result link caches the related
 * ArchivedRunResult and stores -1 in IdResult when cleared. UpdateFK does nothing, so no related
 * rows are saved.
 */
namespace DataAccess.Entities
{
	using System.Collections;
	using System.Collections.Generic;
	using System.ComponentModel;
	using SubSonic;
	using SubSonic.Schema;
	using SubSonic.SqlGeneration.Schema;

	public class ArchivedRunResultSetWS : INotifyPropertyChanged {

		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void OnPropertyChanged( string propertyName) {
			if (PropertyChanged != null) {
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}



		private ArchivedRunResultSet _entity;
		
		public ArchivedRunResultSet Entity { get { return _entity;} private set {_entity = value;}}
		
        /// <summary>
        /// entity must not be null, since Init reads it straight away.
        /// </summary>
        public ArchivedRunResultSetWS(ArchivedRunResultSet entity) {
			Entity = entity;
			Init();
		}
		
		private void Init() {
			Id = Entity.Id;
			IdResult = Entity.IdResult;
			ResultValue = Entity.ResultValue;
			IsError = Entity.IsError;
			ErrorMessage = Entity.ErrorMessage;
		}
		
		/// <summary>
		/// Init after Save lets the values the entity holds after saving flow back, raising events
		/// where they differ.
		/// </summary>
		public void Update() {
			Entity.Id = Id;
			Entity.IdResult = IdResult;
			Entity.ResultValue = ResultValue;
			Entity.IsError = IsError;
			Entity.ErrorMessage = ErrorMessage;
			Entity.Save();
			Init();
			
			UpdateFK();
		}
		
		public void UpdateLite() {
			Entity.Id = Id;
			Entity.IdResult = IdResult;
			Entity.ResultValue = ResultValue;
			Entity.IsError = IsError;
			Entity.ErrorMessage = ErrorMessage;
		}
		
		public ArchivedRunResultSetWS() {
			Entity = new ArchivedRunResultSet();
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
		
		private ArchivedRunResult resultValue;
		
		public ArchivedRunResult Result {
			get {
				// A null cache is refilled from Entity while IdResult is set, so after clearing
				// Result the getter returns null.
				if (resultValue == null && IdResult != -1) {
					resultValue = Entity.Result;
				}
				
				return resultValue;
			}
			// A result with Id 40 sets IdResult to 40 and caches that object; a later direct
			// change to IdResult does not refresh the cache.
			set {
				if(value == null)
				{
					IdResult = -1;
					resultValue = null;
				}
				else
				{
					IdResult = value.Id;
					resultValue = value;
				}
			}
		}
		
		#endregion
		#region Update FK
		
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
		
		private long idResultValue;

		public long IdResult
		{
			get
			{
				return idResultValue;
			}
			set
			{
				if (idResultValue != value)
				{
					idResultValue = value;
					OnPropertyChanged("IdResult");
				}
			}
		}
		
		private string resultValueValue;

		public string ResultValue
		{
			get
			{
				return resultValueValue;
			}
			set
			{
				if (resultValueValue != value)
				{
					resultValueValue = value;
					OnPropertyChanged("ResultValue");
				}
			}
		}
		
		private int isErrorValue;

		/// <summary>
		/// Kept as int and copied to and from Entity.IsError unchanged; going from 0 to 1 raises
		/// PropertyChanged for IsError.
		/// </summary>
		public int IsError
		{
			get
			{
				return isErrorValue;
			}
			set
			{
				if (isErrorValue != value)
				{
					isErrorValue = value;
					OnPropertyChanged("IsError");
				}
			}
		}
		
		private string errorMessageValue;

		public string ErrorMessage
		{
			get
			{
				return errorMessageValue;
			}
			set
			{
				if (errorMessageValue != value)
				{
					errorMessageValue = value;
					OnPropertyChanged("ErrorMessage");
				}
			}
		}
		
		#endregion
		
	}
}

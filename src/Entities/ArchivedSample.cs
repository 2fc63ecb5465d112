using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Data.Common;
using SubSonic.Schema;
using SubSonic.DataProviders;
using SubSonic.Extensions;
using SubSonic.SqlGeneration.Schema;
using System.ComponentModel;
using SubSonic;
using SubSonic.Repository;
using System.Linq.Expressions;
namespace DataAccess.Entities {
	/// <summary>
	/// This is an ActiveRecord class which wraps the ArchivedSample table.
	/// </summary>
	public class ArchivedSample : IBasicRecord, IActiveRecord, INotifyPropertyChanged { 
		#region INotifyPropertyChanged Members
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Raises the <see cref="E:PropertyChanged"/> event.
		/// </summary>
		/// <param name="propertyName">Name of the property.</param>
		protected virtual void OnPropertyChanged(string propertyName) {
			// Raising the event does nothing when no handler is attached.
			if (this.PropertyChanged != null) {
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		#endregion

		#region State Methods
		/// <summary>
		/// Records start as new, so Save inserts until a load or Add clears this flag.
		/// </summary>
		bool isNew = true;

		/// <summary>
		/// Determine if the object is new or not
		/// </summary>
		/// <returns>true or false</returns>
		public bool IsNew() {
			return isNew;
		}
		/// <summary>
		/// Attribute to allow the Property to be ignored.
		/// </summary>
		[SubSonicIgnore]
		public bool IsNewProperty {
			get { return isNew; }
		}
		/// <summary>
		/// Sets the object's state flag to New
		/// </summary>
		/// <param name="state"></param>
		public void SetIsNew(bool state) {
			isNew = state;
		}

		bool isLoaded = false;
		/// <summary>
		/// Determine if the object is loaded or not
		/// </summary>
		/// <returns>true or false</returns>
		public bool IsLoaded() {
			return isLoaded;
		}
		/// <summary>
		/// Sets the object's state flag to Loaded
		/// </summary>
		/// <param name="state"></param>
		public void SetIsLoaded(bool state) {
			isLoaded = state;
		}

		#endregion

		#region Dirty Columns Methods
		List<IColumn> dirtyColumns;
		/// <summary>
		/// Determine if the object is dirty or not
		/// </summary>
		/// <returns>true or false</returns>
		public bool IsDirty() {
			// dirtyColumns is always created in Init, so this never sees null.
			return (dirtyColumns.Count > 0);
		}
		/// <summary>
		/// Gets the dirty columns.
		/// </summary>
		/// <returns>List of IColumn</returns>
		public List<IColumn> GetDirtyColumns() {
			// This returns the live list, not a copy, so callers that add or remove entries change
			// what Update writes.
			return dirtyColumns;
		}
		/// <summary>
		/// Gets the columns.
		/// </summary>
		/// <returns>List of IColumn</returns>
		public IList<IColumn> Columns {
			get { return tbl.Columns; }
		}
		#endregion

		#region Design Time

		private void Init() {
			// The dirty list and the table must exist before any property setter runs, because
			// every setter reads tbl.Columns and the dirty list.
			dirtyColumns = new List<IColumn>();
			tbl = repo.GetTable();
			SetIsNew(true);
		}

		#endregion

		#region ctors

		/// <summary>
		/// The <see cref="ROTOR_DB_dboDB"/> instance for this record.
		/// </summary>
		protected readonly ROTOR_DB_dboDB db;
		/// <summary>
		/// The ITable instance for this <see cref = "ArchivedSample"/>
		/// </summary>
		private ITable tbl;
		// for ActiveRecord-style usage.
		private IRepository<ArchivedSample> repo;
		/// <summary>
		/// Initializes a new instance of the <see cref="ArchivedSample"/> class.
		/// </summary>
		/// <param name="connectionString">String representation of the connection string for ROTOR_DB_dbo database</param>
		/// <param name="providerName">String representation of the provider name for ROTOR_DB_dbo database</param>
		public ArchivedSample(string connectionString, string providerName) {
			db = new ROTOR_DB_dboDB(connectionString, providerName);
			repo = new SubSonicRepository<ArchivedSample>(db);

			Init();
		}
		/// <summary>
		/// Initializes a new instance of the <see cref="ArchivedSample"/> class.
		/// </summary>
		public ArchivedSample() {
			db = new ROTOR_DB_dboDB();
			repo = new SubSonicRepository<ArchivedSample>(db);
			Init();
		}
		/// <summary>
		/// Initializes a new instance of the <see cref="ArchivedSample"/> class.
		/// </summary>
		public ArchivedSample(Expression<Func<ArchivedSample, bool>> expression) : this() {
			// isLoaded reports whether a row matched the expression. isNew is left as set by Init.
			SetIsLoaded(repo.Load<ArchivedSample>(this, expression));
			if (isLoaded) {
			}
		}
		/// <summary>
		/// Gets the repository instance for this class
		/// </summary>
		/// <param name="connectionString">String representation of the connection string for ROTOR_DB_dbo database</param>
		/// <param name="providerName">String representation of the provider name for ROTOR_DB_dbo database</param>
		internal static IRepository<ArchivedSample> GetRepo(string connectionString, string providerName) {
			ROTOR_DB_dboDB _db;
			// A null or empty connection string falls back to the default database. In that case
			// providerName is ignored.
			if (String.IsNullOrEmpty(connectionString)) {
				_db = new ROTOR_DB_dboDB();
			} else {
				_db = new ROTOR_DB_dboDB(connectionString, providerName);
			}
			IRepository<ArchivedSample> _repo;
			_repo = new SubSonicRepository<ArchivedSample>(_db);
			return _repo;
		}
		/// <summary>
		/// Gets the repository instance for this class
		/// </summary>
		internal static IRepository<ArchivedSample> GetRepo() {
			return GetRepo("", "");
		}
		private static ArchivedSample SingleOrDefault(IRepository<ArchivedSample> repo, Expression<Func<ArchivedSample, bool>> expression) {
			// If several rows match, the first one returned is used and no error is raised.
			ArchivedSample single = repo.Find(expression).FirstOrDefault();
			if (single != null) {
				// The state flags are set here so that a later Save on the returned record updates
				// instead of inserting.
				single.SetIsLoaded(true);
				single.SetIsNew(false);
				return single;
			}
			return null;
		}
		/// <summary>
		/// Returns a single object, using a Linq expression to define the WHERE clause.
		/// Execution is immediate.
		/// </summary>
		/// <param name="expression">Expression passed in by the caller</param>
		/// <returns>ArchivedSample</returns>
		public static ArchivedSample SingleOrDefault(Expression<Func<ArchivedSample, bool>> expression) {
			IRepository<ArchivedSample> repo = GetRepo();
			return SingleOrDefault(repo, expression);
		}
		/// <summary>
		/// Returns a single object, using a Linq expression to define the WHERE clause.
		/// Execution is immediate.
		/// </summary>
		/// <param name="expression">Expression passed in by the caller</param>
		/// <param name="connectionString">String representation of the connection string for ROTOR_DB_dbo database</param>
		/// <param name="providerName">String representation of the provider name for ROTOR_DB_dbo database</param>
		/// <returns>ArchivedSample</returns>
		public static ArchivedSample SingleOrDefault(Expression<Func<ArchivedSample, bool>> expression, string connectionString, string providerName) {
			IRepository<ArchivedSample> repo = GetRepo(connectionString, providerName);
			return SingleOrDefault(repo, expression);
		}
		private static ArchivedSample SingleOrNew(IRepository<ArchivedSample> repo, Expression<Func<ArchivedSample, bool>> expression) {
			ArchivedSample single = repo.Find(expression).FirstOrDefault();
			if (single != null) {
				single.SetIsLoaded(true);
				single.SetIsNew(false);
				return single;
			}
			// When nothing matches, the new instance is built on the default connection, even from
			// the overload that takes a connection string. It stays IsNew, so Save inserts it.
			// The overload that takes a connection string rebinds it to that database.
			single = new ArchivedSample();
			return single;
		}
		/// <summary>
		/// Returns a single object, using a Linq expression to define the WHERE clause.
		/// If a record does not exist in the database with the specified query, it returns a new,
		/// empty instance of ArchivedSample
		/// Execution is immediate.
		/// </summary>
		/// <param name="expression">Expression passed in by the caller</param>
		/// <returns>ArchivedSample</returns>
		public static ArchivedSample SingleOrNew(Expression<Func<ArchivedSample, bool>> expression) {
			IRepository<ArchivedSample> repo = GetRepo();
			return SingleOrNew(repo, expression);
		}
		/// <summary>
		/// Returns a single object, using a Linq expression to define the WHERE clause.
		/// If a record does not exist in the database with the specified query, it returns a new,
		/// empty instance of ArchivedSample
		/// Execution is immediate.
		/// </summary>
		/// <param name="expression">Expression passed in by the caller</param>
		/// <param name="connectionString">String representation of the connection string for ROTOR_DB_dbo database</param>
		/// <param name="providerName">String representation of the provider name for ROTOR_DB_dbo database</param>
		/// <returns>ArchivedSample</returns>
		public static ArchivedSample SingleOrNew(Expression<Func<ArchivedSample, bool>> expression, string connectionString, string providerName) {
			IRepository<ArchivedSample> repo = GetRepo(connectionString, providerName);
			ArchivedSample single = SingleOrNew(repo, expression);
			if (single.IsNew() && !String.IsNullOrEmpty(connectionString))
				single = new ArchivedSample(connectionString, providerName);
			return single;
		}
		/// <summary>
		/// Determines if the underlying table has records or not, using a Linq expression.
		/// </summary>
		/// <param name="expression">Expression passed in by the caller</param>
		/// <param name="connectionString">String representation of the connection string for ROTOR_DB_dbo database</param>
		/// <param name="providerName">String representation of the provider name for ROTOR_DB_dbo database</param>
		/// <returns>True / False</returns>
		public static bool Exists(Expression<Func<ArchivedSample, bool>> expression, string connectionString, string providerName) {
			// Any is applied to the IQueryable, so the predicate goes to the query provider rather
			// than loading every row.
			bool result = ArchivedSample.All(connectionString, providerName).Any<ArchivedSample>(expression);
			return result;
		}
		/// <summary>
		/// Determines if the underlying table has records or not, using a Linq expression.
		/// </summary>
		/// <param name="expression">Expression passed in by the caller</param>
		/// <returns>True / False</returns>
		public static bool Exists(Expression<Func<ArchivedSample, bool>> expression) {
			bool result = ArchivedSample.All().Any<ArchivedSample>(expression);
			return result;
		}
		/// <summary>
		/// Returns a list of ArchivedSample objects using a subsonic projection, with an expression.
		/// Execution is immediate.
		/// </summary>
		/// <param name="expression">Expression passed in by the caller</param>
		/// <returns>IList of ArchivedSample</returns>
		public static IList<ArchivedSample> Find(Expression<Func<ArchivedSample, bool>> expression) {
			IRepository<ArchivedSample> repo = GetRepo();
			return repo.Find(expression).ToList<ArchivedSample>();
		}
		/// <summary>
		/// Returns a list of ArchivedSample objects using a subsonic projection, with an expression.
		/// Execution is immediate.
		/// </summary>
		/// <param name="expression">Expression passed in by the caller</param>
		/// <param name="connectionString">String representation of the connection string for ROTOR_DB_dbo database</param>
		/// <param name="providerName">String representation of the provider name for ROTOR_DB_dbo database</param>
		/// <returns>IList of ArchivedSample</returns>
		public static IList<ArchivedSample> Find(Expression<Func<ArchivedSample, bool>> expression, string connectionString, string providerName) {
			IRepository<ArchivedSample> repo = GetRepo(connectionString, providerName);
			return repo.Find(expression).ToList<ArchivedSample>();
		}
		/// <summary>
		/// Returns an IQueryable of ArchivedSample objects.
		/// This IQueryable can then be built upon using other operators
		/// and enumerated when desired.
		/// </summary>
		/// <param name="connectionString">String representation of the connection string for ROTOR_DB_dbo database</param>
		/// <param name="providerName">String representation of the provider name for ROTOR_DB_dbo database</param>
		/// <returns>IQueryable of ArchivedSample</returns>
		public static IQueryable<ArchivedSample> All(string connectionString, string providerName) {
			IRepository<ArchivedSample> repo = GetRepo(connectionString, providerName);
			return repo.GetAll();
		}
		/// <summary>
		/// Returns an IQueryable of ArchivedSample objects.
		/// This IQueryable can then be built upon using other operators
		/// and enumerated when desired.
		/// </summary>
		/// <returns>IQueryable of ArchivedSample</returns>
		public static IQueryable<ArchivedSample> All() {
			IRepository<ArchivedSample> repo = GetRepo();
			return repo.GetAll();
		}
		/// <summary>
		/// Returns a List of ArchivedSample objects, with a paged index and size sorted by column name.
		/// Accepts two integers: pageIndex, pageSize, and a string: sortBy
		/// </summary>
		public static PagedList<ArchivedSample> GetPaged(string sortBy, int pageIndex, int pageSize, string connectionString, string providerName) {
			IRepository<ArchivedSample> repo = GetRepo(connectionString, providerName);
			return repo.GetPaged(sortBy, pageIndex, pageSize);
		}
		/// <summary>
		/// Returns a List of ArchivedSample objects, with a paged index and size sorted by column name.
		/// This method uses the default connection.
		/// Accepts two integers: pageIndex, pageSize, and a string: sortBy
		/// </summary>
		public static PagedList<ArchivedSample> GetPaged(string sortBy, int pageIndex, int pageSize) {
			IRepository<ArchivedSample> repo = GetRepo();
			return repo.GetPaged(sortBy, pageIndex, pageSize);
		}
		/// <summary>
		/// Returns a List of ArchivedSample objects, with a paged index and size.
		/// Accepts two integers: pageIndex, pageSize
		/// </summary>
		public static PagedList<ArchivedSample> GetPaged(int pageIndex, int pageSize, string connectionString, string providerName) {
			IRepository<ArchivedSample> repo = GetRepo(connectionString, providerName);
			return repo.GetPaged(pageIndex, pageSize);
		}
		/// <summary>
		/// Returns a List of ArchivedSample objects, with a paged index and size.
		/// This method uses the default connection.
		/// Accepts two integers: pageIndex, pageSize
		/// </summary>
		public static PagedList<ArchivedSample> GetPaged(int pageIndex, int pageSize) {
			IRepository<ArchivedSample> repo = GetRepo();
			return repo.GetPaged(pageIndex, pageSize);
		}
		/// <summary>
		/// The default equality operator for ArchivedSample is defined to compare the keys of both instances.
		/// </summary>
		public static bool operator ==(ArchivedSample a, ArchivedSample b) {
			if (ReferenceEquals(a, b))
				return true;
			// If one is null, but not both, return false.
			if (((object)a == null) || ((object)b == null))
				return false;
			return a.Equals(b);
		}
		/// <summary>
		/// The default inequality operator for ArchivedSample is defined to compare the keys of both instances.
		/// </summary>
		public static bool operator !=(ArchivedSample a, ArchivedSample b) {
			return !(a == b);
		}
		#endregion
		#region Foreign Keys
		/// <summary>
		/// Returns the ArchivedDeviceTaskMethodicPosition records for this object.
		/// </summary>
		public IQueryable<ArchivedDeviceTaskMethodicPosition> ArchivedDeviceTaskMethodicPositions {
			get {
				IRepository<ArchivedDeviceTaskMethodicPosition> repo = ArchivedDeviceTaskMethodicPosition.GetRepo();
				// The query is deferred and runs on the default connection. The filter reads this
				// record's Id field through the instance, so the Id value in effect when the query
				// executes is the one used.
				return repo.GetAll().Where(items => items.IdSample == idDbColumn);
			}
		}		
		/// <summary>
		/// Returns the ArchivedResultFunctionParameterValue records for this object.
		/// </summary>
		public IQueryable<ArchivedResultFunctionParameterValue> ArchivedResultFunctionParameterValues {
			get {
				IRepository<ArchivedResultFunctionParameterValue> repo = ArchivedResultFunctionParameterValue.GetRepo();
				return repo.GetAll().Where(items => items.IdSample == idDbColumn);
			}
		}		
		/// <summary>
		/// Returns the ArchivedSampleOrder records for this object.
		/// </summary>
		public IQueryable<ArchivedSampleOrder> ArchivedSampleOrders {
			get {
				IRepository<ArchivedSampleOrder> repo = ArchivedSampleOrder.GetRepo();
				return repo.GetAll().Where(items => items.IdSample == idDbColumn);
			}
		}		
		private Biomaterial biomaterialDbColumn;
		/// <summary>
		/// Returns a Biomaterial ActiveRecord object related to this ArchivedSamples
		/// </summary>
		public Biomaterial Biomaterial {
			get {
				// The cached object is reloaded whenever IdBiomaterial no longer matches it. When
				// no row matches, null is cached, so every later read queries again. The lookup
				// always uses the default connection, whatever connection this instance was built
				// with.
				if (biomaterialDbColumn == null || biomaterialDbColumn.Id != idBiomaterialDbColumn) {
					biomaterialDbColumn = DataAccess.Entities.Biomaterial.SingleOrDefault(x => x.Id == idBiomaterialDbColumn);
				}
				return biomaterialDbColumn;
			}
			set {
				if (value == null) {
					// IdBiomaterial is a non-nullable long, so clearing the relation stores -1
					// rather than null.
					IdBiomaterial = -1;
					biomaterialDbColumn = null;
				} else {
					IdBiomaterial = value.Id;
					biomaterialDbColumn = value;
				}
			}
		}
		private Patient patientDbColumn;
		/// <summary>
		/// Returns a Patient ActiveRecord object related to this ArchivedSamples
		/// </summary>
		public Patient Patient {
			get {
				// The cached object is reloaded whenever IdPatient no longer matches it. When
				// IdPatient is null, or no row matches, every later read queries again using the
				// default connection.
				if (patientDbColumn == null || patientDbColumn.Id != idPatientDbColumn) {
					patientDbColumn = DataAccess.Entities.Patient.SingleOrDefault(x => x.Id == idPatientDbColumn);
				}
				return patientDbColumn;
			}
			set {
				if (value == null) {
					// IdPatient is nullable, so clearing the relation stores null. Compare
					// Biomaterial, which stores -1.
					IdPatient = null;
					patientDbColumn = null;
				} else {
					IdPatient = value.Id;
					patientDbColumn = value;
				}
			}
		}
		#endregion
		#region Props
		[SubSonicPrimaryKey]
		public long Id {
			get {
				return idDbColumn;
			}
			set {
				// Assigning the current value does nothing: no dirty mark and no event.
				if (idDbColumn != value) {
					idDbColumn = value;
					// The column is looked up by name. If the table has no column with that name,
					// the change still raises PropertyChanged but is never recorded as dirty, so
					// Update will not write it.
					IColumn col = tbl.Columns.SingleOrDefault(x => x.Name == "Id");
					// The Any check keeps each column in the dirty list at most once, however
					// often the value changes.
					if (col != null && !GetDirtyColumns().Any(x => x.Name == col.Name))
						GetDirtyColumns().Add(col);
					OnPropertyChanged("Id");
				}
			}
		}
		private long idDbColumn;
		
		[SubSonicNullString]
		[SubSonicStringLength(1024)]
		public string Prefix {
			get {
				return prefixDbColumn;
			}
			set {
				if (prefixDbColumn != value) {
					prefixDbColumn = value;
					IColumn col = tbl.Columns.SingleOrDefault(x => x.Name == "Prefix");
					if (col != null && !GetDirtyColumns().Any(x => x.Name == col.Name))
						GetDirtyColumns().Add(col);
					OnPropertyChanged("Prefix");
				}
			}
		}
		/// <summary>
		/// The field initializer bypasses the setter, so a new record starts with an empty string
		/// that is not marked dirty.
		/// </summary>
		private string prefixDbColumn = "";

		[SubSonicStringLength(1024)]
		public string Number {
			get {
				return numberDbColumn;
			}
			set {
				if (numberDbColumn != value) {
					numberDbColumn = value;
					IColumn col = tbl.Columns.SingleOrDefault(x => x.Name == "Number");
					if (col != null && !GetDirtyColumns().Any(x => x.Name == col.Name))
						GetDirtyColumns().Add(col);
					OnPropertyChanged("Number");
				}
			}
		}
		private string numberDbColumn = "";

		[SubSonicStringLength(1025)]
		[SubSonicNullString]
		public string Suffix {
			get {
				return suffixDbColumn;
			}
			set {
				if (suffixDbColumn != value) {
					suffixDbColumn = value;
					IColumn col = tbl.Columns.SingleOrDefault(x => x.Name == "Suffix");
					if (col != null && !GetDirtyColumns().Any(x => x.Name == col.Name))
						GetDirtyColumns().Add(col);
					OnPropertyChanged("Suffix");
				}
			}
		}
		private string suffixDbColumn = "";

		public long IdBiomaterial {
			get {
				return idBiomaterialDbColumn;
			}
			set {
				if (idBiomaterialDbColumn != value) {
					idBiomaterialDbColumn = value;
					IColumn col = tbl.Columns.SingleOrDefault(x => x.Name == "IdBiomaterial");
					if (col != null && !GetDirtyColumns().Any(x => x.Name == col.Name))
						GetDirtyColumns().Add(col);
					OnPropertyChanged("IdBiomaterial");
				}
			}
		}
		private long idBiomaterialDbColumn;
		
		public long? IdPatient {
			get {
				return idPatientDbColumn;
			}
			set {
				if (idPatientDbColumn != value) {
					idPatientDbColumn = value;
					IColumn col = tbl.Columns.SingleOrDefault(x => x.Name == "IdPatient");
					if (col != null && !GetDirtyColumns().Any(x => x.Name == col.Name))
						GetDirtyColumns().Add(col);
					OnPropertyChanged("IdPatient");
				}
			}
		}
		private long? idPatientDbColumn;
		
		[SubSonicStringLength(1024)]
		public string SenderInfo {
			get {
				return senderInfoDbColumn;
			}
			set {
				if (senderInfoDbColumn != value) {
					senderInfoDbColumn = value;
					IColumn col = tbl.Columns.SingleOrDefault(x => x.Name == "SenderInfo");
					if (col != null && !GetDirtyColumns().Any(x => x.Name == col.Name))
						GetDirtyColumns().Add(col);
					OnPropertyChanged("SenderInfo");
				}
			}
		}
		private string senderInfoDbColumn = "";

		[SubSonicStringLength(1025)]
		public string SenderOrganization {
			get {
				return senderOrganizationDbColumn;
			}
			set {
				if (senderOrganizationDbColumn != value) {
					senderOrganizationDbColumn = value;
					IColumn col = tbl.Columns.SingleOrDefault(x => x.Name == "SenderOrganization");
					if (col != null && !GetDirtyColumns().Any(x => x.Name == col.Name))
						GetDirtyColumns().Add(col);
					OnPropertyChanged("SenderOrganization");
				}
			}
		}
		private string senderOrganizationDbColumn = "";

		public DateTime SamplingDate {
			get {
				return samplingDateDbColumn;
			}
			set {
				if (samplingDateDbColumn != value) {
					samplingDateDbColumn = value;
					IColumn col = tbl.Columns.SingleOrDefault(x => x.Name == "SamplingDate");
					if (col != null && !GetDirtyColumns().Any(x => x.Name == col.Name))
						GetDirtyColumns().Add(col);
					OnPropertyChanged("SamplingDate");
				}
			}
		}
		/// <summary>
		/// Until set, this stays at DateTime.MinValue and is not marked dirty.
		/// </summary>
		private DateTime samplingDateDbColumn;
		#endregion
		#region Create Methods
		/// <summary>
		/// Builds an UpdateCommand based on the object's Dirty State.
		/// </summary>
		public DbCommand GetUpdateCommand() {
			return this.ToUpdateQuery(db.Provider).GetCommand().ToDbCommand();
		}
		/// <summary>
		/// Builds an InsertCommand based on the object's state.
		/// </summary>
		public DbCommand GetInsertCommand() {
			return this.ToInsertQuery(db.Provider).GetCommand().ToDbCommand();
		}
		/// <summary>
		/// Builds a DeleteCommand for the record.
		/// </summary>
		public DbCommand GetDeleteCommand() {
			return this.ToDeleteQuery(db.Provider).GetCommand().ToDbCommand();
		}
		#endregion
		#region Saving
		/// <summary>
		/// Inserts or Updates the record based on its IsNew() value.
		/// </summary>
		public void Save() {
			this.Save(db.DataProvider);
		}
		/// <summary>
		/// Inserts or Updates the record based on its IsNew() value.
		/// </summary>
		/// <param name="provider">The provider.</param>
		public void Save(IDataProvider provider) {
			// Insert or update is chosen only by isNew; isLoaded plays no part.
			if (isNew) {
				this.Add(provider);
			} else {
				this.Update(provider);
			}
		}
		/// <summary>
		/// Deletes the object, based on the value for that object's Key Property.
		/// </summary>
		public void Delete() {
			// The affected-row count is discarded here. Use Delete(IDataProvider) to get it.
			this.Delete(db.DataProvider);
		}
		/// <summary>
		/// Deletes the specified provider.
		/// </summary>
		/// <param name="provider">The provider.</param>
		/// <returns></returns>
		public int Delete(IDataProvider provider) {
			// The delete uses this instance's repository and goes by the current Id.
			int res = repo.Delete(this.KeyValue(), provider);
			return res;
		}
		/// <summary>
		/// Updates the object. Updates are made based on the object's dirty columns.
		/// </summary>
        public void Update() {
            this.Update(db.DataProvider);
        }
		/// <summary>
		/// Batch updates an IEnumerable of ArchivedSample
		/// </summary>
		/// <param name="collection">The collection.</param>
		public static void Update(IEnumerable<ArchivedSample> collection) {
			// The batch update always uses the default connection, whatever connection each item
			// was created with.
			GetRepo().Update(collection);
		}
		/// <summary>
		/// Updates the specified provider.
		/// </summary>
		/// <param name="provider">The provider.</param>
        public void Update(IDataProvider provider) {
            // With no dirty columns no command is sent, so saving an unchanged loaded record is a
            // no-op.
            if (dirtyColumns.Count > 0) {
                repo.Update(this, provider);
                dirtyColumns.Clear();
            }
        }
		/// <summary>
		/// Inserts the object.
		/// </summary>
        public void Add() {
			this.Add(db.DataProvider);
        }
		/// <summary>
		/// Adds the specified provider.
		/// </summary>
		/// <param name="provider">The provider.</param>
        public void Add(IDataProvider provider) {
			// The key returned by the insert goes through the Id setter, so Id becomes dirty and
			// PropertyChanged fires. isNew is cleared afterwards, so the next Save updates instead
			// of inserting again.
			this.SetKeyValue(repo.Add(this, provider));
			dirtyColumns.Clear();
			isNew = false;
			isLoaded = true;
		}
		/// <summary>
		/// Deletes a set of objects from the underlying table, using a Linq predicate as a filter.
		/// </summary>
		/// <param name="expression">The expression.</param>
		/// <returns>int of records affected</returns>
		public static int Delete(Expression<Func<ArchivedSample, bool>> expression) {
			IRepository<ArchivedSample> repo = GetRepo();
			// This always uses the default connection and returns the number of rows deleted.
			return repo.DeleteMany(expression);
		}
        #endregion
		#region Loading
		/// <summary>
		/// Loads the object from the reader and closes the reader.
		/// </summary>
		/// <param name="rdr">The reader.</param>
		public void Load(IDataReader rdr) {
			Load(rdr, true);
		}
		/// <summary>
		/// Loads the object from the reader.
		/// </summary>
		/// <param name="rdr">The reader.</param>
		/// <param name="closeReader">Whether to dispose the reader afterwards.</param>
		public void Load(IDataReader rdr, bool closeReader) {
			// Only the first row is read. When there is no row, isLoaded becomes false and isNew
			// is left unchanged.
			if (rdr.Read()) {
				try {
					rdr.Load(this);
					isNew = false;
					isLoaded = true;
				} catch {
					// A mapping failure clears isLoaded before rethrowing. The rethrow skips the
					// dispose below, so the caller must dispose the reader on failure.
					isLoaded = false;
					throw;
				}
			} else {
				isLoaded = false;
			}
			if (closeReader)
				rdr.Dispose();
		}
		#endregion
		#region ISTable Members

		public string KeyName() {
			return "Id";
		}

		public object KeyValue() { return Id; }

		public void SetKeyValue(object value) {
			// A null or DBNull key is ignored and Id keeps its current value. Any other value is
			// converted to long, so an integer key of another numeric type is accepted.
			if(value != null && value != DBNull.Value) {
				var val = value.ChangeTypeTo<long>();
				// The key is set by reflection on the property named by KeyName, so renaming Id
				// without changing KeyName breaks Add.
				this.GetType().GetProperty(this.KeyName()).SetValue(this, val, null);
			}
		}

		public override string ToString() {
			// An empty Prefix returns an empty string; only a null Prefix falls back to the type
			// name.
			if (Prefix != null) {
				return Prefix.ToString();
			} else {
				return base.ToString();
			}
		}

		/// <summary>
		/// New records compare by reference. Loaded or saved records compare by Id, so two
		/// instances loaded separately for the same row are equal.
		/// </summary>
		public override bool Equals(object obj) {
			if (obj is ArchivedSample && this.KeyValue() != null && !isNew) {
				return this.KeyValue().Equals((obj as ArchivedSample).KeyValue());
			}
			return base.Equals(obj);
		}

		/// <summary>
		/// The hash code switches from reference-based to key-based once the record stops being
		/// new, so a new instance put into a hashed collection before Add will not be found there
		/// after Add.
		/// </summary>
		public override int GetHashCode() {
			if (!isNew && this.KeyValue() != null) {
				return this.KeyValue().GetHashCode();
			}
			return base.GetHashCode();
		}

		public string DescriptorValue() {
			// A null Prefix yields String.Empty rather than null.
			if (Prefix != null) {
				return Prefix.ToString();
			} else {
				return String.Empty;
			}
		}

		public string DescriptorColumn() {
			return "Prefix";
		}

		public static string GetKeyColumn() {
			return "Id";
		}

		public static string GetDescriptorColumn() {
			return "Prefix";
		}

		#endregion
	}
}

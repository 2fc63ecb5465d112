/*
 * Active-record entity for one row of a named table with audit columns (CreatedOn, CreatedBy,
 * ModifiedOn, ModifiedBy), built on SubSonic. Each instance creates its own ROTOR_DB_dboDB context
 * and SubSonicRepository in the constructor. Init then reads the table schema and marks the
 * instance new. Property setters record changed columns in dirtyColumns and raise PropertyChanged.
 * Save chooses Add or Update from the isNew flag, and Add stamps missing audit fields, stores the
 * key the repository returns and clears the dirty list. Static finders build a fresh repository
 * per call, on the default connection when no connection string is given.
 */
using System;
using System.Linq.Expressions;
using System.Data;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using SubSonic.Schema;
using SubSonic.DataProviders;
using SubSonic.Extensions;
using SubSonic.SqlGeneration.Schema;
using System.Data.Common;
using SubSonic.Query;
using SubSonic.Repository;

namespace DataAccess.Entities {
	public class MethodicGroup : IBasicNamedRecord, IBasicRecord, IActiveRecord, ILogRecord, INotifyPropertyChanged {
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Called by every property setter, and only when the stored value actually changed.
		/// </summary>
		protected virtual void OnPropertyChanged(string propertyName) {
			if (this.PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}
		
		#region Data Access Properties
		/// <summary>
		/// True from Init until Add succeeds, Load reads a row, or a static finder marks the record
		/// as found. Save uses it to pick insert or update, and Equals and GetHashCode fall back to
		/// object identity while it is true.
		/// </summary>
		private bool isNew; 

		public bool IsNew() {
			return this.isNew;
		}

		[SubSonicIgnore]
		public bool IsNewProperty {
			get {
				return this.isNew;
			}
		}

		public void SetIsNew(bool state) {
			this.isNew = state;
		}

		private bool isLoaded;

		public bool IsLoaded() {
			return this.isLoaded;
		}

		public void SetIsLoaded(bool state) {
			this.isLoaded = state;
		}

		/// <summary>
		/// Columns changed on this instance, with at most one entry per column name. Add clears it,
		/// and Update skips the repository call when it is empty.
		/// </summary>
		private List<IColumn> dirtyColumns; 

		public bool IsDirty() {
			return this.dirtyColumns.Count > 0;
		}

		public List<IColumn> GetDirtyColumns() {
			return this.dirtyColumns;
		}

		/// <summary>
		/// Context built in the constructor. Its Provider builds the command objects, and its
		/// DataProvider is the default target for Add, Update, Save and Delete.
		/// </summary>
		protected readonly ROTOR_DB_dboDB db;
		
		private ITable tbl;
		
		private IRepository<MethodicGroup> repo;

		public IList<IColumn> Columns {
			get {
				return tbl.Columns;
			}
		}
		
		/// <summary>
		/// Must run after repo is assigned, because it reads the schema through it. The setters
		/// need tbl and dirtyColumns to exist before any property is set.
		/// </summary>
		private void Init() {
			dirtyColumns = new List<IColumn>();
			this.tbl = this.repo.GetTable();
			this.SetIsNew(true);
		}
		
		#region Datacontext ctors
		public MethodicGroup(string connectionString, string providerName) {
			db = new ROTOR_DB_dboDB(connectionString, providerName);
			repo = new SubSonicRepository<MethodicGroup>(db);
			Init();
		}		
		
		public MethodicGroup() {
			db = new ROTOR_DB_dboDB();
			repo = new SubSonicRepository<MethodicGroup>(db);
			Init();
		}		
		
		/// <summary>
		/// Chains to the default constructor, so the load always uses the default connection.
		/// isLoaded records whether the repository filled this instance.
		/// </summary>
		public MethodicGroup(Expression<Func<MethodicGroup, bool>> expression) : this() {
			isLoaded = repo.Load(this, expression);
		}		
		#endregion

		/// <summary>
		/// A null or empty connection string selects the parameterless context and ignores
		/// providerName. Each call builds a new context and repository.
		/// </summary>
		internal static IRepository<MethodicGroup> GetRepo(string connectionString, string providerName) {
			var db = String.IsNullOrEmpty(connectionString) ? 
                new ROTOR_DB_dboDB() : new ROTOR_DB_dboDB(connectionString, providerName);
			IRepository<MethodicGroup> repo = new SubSonicRepository<MethodicGroup>(db);
			return repo;
		}
		
		internal static IRepository<MethodicGroup> GetRepo() {
			return GetRepo("", "");
		}

		/// <summary>
		/// Takes the first match from Find and does not check that it is unique. A hit is marked
		/// loaded and not new, so a later Save updates it; no match gives null.
		/// </summary>
		private static MethodicGroup SingleOrDefault(IRepository<MethodicGroup> repo, Expression<Func<MethodicGroup, bool>> expression) {
			var rdo = repo.Find(expression).FirstOrDefault();
			if (rdo != null) {
				rdo.SetIsLoaded(true);
				rdo.SetIsNew(false);
				return rdo;
			}
			return null;
		}
		
		public static MethodicGroup SingleOrDefault(Expression<Func<MethodicGroup, bool>> expression) {
			var repo = GetRepo();
			return SingleOrDefault(repo, expression);
		}

		public static MethodicGroup SingleOrDefault(Expression<Func<MethodicGroup, bool>> expression, string connectionString, string providerName) {
			var repo = GetRepo(connectionString, providerName);
			return SingleOrDefault(repo, expression);
		}

		/// <summary>
		/// Same lookup as SingleOrDefault, but a miss yields a blank instance that stays marked
		/// new, so a later Save inserts it.
		/// </summary>
		private static MethodicGroup SingleOrNew(IRepository<MethodicGroup> repo, Expression<Func<MethodicGroup, bool>> expression) {
			var rdo = repo.Find(expression).FirstOrDefault();
			if (rdo != null) {
				rdo.SetIsLoaded(true);
				rdo.SetIsNew(false);
				return rdo;				
			} else {
				// The new record always uses the default connection, even in the overload given a
				// connection string.
				// The overload that takes a connection string rebinds it to that database.
				rdo = new MethodicGroup();
				//this is new
				return rdo;
			}
		}

		public static MethodicGroup SingleOrNew(Expression<Func<MethodicGroup, bool>> expression) {
			var repo = GetRepo();
			return SingleOrNew(repo, expression);
		}

		public static MethodicGroup SingleOrNew(Expression<Func<MethodicGroup, bool>> expression, string connectionString, string providerName) {
		 	var repo = GetRepo(connectionString, providerName);
			MethodicGroup single = SingleOrNew(repo, expression);
			// Only a blank result with a non-empty connection string is replaced. The replacement
			// is also blank but bound to the given database.
			if (single.IsNew() && !String.IsNullOrEmpty(connectionString))
				single = new MethodicGroup(connectionString, providerName);
			return single;
		}

		/// <summary>
		/// Applies Any with the expression to the repository's IQueryable over all rows on the
		/// chosen connection.
		/// </summary>
		public static bool Exists(Expression<Func<MethodicGroup, bool>> expression, string connectionString, string providerName) {
			return MethodicGroup.All(connectionString, providerName).Any(expression);
		}

		public static bool Exists(Expression<Func<MethodicGroup, bool>> expression) {
		    return MethodicGroup.All().Any(expression);
		}

        public static IList<MethodicGroup> Find(Expression<Func<MethodicGroup, bool>> expression) {
		    var repo = GetRepo();
            return repo.Find(expression).ToList();
		}

		public static IList<MethodicGroup> Find(Expression<Func<MethodicGroup, bool>> expression, string connectionString, string providerName) {
		    var repo = GetRepo(connectionString, providerName);
			return repo.Find(expression).ToList();
		}

		public static IQueryable<MethodicGroup> All(string connectionString, string providerName) {
			return GetRepo(connectionString, providerName).GetAll();
		}
		
		public static IQueryable<MethodicGroup> All() {
			return GetRepo().GetAll();
		}
		
        /// <summary>
        /// sortBy, pageIndex and pageSize go to the repository unchanged; no range check is done
        /// here.
        /// </summary>
        public static PagedList<MethodicGroup> GetPaged(string sortBy, int pageIndex, int pageSize, string connectionString, string providerName) {
            return GetRepo(connectionString, providerName).GetPaged(sortBy, pageIndex, pageSize);
        }

		public static PagedList<MethodicGroup> GetPaged(string sortBy, int pageIndex, int pageSize) {
			return GetRepo().GetPaged(sortBy, pageIndex, pageSize);
		}

		public static PagedList<MethodicGroup> GetPaged(int pageIndex, int pageSize, string connectionString, string providerName) {
			return GetRepo(connectionString, providerName).GetPaged(pageIndex, pageSize);
		}

		public static PagedList<MethodicGroup> GetPaged(int pageIndex, int pageSize) {
			return GetRepo().GetPaged(pageIndex, pageSize);
		}

		#region Equality
		
		/// <summary>
		/// The reference check covers both being null. One null gives false; otherwise Equals
		/// compares keys.
		/// </summary>
		public static bool operator == (MethodicGroup a, MethodicGroup b)
		{
			if (ReferenceEquals(a, b))
			{
				return true;
			}
			if (((object)a == null) || ((object)b == null))
			{
				return false;
			}
			return a.Equals(b);
		}

		public static bool operator != (MethodicGroup a,  MethodicGroup b)
		{
			return !(a == b);
		}
		#region IActiveRecord Members - for interface completeness only

		
		/// <summary>
		/// KeyName must match the property name, because SetKeyValue finds the property by
		/// reflection using it.
		/// </summary>
		public string KeyName() {
			return "Id";
		}

		public object KeyValue() {
			return this.Id;
		}

		/// <summary>
		/// Null and DBNull leave the key unchanged. Other values are converted to long, so an int
		/// 42 becomes 42L and is set through Id, which marks the Id column dirty and raises
		/// PropertyChanged.
		/// </summary>
		public void SetKeyValue(object value) {
			if (value != null && value != DBNull.Value) {
				var convertedValue = value.ChangeTypeTo<long>();
				this.GetType().GetProperty(this.KeyName()).SetValue(this, convertedValue, null);
			}
		}

		public override string ToString() {
			if (this.Name != null) {
				return this.Name.ToString();
			} else {
				return base.ToString();
			}
		}

		/// <summary>
		/// Two non-new records with Id 5 are equal even when they are distinct objects. When this
		/// record is new, it equals only itself.
		/// </summary>
		public override bool Equals(object obj) {
			if (obj is MethodicGroup && this.KeyValue() != null && !isNew) {
				return this.KeyValue().Equals(((MethodicGroup)obj).KeyValue());
			} else {
				return base.Equals(obj);
			}
		}

		/// <summary>
		/// Kept in step with Equals: the key's hash once the record is not new, the identity hash
		/// otherwise.
		/// </summary>
		public override int GetHashCode() {
			if (!isNew && this.KeyValue() != null) {	
				return this.KeyValue().GetHashCode();
			} else {
				return base.GetHashCode();
			}
		}

		#endregion
		#endregion

		#region IBasicRecord Members

		/// <summary>
		/// Returns an empty string for an unnamed record, whereas ToString falls back to the type
		/// name.
		/// </summary>
		public string DescriptorValue() {
			if (this.Name != null) {
				return this.Name.ToString();
			} else {
				return string.Empty;
			}
		}

		public string DescriptorColumn() {
			return "Name";
		}

		public static string GetKeyColumn() {
			return "Id";
		}

		public static string GetDescriptorColumn() {
			return "Name";
		}
		#endregion
        #region RelatedColl
        /// <summary>
        /// Each read builds a default-connection repository and returns an unexecuted query. The
        /// filter reads this record's current Id field when the query is enumerated.
        /// </summary>
        public IQueryable<Methodic> Methodics {
            get {
		var repo = Methodic.GetRepo();
                return repo.GetAll().Where(items => items.IdGroup == idDbColumn);
            }
        }
	#endregion
	
		
		
		private Int64 idDbColumn;
		
		[SubSonicPrimaryKey]
		public Int64 Id {
			get {
				return this.idDbColumn;
			}
			set {
				if (this.idDbColumn != value) {
					this.idDbColumn = value;

					// The column is looked up by exact name in the schema. If the table lacks it,
					// the value is still stored and announced but never marked dirty. The Any
					// check keeps a column from being listed twice.
					var col = this.tbl.Columns.SingleOrDefault(x => x.Name == "Id");
					if (col != null) {
						if (!this.GetDirtyColumns().Any(x => x.Name == col.Name)) {
							this.GetDirtyColumns().Add(col);
						}
					}
					this.OnPropertyChanged("Id");
				}
			}
		}
		
		private string nameDbColumn;
		
		[SubSonicStringLength(255)]
		public string Name {
			get {
				return this.nameDbColumn;
			}
			set {
				// Ordinary string comparison, so assigning the same text is a no-op, while null to
				// empty counts as a change.
				if (this.nameDbColumn != value) {
					this.nameDbColumn = value;

					var col = this.tbl.Columns.SingleOrDefault(x => x.Name == "Name");
					if (col != null) {
						if (!this.GetDirtyColumns().Any(x => x.Name == col.Name)) {
							this.GetDirtyColumns().Add(col);
						}
					}
					this.OnPropertyChanged("Name");
				}
			}
		}
		
		private DateTime createdOnDbColumn;
		
		public DateTime CreatedOn {
			get {
				return this.createdOnDbColumn;
			}
			set {
				if (this.createdOnDbColumn != value) {
					this.createdOnDbColumn = value;

					var col = this.tbl.Columns.SingleOrDefault(x => x.Name == "CreatedOn");
					if (col != null) {
						if (!this.GetDirtyColumns().Any(x => x.Name == col.Name)) {
							this.GetDirtyColumns().Add(col);
						}
					}
					this.OnPropertyChanged("CreatedOn");
				}
			}
		}
		
		private DateTime modifiedOnDbColumn;
		
		public DateTime ModifiedOn {
			get {
				return this.modifiedOnDbColumn;
			}
			set {
				if (this.modifiedOnDbColumn != value) {
					this.modifiedOnDbColumn = value;

					var col = this.tbl.Columns.SingleOrDefault(x => x.Name == "ModifiedOn");
					if (col != null) {
						if (!this.GetDirtyColumns().Any(x => x.Name == col.Name)) {
							this.GetDirtyColumns().Add(col);
						}
					}
					this.OnPropertyChanged("ModifiedOn");
				}
			}
		}
		
		private string createdByDbColumn;
		
		[SubSonicStringLength(255)]
		public string CreatedBy {
			get {
				return this.createdByDbColumn;
			}
			set {
				if (this.createdByDbColumn != value) {
					this.createdByDbColumn = value;

					var col = this.tbl.Columns.SingleOrDefault(x => x.Name == "CreatedBy");
					if (col != null) {
						if (!this.GetDirtyColumns().Any(x => x.Name == col.Name)) {
							this.GetDirtyColumns().Add(col);
						}
					}
					this.OnPropertyChanged("CreatedBy");
				}
			}
		}
		
		private string modifiedByDbColumn;
		
		[SubSonicStringLength(255)]
		public string ModifiedBy {
			get {
				return this.modifiedByDbColumn;
			}
			set {
				if (this.modifiedByDbColumn != value) {
					this.modifiedByDbColumn = value;

					var col = this.tbl.Columns.SingleOrDefault(x => x.Name == "ModifiedBy");
					if (col != null) {
						if (!this.GetDirtyColumns().Any(x => x.Name == col.Name)) {
							this.GetDirtyColumns().Add(col);
						}
					}
					this.OnPropertyChanged("ModifiedBy");
				}
			}
		}
		#endregion

		#region Querying

		#region Update/Insert/Delete Commands
		public System.Data.Common.DbCommand GetUpdateCommand() {
			// Stamps ModifiedOn only if the caller has not already changed it (name compared
			// case-insensitively). Setting it adds that column to the dirty list before the query
			// is built.
			if (!this.GetDirtyColumns().Any(x => x.Name.ToLower() == "modifiedon")) {
				this.ModifiedOn = DateTime.Now;
			}
			// Only builds the command from current values with the context's provider; nothing is
			// executed here.
			return this.ToUpdateQuery(this.db.Provider).GetCommand().ToDbCommand();
		}
		public System.Data.Common.DbCommand GetInsertCommand() {
			return this.ToInsertQuery(this.db.Provider).GetCommand().ToDbCommand();
		}
		public System.Data.Common.DbCommand GetDeleteCommand() {
			return this.ToDeleteQuery(this.db.Provider).GetCommand().ToDbCommand();
		}
		#endregion
		#endregion

		#region Updating Records		
		public void Update() {
			Update(this.db.DataProvider);
		}
		
		/// <summary>
		/// Uses a default-connection repository whatever each record was built with, and sets no
		/// audit fields.
		/// </summary>
		public static void Update(IEnumerable<MethodicGroup> collection) {
            var repo = GetRepo();		
			repo.Update(collection);
		}
		
		/// <summary>
		/// ModifiedOn is set to the current time before the dirty check. Whenever that differs from
		/// the stored value, the column becomes dirty and the repository update runs even if
		/// nothing else changed.
		/// </summary>
		public void Update(IDataProvider provider) {
			if (string.IsNullOrEmpty(this.ModifiedBy)) this.ModifiedBy = Environment.UserInfo;
			this.ModifiedOn = DateTime.Now;
			if (this.dirtyColumns.Count > 0) {
				this.repo.Update(this, provider);
			}
		}
		#endregion

		#region Saving/Inserting New Records
		public void Add() {
			Add(this.db.DataProvider);
		}
		
		/// <summary>
		/// Overwrites ModifiedBy unconditionally. The inner Update keeps it because it is no longer
		/// empty.
		/// </summary>
		public void Update(string username) {
			this.ModifiedBy = username;
			this.Update();
		}

		public void Update(string username, IDataProvider provider) {
			this.ModifiedBy = username;
			this.Update(provider);
		}

		/// <summary>
		/// CreatedOn is filled only while it is still DateTime.MinValue, and the two user fields
		/// only when empty; ModifiedOn is always set to now. The repository's returned key goes
		/// through SetKeyValue. The dirty list is cleared after that, so the new Id is not left
		/// dirty and the next Save takes the update path.
		/// </summary>
		public void Add(IDataProvider provider) {
			if (this.CreatedOn == DateTime.MinValue) this.CreatedOn = DateTime.Now;
			if (string.IsNullOrEmpty(this.CreatedBy)) this.CreatedBy = Environment.UserInfo;
			this.ModifiedOn = DateTime.Now;
			if (string.IsNullOrEmpty(this.ModifiedBy)) this.ModifiedBy = Environment.UserInfo;
			this.SetKeyValue(this.repo.Add(this, provider));
			dirtyColumns.Clear();
			this.SetIsNew(false);
			this.SetIsLoaded(true);
		}
		
		/// <summary>
		/// CreatedBy is overwritten, but ModifiedBy is still filled from Environment.UserInfo if
		/// empty.
		/// </summary>
		public void Add(string username) {
			this.CreatedBy = username;
			this.Add();
		}

		public void Add(string username, IDataProvider provider) {
			this.CreatedBy = username;
			this.Add(provider);
		}
		#endregion

		#region Save Updates or Inserts

		public void Save() {
			this.Save(this.db.DataProvider);
		}

		public void Save(IDataProvider provider) {
			if (this.isNew) {
				this.Add(provider);
			} else {
				this.Update(provider);
			}
		}

		public void Save(string username) {
			if (this.isNew) {
				this.Add(username);
			} else {
				this.Update(username);
			}
		}

		public void Save(string username, IDataProvider provider) {
			if (this.isNew) {
				this.Add(username, provider);
			} else {
				this.Update(username, provider);
			}
		}
		#endregion

		#region Deleting Records

		/// <summary>
		/// Deletes by the current Id and returns the repository's affected-row count. The
		/// instance's flags and values are left as they were.
		/// </summary>
		public int Delete(IDataProvider provider) {
			int rowsAfected = repo.Delete(this.KeyValue(), provider);
			return rowsAfected;
		}

		public void Delete() {
			this.Delete(this.db.DataProvider);
		}

		/// <summary>
		/// Runs against the default connection and returns the repository's count of deleted rows.
		/// </summary>
		public static int Delete(Expression<Func<MethodicGroup, bool>> expression) {
			var repo = GetRepo();
			return repo.DeleteMany(expression);
		}
		#endregion

		#region Loading from a reader
		public void Load(IDataReader rdr) {
			Load(rdr, true);
		}

		/// <summary>
		/// Reads at most one row. If mapping throws, isLoaded becomes false and the exception is
		/// rethrown before the reader is disposed. With no row, isLoaded is false and isNew is
		/// unchanged.
		/// </summary>
		public void Load(IDataReader rdr, bool closeReader) {
			if (rdr.Read()) {
				try {
					rdr.Load(this);
					this.SetIsNew(false);
					this.SetIsLoaded(true);
				} catch {
					this.SetIsLoaded(false);
					throw;
				}
			} else {
				this.SetIsLoaded(false);
			}
			if(closeReader)
				rdr.Dispose();
		}
		#endregion
	}
}

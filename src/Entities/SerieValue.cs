/*
 * Maps one row of the SerieValue table to an object that can load, insert, update and delete
 * itself. Each instance builds its own database context and repository, and Init then reads the
 * table schema, empties the dirty-column list and marks the record new. Property setters rely on
 * that setup. Setters add their column to the dirty list and raise PropertyChanged only when the
 * value actually changes. Save inserts through Add while the record is new and updates otherwise.
 * Static helpers build a fresh repository per call and use the default connection when no
 * connection string is given.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Linq.Expressions;
using SubSonic.DataProviders;
using SubSonic.Extensions;
using SubSonic.Query;
using SubSonic.Schema;
using SubSonic.SqlGeneration.Schema;
using System.Collections.Generic;
using System.Reflection;
using SubSonic.Repository;

namespace DataAccess.Entities
{
    /// <summary>
    /// Table: SerieValue
    /// Primary Key: Id
    /// Foreign Keys: 
    ///     ReagentSerie.SerieValue.IdSerie
    ///     ConfigurableParameter.SerieValue.IdConfParam
    /// </summary>
    public class SerieValue : IBasicRecord, IActiveRecord, ILogRecord, INotifyPropertyChanged {
        #region INotifyPropertyChanged
        /// <summary>
        /// Raised by each column setter after its backing field changes, with the property name as
        /// the argument.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string propertyName) {
            // Copying the delegate to a local means a handler removed on another thread between
            // the check and the call cannot lead to invoking null.
            var handler = this.PropertyChanged;
            if (handler != null) handler(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion

        #region Active Record Members
        /// <summary>
        /// True from Init until a load or Add succeeds. Save uses it to choose between insert and
        /// update, and Equals and GetHashCode use the key only once it is false.
        /// </summary>
        private bool isNew;

        public bool IsNew() {
            return this.isNew;
        }

        /// <summary>
        /// Exposes the same flag as IsNew() as a property; the SubSonicIgnore attribute keeps it
        /// out of the mapped columns.
        /// </summary>
        [SubSonicIgnore]
        public bool IsNewProperty {
            get {
                return this.isNew;
            }
        }

        public void SetIsNew(bool state) {
            this.isNew = state;
        }

        /// <summary>
        /// Set from a load's result or after Add; false when a load finds no row or throws.
        /// </summary>
        private bool isLoaded;

        public bool IsLoaded() {
            return this.isLoaded;
        }

        public void SetIsLoaded(bool state) {
            this.isLoaded = state;
        }

        /// <summary>
        /// Columns changed since creation or the last Add, each listed at most once and matched by
        /// name. It is created in Init, so IsDirty and every setter need Init to have run.
        /// </summary>
        private List<SubSonic.Schema.IColumn> dirtyColumns;
        public bool IsDirty() {
            return this.dirtyColumns.Count > 0;
        }
        public List<SubSonic.Schema.IColumn> GetDirtyColumns() {
            return dirtyColumns;
        }


        /// <summary>
        /// Schema columns of the table that Init read from the repository.
        /// </summary>
        public IList<IColumn> Columns {
            get {
                return tbl.Columns;
            }
        }

        /// <summary>
        /// repo must be assigned first because the schema is read from it; both constructors assign
        /// repo and then call this.
        /// </summary>
        private void Init() {
            dirtyColumns = new List<IColumn>();
            tbl = repo.GetTable();
            SetIsNew(true);
        }

        #endregion

        #region ctor
        /// <summary>
        /// Per-instance context whose providers are used by the parameterless Save, Update, Add and
        /// Delete overloads and by the command builders.
        /// </summary>
        protected readonly ROTOR_DB_dboDB db;

        private ITable tbl;

        private IRepository<SerieValue> repo;
        /// <summary>
        /// Binds the record to the given database instead of the default one; the record starts
        /// new, with default values.
        /// </summary>
        public SerieValue(string connectionString, string providerName) {
            db = new ROTOR_DB_dboDB(connectionString, providerName);

            repo = new SubSonicRepository<SerieValue>(db);
            Init();
        }

		public SerieValue() {
			db = new ROTOR_DB_dboDB();

            repo = new SubSonicRepository<SerieValue>(db);
            Init();
        }

        /// <summary>
        /// Builds the record on the default connection through the parameterless constructor. It is
        /// then filled from the first row that matches expression. When nothing matches it keeps
        /// its default values and stays new, so Save would insert it.
        /// </summary>
        public SerieValue(Expression<Func<SerieValue, bool>> expression)
            : this() {
            // isLoaded is taken from the load result, and a successful load marks the record not
            // new.
            SetIsLoaded(repo.Load(this, expression));
            if (isLoaded) {
                SetIsNew(false);
            };
        }
        #endregion

        #region object overides

		/// <summary>
		/// ReferenceEquals first covers the same instance and both arguments being null. The casts
		/// to object stop the null checks from calling this operator again. Otherwise Equals
		/// decides, so two loaded records with Id 5 compare equal.
		/// </summary>
		public static bool operator ==(SerieValue a, SerieValue b) {
			if (Object.ReferenceEquals(a, b)) {
				return true;
			}

			if (((object)a == null) || ((object)b == null)) {
				return false;
			}

			return a.Equals(b);
		}
		
		public static bool operator !=(SerieValue a, SerieValue b) {
			return !(a == b);
		}

        public string KeyName() {
            return "Id";
        }

        public object KeyValue() {
            return this.Id;
        }

        /// <summary>
        /// A null or DBNull key leaves Id unchanged. Otherwise the value is converted to long, so a
        /// decimal 42 returned by an insert becomes 42L, and it is assigned through the Id property
        /// by reflection. That assignment marks the Id column dirty and raises PropertyChanged.
        /// </summary>
        public void SetKeyValue(object value) {
            if (value != null && value != DBNull.Value) {
                var convertedValue = value.ChangeTypeTo<System.Int64>();

                this.GetType().GetProperty(this.KeyName()).SetValue(this, convertedValue, null);
            }
        }

        /// <summary>
        /// Falls back to the type name from object.ToString when Value is null, whereas
        /// DescriptorValue returns an empty string in that case.
        /// </summary>
        public override string ToString() {
            if (this.Value != null) {
                return this.Value.ToString();
            }

            return base.ToString();
        }

        /// <summary>
        /// Compares keys only when this record is not new; obj's key is compared as it stands. A
        /// new record, or an obj of another type, falls back to reference equality.
        /// </summary>
        public override bool Equals(object obj) {
            if (obj is SerieValue && this.KeyValue() != null && !this.isNew) {
                return this.KeyValue().Equals(((SerieValue)obj).KeyValue());
            }

            return base.Equals(obj);
        }

        /// <summary>
        /// Kept in step with Equals: a stored record hashes by its Id and a new one by reference.
        /// The hash of a record therefore changes when Add or a load clears isNew.
        /// </summary>
        public override int GetHashCode() {
            if (!this.isNew && this.KeyValue() != null) {
                return this.KeyValue().GetHashCode();
            }

            return base.GetHashCode();
        }

        public string DescriptorValue() {
            if (Value != null) {
                return Value.ToString();
            }

            return string.Empty;
        }

        public string DescriptorColumn() {
            return "Value";
        }

        public static string GetKeyColumn() {
            return "Id";
        }

        public static string GetDescriptorColumn() {
            return "Value";
        }
        #endregion

        #region Props
        /// <summary>
        /// Lazily loads the parameter whose Id equals IdConfParam, using the SingleOrDefault
        /// overload without a connection string rather than this record's db. It reloads when the
        /// cached object's Id no longer matches: after IdConfParam changes from 3 to 7, the next
        /// read queries for 7. Assigning null sets IdConfParam to -1.
        /// </summary>
        public ConfigurableParameter ConfParam {
            get {
                if (confParamDbColumn == null || confParamDbColumn.Id != idConfParamDbColumn) {
                    confParamDbColumn = ConfigurableParameter.SingleOrDefault(x => x.Id == idConfParamDbColumn);
                }
                return confParamDbColumn;
            }
            set {
                if (value == null) {
                    IdConfParam = -1;
                    confParamDbColumn = null;
                }
                else {
                    IdConfParam = value.Id;
                    confParamDbColumn = value;
                }
            }
        }
        private ConfigurableParameter confParamDbColumn;

        /// <summary>
        /// Cached and refreshed the same way as ConfParam, keyed by IdSerie; assigning null sets
        /// IdSerie to -1.
        /// </summary>
        public ReagentSerie Serie {
            get {
                if (serieDbColumn == null || serieDbColumn.Id != idSerieDbColumn) {
                    serieDbColumn = ReagentSerie.SingleOrDefault(x => x.Id == idSerieDbColumn);
                }
                return serieDbColumn;
            }
            set {
                if (value == null) {
                    IdSerie = -1;
                    serieDbColumn = null;
                }
                else {
                    IdSerie = value.Id;
                    serieDbColumn = value;
                }
            }
        }
        private ReagentSerie serieDbColumn;

        /// <summary>
        /// Marks the column dirty only when the schema has a column named Id and it is not already
        /// listed. Assigning the current value neither dirties the record nor raises
        /// PropertyChanged. The other column setters below follow the same pattern.
        /// </summary>
        [SubSonicPrimaryKey]
        public long Id {
            get {
                return idDbColumn;
            }
            set {
                if(idDbColumn != value) {
                    var col = tbl.Columns.SingleOrDefault(x => x.Name == "Id");
                    if (col != null) {
                        var dirty = this.GetDirtyColumns();
                        if (!dirty.Any(x => x.Name == col.Name)) {
                            this.GetDirtyColumns().Add(col);
                        }
                    }
                    idDbColumn = value;
                    OnPropertyChanged("Id");
                }
            }
        }
        private long idDbColumn;
        
        public long IdSerie {
            get {
                return idSerieDbColumn;
            }
            set {
                if(idSerieDbColumn != value) {
                    var col = tbl.Columns.SingleOrDefault(x => x.Name == "IdSerie");
                    if (col != null) {
                        var dirty = this.GetDirtyColumns();
                        if (!dirty.Any(x => x.Name == col.Name)) {
                            this.GetDirtyColumns().Add(col);
                        }
                    }
                    idSerieDbColumn = value;
                    OnPropertyChanged("IdSerie");
                }
            }
        }
        private long idSerieDbColumn;

        public long IdConfParam {
            get {
                return idConfParamDbColumn;
            }
            set {
                if(idConfParamDbColumn != value) {
                    var col = tbl.Columns.SingleOrDefault(x => x.Name == "IdConfParam");
                    if (col != null) {
                        var dirty = this.GetDirtyColumns();
                        if (!dirty.Any(x => x.Name == col.Name)) {
                            this.GetDirtyColumns().Add(col);
                        }
                    }
                    idConfParamDbColumn = value;
                    OnPropertyChanged("IdConfParam");
                }
            }
        }
        private long idConfParamDbColumn;

        /// <summary>
        /// The 255 length is mapping metadata; the setter itself does not check length. Strings
        /// compare by value, so assigning an equal string is ignored.
        /// </summary>
        [SubSonicStringLength(255)]
        public string Value {
            get {
                return valueDbColumn;
            }
            set {
                if(valueDbColumn != value) {
                    var col = tbl.Columns.SingleOrDefault(x => x.Name == "Value");
                    if (col != null) {
                        var dirty = this.GetDirtyColumns();
                        if (!dirty.Any(x => x.Name == col.Name)) {
                            this.GetDirtyColumns().Add(col);
                        }
                    }
                    valueDbColumn = value;
                    OnPropertyChanged("Value");
                }
            }
        }
        private string valueDbColumn;

        /// <summary>
        /// DateTime.MinValue, the default, is what Add treats as not yet set before stamping the
        /// current time.
        /// </summary>
        public DateTime CreatedOn {
            get {
                return createdOnDbColumn;
            }
            set {
                if(createdOnDbColumn != value) {
                    var col = tbl.Columns.SingleOrDefault(x => x.Name == "CreatedOn");
                    if (col != null) {
                        var dirty = this.GetDirtyColumns();
                        if (!dirty.Any(x => x.Name == col.Name)) {
                            this.GetDirtyColumns().Add(col);
                        }
                    }
                    createdOnDbColumn = value;
                    OnPropertyChanged("CreatedOn");
                }
            }
        }
        private DateTime createdOnDbColumn;

        [SubSonicStringLength(255)]
        public string CreatedBy {
            get {
                return createdByDbColumn;
            }
            set {
                if(createdByDbColumn != value) {
                    var col = tbl.Columns.SingleOrDefault(x => x.Name == "CreatedBy");
                    if (col != null) {
                        var dirty = this.GetDirtyColumns();
                        if (!dirty.Any(x => x.Name == col.Name)) {
                            this.GetDirtyColumns().Add(col);
                        }
                    }
                    createdByDbColumn = value;
                    OnPropertyChanged("CreatedBy");
                }
            }
        }
        private string createdByDbColumn;

        /// <summary>
        /// Set by Add and by every Update; GetUpdateCommand sets it only when the column is not
        /// already dirty.
        /// </summary>
        public DateTime ModifiedOn {
            get {
                return modifiedOnDbColumn;
            }
            set {
                if(modifiedOnDbColumn != value) {
                    var col = tbl.Columns.SingleOrDefault(x => x.Name == "ModifiedOn");
                    if (col != null) {
                        var dirty = this.GetDirtyColumns();
                        if (!dirty.Any(x => x.Name == col.Name)) {
                            this.GetDirtyColumns().Add(col);
                        }
                    }
                    modifiedOnDbColumn = value;
                    OnPropertyChanged("ModifiedOn");
                }
            }
        }
        private DateTime modifiedOnDbColumn;

        [SubSonicStringLength(255)]
        public string ModifiedBy {
            get {
                return modifiedByDbColumn;
            }
            set {
                if(modifiedByDbColumn != value) {
                    var col = tbl.Columns.SingleOrDefault(x => x.Name == "ModifiedBy");
                    if (col != null) {
                        var dirty = this.GetDirtyColumns();
                        if (!dirty.Any(x => x.Name == col.Name)) {
                            this.GetDirtyColumns().Add(col);
                        }
                    }
                    modifiedByDbColumn = value;
                    OnPropertyChanged("ModifiedBy");
                }
            }
        }
        private string modifiedByDbColumn;

        #endregion

        #region Querying
        #region Queries Helper Methods

        /// <summary>
        /// A null or empty connection string selects the default context, and providerName is then
        /// ignored. Any other value builds a context for that connection. Each call returns a new
        /// repository.
        /// </summary>
        internal static IRepository<SerieValue> GetRepo(string connectionString, string providerName) {
            ROTOR_DB_dboDB _db;
		    if (String.IsNullOrEmpty(connectionString)) {
				_db = new ROTOR_DB_dboDB();
			}
			else {
				_db = new ROTOR_DB_dboDB(connectionString, providerName);
			}
            IRepository<SerieValue> _repo = new SubSonicRepository<SerieValue>(_db);
            return _repo;
        }
        internal static IRepository<SerieValue> GetRepo() {
            return GetRepo("", "");
        }

        /// <summary>
        /// A found record is marked loaded and not new, so a later Save updates it instead of
        /// inserting it; no match returns null.
        /// </summary>
        private static SerieValue SingleOrDefault(IRepository<SerieValue> repo, Expression<Func<SerieValue, bool>> expression) {
            var result = repo.Find(expression).FirstOrDefault();
            if (result != null) {
                result.SetIsLoaded(true);
                result.SetIsNew(false);
                return result;
            }
            return null;
        }

        public static SerieValue SingleOrDefault(Expression<Func<SerieValue, bool>> expression) {
            var repo = GetRepo();
            return (SerieValue.SingleOrDefault(repo, expression));
        }

        public static SerieValue SingleOrDefault(Expression<Func<SerieValue, bool>> expression, string connectionString, string providerName) {
            var repo = GetRepo(connectionString, providerName);
            return (SerieValue.SingleOrDefault(repo, expression));
        }
        /// <summary>
        /// Return one SerieValue or a new SerieValue
        /// </summary>
        /// <param name="repo">IRepository<SerieValue></param>
        /// <param name="expression">(x => x.<PropertyName> == <value>)</param>
        /// <returns>SerieValue instance</returns>
        private static SerieValue SingleOrNew(IRepository<SerieValue> repo, Expression<Func<SerieValue, bool>> expression) {
            // Same lookup and marking as SingleOrDefault; only the miss case differs.
            var result = repo.Find(expression).FirstOrDefault();
            if (result != null) {
                result.SetIsLoaded(true);
                result.SetIsNew(false);
                return result;
            }
            else {
                // This fallback record uses the default connection whatever repo was passed, and
                // carries no values from expression. It is new, so Save inserts it.
                // The overload that takes a connection string rebinds it to that database.
                result = new SerieValue();
                return result;
            }
        }

        /// <summary>
        /// Return one SerieValue or a new SerieValue
        /// </summary>
        /// <param name="expression">(x => x.<PropertyName> == <value>)</param>
        /// <returns>SerieValue instance</returns>
        public static SerieValue SingleOrNew(Expression<Func<SerieValue, bool>> expression) {
            var repo = GetRepo();
            return (SerieValue.SingleOrNew(repo, expression));
        }

        /// <summary>
        /// Return one SerieValue or a new SerieValue
        /// </summary>
        /// <param name="expression">(x => x.<PropertyName> == <value>)</param>
        /// <param name="connectionString">connection string</param>
        /// <param name="providerName">provider name</param>
        /// <returns>SerieValue instance</returns>
        public static SerieValue SingleOrNew(Expression<Func<SerieValue, bool>> expression, string connectionString, string providerName) {
            var repo = GetRepo(connectionString, providerName);
            SerieValue single = SingleOrNew(repo, expression);
            if (single.IsNew() && !String.IsNullOrEmpty(connectionString))
                single = new SerieValue(connectionString, providerName);
            return single;
        }
        /// <summary>
        /// Check if a particular SerieValue exists
        /// </summary>
        /// <param name="expression">(x => x.<PropertyName> == <value>)</param>
        /// <param name="connectionString">connection string</param>
        /// <param name="providerName">provider name</param>
        /// <returns>true/false</returns>
        public static bool Exists(Expression<Func<SerieValue, bool>> expression, string connectionString, string providerName) {
            // Runs Any over the full table query of a fresh repository, so the connection is
            // chosen the same way as in All.
            return All(connectionString, providerName).Any(expression);
        }
        public static bool Exists(Expression<Func<SerieValue, bool>> expression) {
            return All().Any(expression);
        }
        /// <summary>
        /// Materialises the matches into a list. The records come straight from the repository and
        /// are not marked loaded or not new here, unlike in SingleOrDefault.
        /// </summary>
        public static IList<SerieValue> Find(Expression<Func<SerieValue, bool>> expression) {
            var repo = GetRepo();
            return repo.Find(expression).ToList();
        }
        public static IList<SerieValue> Find(Expression<Func<SerieValue, bool>> expression, string connectionString, string providerName) {
            var repo = GetRepo(connectionString, providerName);
            return repo.Find(expression).ToList();
        }
        public static IQueryable<SerieValue> All(string connectionString, string providerName) {
            return GetRepo(connectionString, providerName).GetAll();
        }

        public static IQueryable<SerieValue> All() {
            return GetRepo().GetAll();
        }


        /// <summary>
        /// The GetPaged overloads pass sorting and paging straight to the repository and only
        /// choose the connection.
        /// </summary>
        public static PagedList<SerieValue> GetPaged(string sortBy, int pageIndex, int pageSize, string connectionString, string providerName) {
            return GetRepo(connectionString, providerName).GetPaged(sortBy, pageIndex, pageSize);
        }


        public static PagedList<SerieValue> GetPaged(string sortBy, int pageIndex, int pageSize) {
            return GetRepo().GetPaged(sortBy, pageIndex, pageSize);
        }


        public static PagedList<SerieValue> GetPaged(int pageIndex, int pageSize, string connectionString, string providerName) {
            return GetRepo(connectionString, providerName).GetPaged(pageIndex, pageSize);
        }


        public static PagedList<SerieValue> GetPaged(int pageIndex, int pageSize) {
            return GetRepo().GetPaged(pageIndex, pageSize);
        }

        #endregion

        #region Save/Update/Insert/Destroy
        /// <summary>
        /// Stamps ModifiedOn with the current time unless that column is already dirty, matched
        /// case-insensitively. It then builds the update command from this record without executing
        /// it.
        /// </summary>
        public DbCommand GetUpdateCommand() {
            if (!dirtyColumns.Any(x => x.Name.ToLower() == "modifiedon")) {
                this.ModifiedOn = DateTime.Now;
            }
            var upd = this.ToUpdateQuery(db.Provider).GetCommand().ToDbCommand();
            return upd;
        }

        /// <summary>
        /// Builds the command against this record's own provider and leaves the dirty list and
        /// flags unchanged, as GetDeleteCommand does.
        /// </summary>
        public DbCommand GetInsertCommand() {
            var ins = this.ToInsertQuery(db.Provider).GetCommand().ToDbCommand();
            return ins;
        }

        public DbCommand GetDeleteCommand() {
            var del = this.ToDeleteQuery(db.Provider).GetCommand().ToDbCommand();
            return del;
        }

		public void Update()
		{
            this.Update(db.DataProvider);
		}

        /// <summary>
        /// Uses the default connection and does not go through the instance Update, so ModifiedBy
        /// and ModifiedOn are not stamped here.
        /// </summary>
        public static void Update(IEnumerable<SerieValue> collection) {
			var repo = GetRepo();
			repo.Update(collection);
        }


        /// <summary>
        /// ModifiedBy is kept if already set, for example by Update(username). ModifiedOn is
        /// assigned before the dirty check. Its setter marks the column dirty whenever the time
        /// differs from the stored one and the schema has that column, so the check usually passes
        /// even when no other field changed.
        /// </summary>
        public void Update(IDataProvider provider) {
            if(String.IsNullOrEmpty(this.ModifiedBy)) this.ModifiedBy = Environment.UserInfo;
            this.ModifiedOn = DateTime.Now;
            if (this.dirtyColumns.Count > 0) {
                this.repo.Update(this, provider);
            }
        }
        
        public void Add() {
            Add(db.DataProvider);
        }

        /// <summary>
        /// Setting ModifiedBy first makes the empty check in Update(IDataProvider) keep the given
        /// name.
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
        /// Audit fields are filled before the insert so they are part of it; CreatedOn and the two
        /// user fields keep values already set. The key returned by the repository is written back
        /// through SetKeyValue, which dirties Id, so the dirty list is cleared only afterwards. The
        /// record then counts as stored and loaded, and the next Save updates it.
        /// </summary>
        public void Add(IDataProvider provider) {
            if (this.CreatedOn == DateTime.MinValue) this.CreatedOn = DateTime.Now;
            if (String.IsNullOrEmpty(this.CreatedBy)) this.CreatedBy = Environment.UserInfo;
            this.ModifiedOn = DateTime.Now;
            if (String.IsNullOrEmpty(this.ModifiedBy)) this.ModifiedBy = Environment.UserInfo;

            this.SetKeyValue(this.repo.Add(this, provider));
            dirtyColumns.Clear();
            this.isNew = false;
            this.isLoaded = true;
        }
        /// <summary>
        /// CreatedBy is set first so Add keeps it; ModifiedBy still falls back to
        /// Environment.UserInfo when empty.
        /// </summary>
        public void Add(string username) {
            this.CreatedBy = username;
            this.Add();
        }

        public void Add(string username, IDataProvider provider) {
            this.CreatedBy = username;
            this.Add(provider);
        }

        public void Save() {
            Save(db.DataProvider);
        }

        /// <summary>
        /// The isNew flag alone picks insert or update. A record loaded by a constructor or by
        /// SingleOrDefault is updated, and the new record from SingleOrNew's miss case is inserted.
        /// </summary>
        public void Save(IDataProvider provider) {
            if (this.isNew) {
                this.Add(provider);
            }
            else {
                this.Update(provider);
            }
        }
        /// <summary>
        /// Routes through the username forms of Add and Update, so the name goes to CreatedBy on an
        /// insert and to ModifiedBy on an update.
        /// </summary>
        public void Save(string username) {
            if (this.isNew) {
                this.Add(username);
            }
            else {
                this.Update(username);
            }
        }

        public void Save(string username, IDataProvider provider) {
            if (this.isNew) {
                this.Add(username, provider);
            }
            else {
                this.Update(username, provider);
            }
        }


        /// <summary>
        /// Deletes by the current key through this record's repository and returns the repository's
        /// result; isNew and isLoaded are left as they are.
        /// </summary>
        public int Delete(IDataProvider provider) {
            int result = this.repo.Delete(KeyValue(), provider);
            return result;
		}

        public void Delete() {
            this.Delete(db.DataProvider);
		}	

        /// <summary>
        /// Uses the default connection whatever database any instance was built on.
        /// </summary>
        public static int Delete(Expression<Func<SerieValue, bool>> expression) {
            var repo = GetRepo();
            return repo.DeleteMany(expression);
        }

        public void Load(IDataReader rdr) {
            Load(rdr, true);
        }

        /// <summary>
        /// Reads only the next row. When there is none, the record is marked not loaded and keeps
        /// its values. A mapping failure also marks it not loaded and is rethrown. The reader is
        /// disposed only when closeReader is true, which the one-argument overload passes.
        /// </summary>
        public void Load(IDataReader rdr, bool closeReader) {
            if (rdr.Read()) {
                try {
                    rdr.Load<SerieValue>(this);
                    this.SetIsNew(false);
                    this.SetIsLoaded(true);
                }
                catch {
                    this.SetIsLoaded(false);
                    throw;
                }
            }
            else {
                this.SetIsLoaded(false);
            }

            if (closeReader) rdr.Dispose();
        }
        #endregion
        #endregion
    }
}

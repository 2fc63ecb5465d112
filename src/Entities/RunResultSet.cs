/*
 * An active-record entity for one row of the RunResultSet table, which tracks its own new, loaded
 * and dirty state. Each instance holds its own database object and SubSonic repository, and the
 * column list it reads from that repository drives change tracking. Property setters add their
 * column to a dirty list and raise PropertyChanged, and Save sends the record to Add or Update
 * depending on whether it is new. Static members build a short-lived repository for each call and
 * run queries, paging and bulk deletes through it. The Result property loads the linked RunResult
 * row on demand through IdResult.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Linq.Expressions;
using SubSonic.Schema;
using SubSonic.DataProviders;
using System.Data.Common;
using SubSonic.Extensions;
using SubSonic.Query;
using SubSonic.Repository;
using SubSonic.SqlGeneration.Schema;

namespace DataAccess.Entities
{
    /// <summary>
	/// This is an ActiveRecord class which wraps the RunResultSet table.
	/// </summary>
	public class RunResultSet : IResultSetEntity, IBasicRecord, IActiveRecord, ILogRecord, System.ComponentModel.INotifyPropertyChanged
	{
        /// <summary>
        /// Raised by every column setter after the value changes and the column is marked dirty, so
        /// listeners never see an unchanged value.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null) PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
        /// <summary>
        /// True until a load or insert succeeds; Save uses it to choose between Add and Update, and
        /// Equals and GetHashCode use it to choose between key and reference identity.
        /// </summary>
        bool isNew;
        bool isLoaded;
        /// <summary>
        /// Columns changed since the last load, insert or update. Each name appears only once
        /// because the setters check for it before adding.
        /// </summary>
        List<IColumn> dirtyColumns;

        protected readonly ROTOR_DB_dboDB db;

        ITable tbl;
        IRepository<RunResultSet> repo;

        /// <summary>
        /// Must run after repo is assigned, because tbl comes from repo.GetTable() and every setter
        /// looks its column up in tbl. The constructors assign db and repo first for this reason.
        /// </summary>
        private void Init()
        {
            dirtyColumns = new List<IColumn>();
            tbl = repo.GetTable();
            SetIsNew(true);
        }
        public bool IsNew()
        {
            return this.isNew;
        }
        [SubSonicIgnore()]
        public bool IsNewProperty
        {
            get{ return isNew; }
        }

        public void SetIsNew(bool state)
        {
            isNew = state;
        }
        public bool IsLoaded()
        {
            return this.isLoaded;
        }
        public void SetIsLoaded(bool state)
        {
            isLoaded = state;
        }
        /// <summary>
        /// Any setter that changes a value makes this true. Only Update (when it sends the row) and
        /// Add clear the list.
        /// </summary>
        public bool IsDirty()
        {
            return this.dirtyColumns.Count > 0;
        }
        /// <summary>
        /// Returns the live list rather than a copy, so callers that modify it change what Update
        /// sees.
        /// </summary>
        public List<IColumn> GetDirtyColumns()
        {
            return dirtyColumns;
        }
        public IList<IColumn> Columns
        {
            get
            {
                return this.tbl.Columns;
            }
        }
		public RunResultSet(string connectionString, string providerName)
		{
			db = new ROTOR_DB_dboDB(connectionString, providerName);
            repo = new SubSonicRepository<RunResultSet>(db);
			Init();
		}

        public RunResultSet()
		{
            db = new ROTOR_DB_dboDB();
            repo = new SubSonicRepository<RunResultSet>(db);
            Init();
		}
        /// <summary>
        /// Runs the parameterless constructor first, then fills this instance from the first row
        /// that matches. The record counts as not new only when a row was found, so an unmatched
        /// expression leaves a blank new record that Save would insert.
        /// </summary>
        public RunResultSet(Expression<Func<RunResultSet, bool>> expression)
            : this()
		{
            SetIsLoaded(repo.Load<RunResultSet>(this, expression));
            if (isLoaded) {
                SetIsNew(false);
                
            }
		}
        /// <summary>
        /// An empty or null connection string selects the parameterless ROTOR_DB_dboDB constructor,
        /// and providerName is then ignored. Each call builds a new database object and repository.
        /// </summary>
        internal static IRepository<RunResultSet> GetRepo(string connectionString, string providerName)
        {
            ROTOR_DB_dboDB _db;
            if (String.IsNullOrEmpty(connectionString)) {
                _db = new ROTOR_DB_dboDB();
            }else {
                _db = new ROTOR_DB_dboDB(connectionString, providerName);
            }
            IRepository<RunResultSet> _repo = new SubSonicRepository<RunResultSet>(_db);
            return _repo;
        }
        internal static IRepository<RunResultSet> GetRepo()
        {
            return GetRepo("", "");
        }



        /// <summary>
        /// Takes the first match, so several matching rows do not cause an error. A found record is
        /// marked loaded and not new so that a later Save runs an update, and null is returned when
        /// nothing matches.
        /// </summary>
        static RunResultSet SingleOrDefault(IRepository<RunResultSet> repo, System.Linq.Expressions.Expression<Func<RunResultSet, bool>> expression)
        {
            RunResultSet single = repo.Find(expression).FirstOrDefault();
            if (single != null){
                single.SetIsLoaded(true);
                single.SetIsNew(false);
                return single;
            }
            return null;
        }

        public static RunResultSet SingleOrDefault(System.Linq.Expressions.Expression<Func<RunResultSet, bool>> expression)
        {
            IRepository<RunResultSet> repo = GetRepo();
            return SingleOrDefault(repo, expression);
        }
        public static RunResultSet SingleOrDefault(System.Linq.Expressions.Expression<Func<RunResultSet, bool>> expression, string connectionString, string providerName)
        {
            IRepository<RunResultSet> repo = GetRepo(connectionString, providerName);
            return SingleOrDefault(repo, expression);
        }

        /// <summary>
        /// Works like SingleOrDefault, but when nothing matches it returns a record built with the
        /// parameterless constructor. That record is new and uses the default database even when
        /// the caller passed a connection string.
        /// </summary>
        static RunResultSet SingleOrNew(IRepository<RunResultSet> repo, System.Linq.Expressions.Expression<Func<RunResultSet, bool>> expression)
        {
            RunResultSet single = repo.Find(expression).FirstOrDefault();
            if (single != null){
                single.SetIsLoaded(true);
                single.SetIsNew(false);
                return single;
            }
            return new RunResultSet();
        }

        public static RunResultSet SingleOrNew(System.Linq.Expressions.Expression<Func<RunResultSet, bool>> expression)
        {
            IRepository<RunResultSet> repo = GetRepo();
            return SingleOrNew(repo, expression);
        }
        public static RunResultSet SingleOrNew(System.Linq.Expressions.Expression<Func<RunResultSet, bool>> expression, string connectionString, string providerName)
        {
            IRepository<RunResultSet> repo = GetRepo(connectionString, providerName);
            return SingleOrNew(repo, expression);
        }

        /// <summary>
        /// Applies the predicate to the IQueryable from All, so the existence check runs as a query
        /// and no rows are loaded into objects.
        /// </summary>
        public static bool Exists(System.Linq.Expressions.Expression<Func<RunResultSet, bool>> expression, string connectionString, string providerName)
        {
            return RunResultSet.All(connectionString, providerName).Any(expression);
        }
        public static bool Exists(System.Linq.Expressions.Expression<Func<RunResultSet, bool>> expression)
        {
            return RunResultSet.All().Any(expression);
        }

		/// <summary>
		/// Runs the query at once with ToList, so the result no longer depends on the temporary
		/// repository.
		/// </summary>
		public static IList<RunResultSet> Find(System.Linq.Expressions.Expression<Func<RunResultSet, bool>> expression)
        {
			IRepository<RunResultSet> repo = GetRepo();
            return repo.Find(expression).ToList();
        }
        public static IList<RunResultSet> Find(System.Linq.Expressions.Expression<Func<RunResultSet, bool>> expression, string connectionString, string providerName)
        {
			IRepository<RunResultSet> repo = GetRepo(connectionString, providerName);
            return repo.Find(expression).ToList();
        }
        public static IQueryable<RunResultSet> All(string connectionString, string providerName)
        {
            return GetRepo(connectionString, providerName).GetAll();
        }

        public static IQueryable<RunResultSet> All()
        {
            return GetRepo().GetAll();
        }
		/// <summary>
		/// Forwards to the repository's GetPaged with the given sortBy, pageIndex and pageSize,
		/// after building the repository from the connection string as GetRepo does.
		/// </summary>
		public static PagedList<RunResultSet> GetPaged(string sortBy, int pageIndex, int pageSize, string connectionString, string providerName)
        {
           return GetRepo(connectionString, providerName).GetPaged(sortBy, pageIndex, pageSize);
        }

        public static PagedList<RunResultSet> GetPaged(string sortBy, int pageIndex, int pageSize)
        {
           return GetRepo().GetPaged(sortBy, pageIndex, pageSize);
        }
        
        public static PagedList<RunResultSet> GetPaged(int pageIndex, int pageSize, string connectionString, string providerName)
        {
           return GetRepo(connectionString, providerName).GetPaged(pageIndex, pageSize);
        }

        public static PagedList<RunResultSet> GetPaged(int pageIndex, int pageSize)
        {
           return GetRepo().GetPaged(pageIndex, pageSize);
        }

        /// <summary>
        /// The casts to object stop this operator from calling itself on null checks. Two
        /// references to the same object, or two nulls, are equal; one null is not. Otherwise
        /// Equals decides.
        /// </summary>
        public static bool operator ==(RunResultSet a, RunResultSet b)
        {
            if (ReferenceEquals(a, b))
            {
                return true;
            }

            if ((object)a == null || (object)b == null)
            {
                return false;
            }

            return a.Equals(b);
        }

        public static bool operator !=(RunResultSet a, RunResultSet b)
        {      
            return !(a == b); 
        }

        public string KeyName()
        {
			return "Id";
		}

		public object KeyValue()
		{
			return this.Id;
		}

		/// <summary>
		/// Null and DBNull are ignored and leave Id unchanged. Other values are converted to long
		/// and written through reflection on the property named by KeyName, so the Id setter runs
		/// and marks Id dirty; for example a decimal 42 returned by an insert becomes Id 42L.
		/// </summary>
		public void SetKeyValue(object value)
		{
			if (value != null && value != DBNull.Value)
			{
                object result = value.ChangeTypeTo<long>();
				this.GetType().GetProperty(KeyName()).SetValue(this, result, null);
			}
		}
        
		/// <summary>
		/// Shows ResultValue when it is set and falls back to the type name otherwise.
		/// </summary>
		public override string ToString()
        {
            if (this.ResultValue != null) {
                return this.ResultValue.ToString();
            }
            return base.ToString();
        }
        /// <summary>
        /// Compares keys only when this record is not new. A new record, such as one whose Id is
        /// still 0, is equal only to itself, so unsaved rows never match each other.
        /// </summary>
        public override bool Equals(object obj)
		{
            if (obj is RunResultSet && this.KeyValue() != null && !this.isNew)
				return this.KeyValue().Equals(((RunResultSet)obj).KeyValue());
            return base.Equals(obj);
		}

		/// <summary>
		/// Follows the same rule as Equals, key hash once saved and object hash while new, so equal
		/// records hash the same. The hash of a record changes when Add makes it not new.
		/// </summary>
		public override int GetHashCode()
		{
            if (!this.isNew && this.KeyValue() != null)
				return this.KeyValue().GetHashCode();
            return base.GetHashCode();
        }

        public string DescriptorValue()
        {
            if (this.ResultValue != null) {
                return this.ResultValue.ToString();
            }
            return string.Empty;
        }

        public string DescriptorColumn()
        {
            return "ResultValue";
        }

        public static string GetKeyColumn()
        {
            return "Id";
        }
        public static string GetDescriptorColumn()
        {
            return "ResultValue";
        }

		private RunResult resultDbColumn = null;
        private long idDbColumn;
        [SubSonicPrimaryKey()]
		public long Id
		{
			get
			{
				return this.idDbColumn;
			}
			set {
				if (this.idDbColumn != value)
				{
				    this.idDbColumn = value;
                    // A column that tbl does not contain is not tracked but still raises
                    // PropertyChanged. The Any check stops a column from being added twice when it
                    // is set more than once.
                    IColumn col = this.tbl.Columns.SingleOrDefault(x => x.Name == "Id");
                    if (col != null && !this.GetDirtyColumns().Any(csl => csl.Name == col.Name)){
                        this.GetDirtyColumns().Add(col);
                    }
				    this.OnPropertyChanged("Id");
                }
    		}
		}
        /// <summary>
        /// Caches the linked row and fetches it again through RunResult.SingleOrDefault when the
        /// cache is empty or its Id no longer equals IdResult. For example, after IdResult changes
        /// from 5 to 7 the next read queries Id 7. The fetch can return null when no row matches.
        /// </summary>
        public RunResult Result
        {
            get
            {
                if (resultDbColumn == null || resultDbColumn.Id != idResultDbColumn) {
                    resultDbColumn = RunResult.SingleOrDefault(x => x.Id == this.idResultDbColumn);
                }
                return resultDbColumn;
            }
            set {
                // Clearing the link stores -1 in IdResult, which marks IdResult dirty and empties
                // the cache.
                if (value == null) {
                    IdResult = -1;
                    resultDbColumn = null;
                    return;
                }
                // Assigns IdResult before the cache so that the dirty mark and change event for
                // IdResult are raised even when a linked object is supplied.
                IdResult = value.Id;
                resultDbColumn = value;
            }
        }

        private long idResultDbColumn;
        public long IdResult
		{
			get
			{
				return this.idResultDbColumn;
			}
			set {
				if (this.idResultDbColumn != value)
				{
				    this.idResultDbColumn = value;
                    IColumn col = this.tbl.Columns.SingleOrDefault(x => x.Name == "IdResult");
                    if (col != null && !this.GetDirtyColumns().Any(csm => csm.Name == col.Name)){
                        this.GetDirtyColumns().Add(col);
                    }
				    this.OnPropertyChanged("IdResult");
                }
    		}
		}

        private string resultValueDbColumn;
        [SubSonicStringLength(65535)]
        public string ResultValue
		{
			get
			{
				return this.resultValueDbColumn;
			}
			set {
				if (this.resultValueDbColumn != value)
				{
				    this.resultValueDbColumn = value;
                    IColumn col = this.tbl.Columns.SingleOrDefault(x => x.Name == "ResultValue");
                    if (col != null && !this.GetDirtyColumns().Any(csn => csn.Name == col.Name)){
                        this.GetDirtyColumns().Add(col);
                    }
				    this.OnPropertyChanged("ResultValue");
                }
    		}
		}

        /// <summary>
        /// Stored as an int flag rather than a bool, so any nonzero value is kept as it is.
        /// </summary>
        private int isErrorDbColumn;
        public int IsError
		{
			get
			{
				return this.isErrorDbColumn;
			}
			set {
				if (this.isErrorDbColumn != value)
				{
				    this.isErrorDbColumn = value;
                    IColumn col = this.tbl.Columns.SingleOrDefault(x => x.Name == "IsError");
                    if (col != null && !this.GetDirtyColumns().Any(cso => cso.Name == col.Name)){
                        this.GetDirtyColumns().Add(col);
                    }
				    this.OnPropertyChanged("IsError");
                }
    		}
		}

        private string errorMessageDbColumn;
        [SubSonicNullString()]
        [SubSonicStringLength(65535)]
        public string ErrorMessage
		{
			get
			{
				return this.errorMessageDbColumn;
			}
			set {
				if (this.errorMessageDbColumn != value)
				{
				    this.errorMessageDbColumn = value;
                    IColumn col = this.tbl.Columns.SingleOrDefault(x => x.Name == "ErrorMessage");
                    if (col != null && !this.GetDirtyColumns().Any(csp => csp.Name == col.Name)){
                        this.GetDirtyColumns().Add(col);
                    }
				    this.OnPropertyChanged("ErrorMessage");
                }
    		}
		}

        /// <summary>
        /// DateTime.MinValue, the default, is what Add treats as "not set yet" when it fills in the
        /// creation time.
        /// </summary>
        private DateTime createdOnDbColumn;
        public DateTime CreatedOn
		{
			get
			{
				return this.createdOnDbColumn;
			}
			set {
				if (this.createdOnDbColumn != value)
				{
				    this.createdOnDbColumn = value;
                    IColumn col = this.tbl.Columns.SingleOrDefault(x => x.Name == "CreatedOn");
                    if (col != null && !this.GetDirtyColumns().Any(csq => csq.Name == col.Name)){
                        this.GetDirtyColumns().Add(col);
                    }
				    this.OnPropertyChanged("CreatedOn");
                }
    		}
		}

        private DateTime modifiedOnDbColumn;
        public DateTime ModifiedOn
		{
			get
			{
				return this.modifiedOnDbColumn;
			}
			set {
				if (this.modifiedOnDbColumn != value)
				{
				    this.modifiedOnDbColumn = value;
                    IColumn col = this.tbl.Columns.SingleOrDefault(x => x.Name == "ModifiedOn");
                    if (col != null && !this.GetDirtyColumns().Any(csr => csr.Name == col.Name)){
                        this.GetDirtyColumns().Add(col);
                    }
				    this.OnPropertyChanged("ModifiedOn");
                }
    		}
		}

        private string createdByDbColumn;
        [SubSonicStringLength(255)]
        public string CreatedBy
		{
			get
			{
				return this.createdByDbColumn;
			}
			set {
				if (this.createdByDbColumn != value)
				{
				    this.createdByDbColumn = value;
                    IColumn col = this.tbl.Columns.SingleOrDefault(x => x.Name == "CreatedBy");
                    if (col != null && !this.GetDirtyColumns().Any(css => css.Name == col.Name)){
                        this.GetDirtyColumns().Add(col);
                    }
				    this.OnPropertyChanged("CreatedBy");
                }
    		}
		}

        private string modifiedByDbColumn;
        [SubSonicStringLength(255)]
        public string ModifiedBy
		{
			get
			{
				return this.modifiedByDbColumn;
			}
			set {
				if (this.modifiedByDbColumn != value)
				{
				    this.modifiedByDbColumn = value;
                    IColumn col = this.tbl.Columns.SingleOrDefault(x => x.Name == "ModifiedBy");
                    if (col != null && !this.GetDirtyColumns().Any(cst => cst.Name == col.Name)){
                        this.GetDirtyColumns().Add(col);
                    }
				    this.OnPropertyChanged("ModifiedBy");
                }
    		}
		}

        private long idTestDbColumn = 0;
        public long IdTest
		{
			get
			{
				return this.idTestDbColumn;
			}
			set {
				if (this.idTestDbColumn != value)
				{
				    this.idTestDbColumn = value;
                    IColumn col = this.tbl.Columns.SingleOrDefault(x => x.Name == "IdTest");
                    if (col != null && !this.GetDirtyColumns().Any(csu => csu.Name == col.Name)){
                        this.GetDirtyColumns().Add(col);
                    }
				    this.OnPropertyChanged("IdTest");
                }
    		}
		}

        private long? idEnumDbColumn;
        /// <summary>
        /// The comparison is lifted over nullable values, so a change from null to a value or back
        /// counts as a change and marks the column dirty.
        /// </summary>
        public long? IdEnum
		{
			get
			{
				return this.idEnumDbColumn;
			}
			set {
				if (this.idEnumDbColumn != value)
				{
				    this.idEnumDbColumn = value;
                    IColumn col = this.tbl.Columns.SingleOrDefault(x => x.Name == "IdEnum");
                    if (col != null && !this.GetDirtyColumns().Any(csv => csv.Name == col.Name)){
                        this.GetDirtyColumns().Add(col);
                    }
				    this.OnPropertyChanged("IdEnum");
                }
    		}
		}       
        /// <summary>
        /// Stamps ModifiedOn with the current time unless it was already changed, so the command
        /// also writes the modification time. Calling this method therefore alters the record.
        /// </summary>
        public DbCommand GetUpdateCommand()
        {
            if (!this.dirtyColumns.Any(x => x.Name.ToLower() == "modifiedon")) {
                this.ModifiedOn = DateTime.Now;
            }
            return this.ToUpdateQuery(db.Provider).GetCommand().ToDbCommand();
        }
        public DbCommand GetInsertCommand()
        {
            return this.ToInsertQuery(db.Provider).GetCommand().ToDbCommand();
        }
        public DbCommand GetDeleteCommand()
        {
            return this.ToDeleteQuery(db.Provider).GetCommand().ToDbCommand();
        }

        public void Update()
        {
            Update(db.DataProvider);
        }
		public static void Update(IEnumerable<RunResultSet> collection)
        {
            GetRepo().Update(collection);
        }

		/// <summary>
		/// Fills ModifiedBy from Environment.UserInfo only when it is empty, and always sets
		/// ModifiedOn to now. Because ModifiedOn is assigned just before the dirty check, the check
		/// passes whenever that assignment changes the stored value. The dirty list is cleared only
		/// after the repository update returns.
		/// </summary>
		public void Update(IDataProvider provider)
        {
            if (String.IsNullOrEmpty(this.ModifiedBy)) this.ModifiedBy = Environment.UserInfo;
            this.ModifiedOn = DateTime.Now;
            if (dirtyColumns.Count > 0)
            {
                repo.Update(this, provider);
                dirtyColumns.Clear();
            }
        }
        public void Add()
        {
            Add(db.DataProvider);
        }
        /// <summary>
        /// Setting ModifiedBy before the update keeps the empty-value default in
        /// Update(IDataProvider) from replacing it.
        /// </summary>
        public void Update(string username)
        {
            this.ModifiedBy=username;
            this.Update();
        }

        public void Update(string username, IDataProvider provider)
        {
            this.ModifiedBy=username;
            this.Update(provider);
        }

        /// <summary>
        /// Fills the audit fields first, so they are marked dirty and included in the insert:
        /// CreatedOn only when it is still MinValue, and CreatedBy and ModifiedBy only when they
        /// are empty. The key returned by the repository is then written to Id, which marks Id
        /// dirty. For that reason the dirty list is cleared afterwards, and the record then counts
        /// as loaded and not new.
        /// </summary>
        public void Add(IDataProvider provider)
        {
            if (this.CreatedOn == DateTime.MinValue) this.CreatedOn=DateTime.Now;
            if (String.IsNullOrEmpty(this.CreatedBy)) this.CreatedBy = Environment.UserInfo;
            this.ModifiedOn=DateTime.Now;
            if (String.IsNullOrEmpty(this.ModifiedBy)) this.ModifiedBy = Environment.UserInfo;

            this.SetKeyValue(repo.Add(this, provider));
            dirtyColumns.Clear();
            isNew = false;
            isLoaded = true;
        }

        public void Add(string username)
        {
            this.CreatedBy=username;
            this.Add();
        }

        public void Add(string username, IDataProvider provider)
        {
            this.CreatedBy=username;
            this.Add(provider);
        }
        public void Save()
        {
            Save(db.DataProvider);
        }
        /// <summary>
        /// New records are inserted and all others updated. This is why a record found through
        /// SingleOrDefault or the expression constructor updates on Save instead of inserting a
        /// copy.
        /// </summary>
        public void Save(IDataProvider provider)
        {
            if (isNew)
                Add(provider);
            else
                Update(provider);
        }
        public void Save(string username)
        {
            if (isNew)
                Add(username);
            else
                Update(username);
        }

        public void Save(string username, IDataProvider provider)
        {
            if (isNew)
                Add(username,provider);
            else
                Update(username, provider);
        }

        /// <summary>
        /// Deletes the row whose key equals Id and returns the repository's count. The instance
        /// keeps its flags, so a later Save would run an update, not an insert.
        /// </summary>
        public int Delete(IDataProvider provider)
        {
            return repo.Delete(KeyValue(), provider);
        }
        public void Delete()
        {
            Delete(db.DataProvider);
        }
        /// <summary>
        /// Deletes every row that matches, through a repository on the default database, and
        /// returns the repository's count.
        /// </summary>
        public static int Delete(Expression<Func<RunResultSet, bool>> expression)
        {
            IRepository<RunResultSet> repo = GetRepo();
            return repo.DeleteMany(expression);
        }

        public void Load(IDataReader rdr)
        {
            Load(rdr, true);
        }

        /// <summary>
        /// Reads at most one row. When the reader has no row the record is only marked not loaded
        /// and its values stay as they were. When filling from the row throws, the record is marked
        /// not loaded and the exception is rethrown before the dispose step, so the reader is left
        /// open in that case.
        /// </summary>
        public void Load(IDataReader rdr, Boolean closeReader)
        {
            if (rdr.Read()){
                try{
                    rdr.Load(this);
                    isNew = false;
                    isLoaded = true;
                }catch{
                    isLoaded = false;
                    throw;
                }
            }else{
                isLoaded = false;
            }
            if(closeReader)
                rdr.Dispose();
        }
	}
}

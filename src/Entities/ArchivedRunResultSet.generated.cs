/*
 * Represents one table row as an active-record object built on SubSonic. Static helpers build a
 * fresh repository on each call to query, page, test for matches and bulk-delete rows, while
 * instance methods insert, update, delete or load the row itself. Each instance holds its own
 * database object, repository, fetched table schema and a list of dirty columns, which the
 * property setters fill and Add and Update clear. The isNew and isLoaded flags decide whether Save
 * inserts or updates, and whether equality and hashing use Id or the object reference. Result
 * lazily fetches a related ArchivedRunResult by IdResult and caches it.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Data;
using SubSonic.Schema;
using SubSonic.DataProviders;
using SubSonic.Extensions;
using System.Data.Common;
using System.Linq.Expressions;
using System.Collections.Generic;
using SubSonic.Query;
using SubSonic.Repository;
using SubSonic.SqlGeneration.Schema;

namespace DataAccess.Entities
{
    /// <summary>
    /// Table: ArchivedRunResultSet
    /// Primary Key: Id
    /// </summary>
	public class ArchivedRunResultSet: IBasicRecord, IActiveRecord, INotifyPropertyChanged
	{
	    private bool isNew;
	    private bool isLoaded;
	    /// <summary>
	    /// Columns changed since the last insert or update; each appears at most once because the
	    /// setters check by name before adding.
	    /// </summary>
	    private List<IColumn> dirtyColumns;
	    protected readonly ROTOR_DB_dboDB db;
	    private ITable tbl;
	    /// <summary>
	    /// Per-instance repository that Add, Update, Delete and the loading constructor go through;
	    /// Init reads the table schema from it, so it must be assigned before Init runs.
	    /// </summary>
	    private IRepository<ArchivedRunResultSet> repo;
	    private long idDbColumn;
	    private long idResultDbColumn;
	    private string resultValueDbColumn;
	    private int isErrorDbColumn;
	    private string errorMessageDbColumn;

	    public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raised only by the property setters, and only when the new value differs from the stored
        /// one.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName) {
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        } 
        public bool IsNew(){
		    return isNew;
		}	    
		    
		[SubSonicIgnore]
	    public bool IsNewProperty
	    {
		    get
		    {
			    return isNew;
		    }
	    }
		/// <summary>
		/// Save reads this flag: true makes Save insert, false makes it update.
		/// </summary>
		public void SetIsNew(bool state){
		    isNew = state;
		}
		
		public bool IsLoaded(){
		    return isLoaded;
		}
		
		public void SetIsLoaded(bool state){
		    isLoaded = state;
		}
		
		/// <summary>
		/// Update(IDataProvider) writes only when this is true, so saving a loaded record with no
		/// changed properties sends nothing to the database.
		/// </summary>
		public bool IsDirty() {
            return dirtyColumns.Count > 0; 
        }
        /// <summary>
        /// Returns the live list, not a copy, so adding or removing entries changes what a later
        /// Update does.
        /// </summary>
        public List<IColumn> GetDirtyColumns() {
            return dirtyColumns;
        }
        
        public IList<IColumn> Columns { get { return tbl.Columns; } }   
            
        /// <summary>
        /// Starts every instance as new with no dirty columns; the loading constructor and Add
        /// clear isNew afterwards.
        /// </summary>
        private void Init()
        {
            dirtyColumns = new List<IColumn>();
            tbl = repo.GetTable();
            
            SetIsNew(true);
        }
        #region ctors
        
        public ArchivedRunResultSet(string connectionString, string providerName)
	    {
            db = new ROTOR_DB_dboDB(connectionString, providerName);
            repo = new SubSonicRepository<ArchivedRunResultSet>(db);
            Init();
	    }
		    
        public ArchivedRunResultSet()
        {
            db = new ROTOR_DB_dboDB();
            repo = new SubSonicRepository<ArchivedRunResultSet>(db);
            Init();
        }
        
		/// <summary>
		/// Runs the parameterless constructor first so repo exists, then fills this instance from
		/// the first matching row. If nothing matches, it stays new with default field values, and
		/// Save would insert it.
		/// </summary>
		public ArchivedRunResultSet(Expression<Func<ArchivedRunResultSet, bool>> expression):this()
        {
            SetIsLoaded(repo.Load<ArchivedRunResultSet>(this, expression));
            if (isLoaded) {
                SetIsNew(false);
            }
        }
        #endregion

        #region Repo

        /// <summary>
        /// A null or empty connection string selects the parameterless database, and providerName
        /// is then ignored; GetRepo() relies on this by passing empty strings.
        /// </summary>
        internal static IRepository<ArchivedRunResultSet> GetRepo(string connectionString, string providerName)
        {
            var db = string.IsNullOrEmpty(connectionString)
                ? new ROTOR_DB_dboDB()
                : new ROTOR_DB_dboDB(connectionString, providerName);
                
            IRepository<ArchivedRunResultSet> repo = new SubSonicRepository<ArchivedRunResultSet>(db);
            return repo;
        }

        internal static IRepository<ArchivedRunResultSet> GetRepo()
        {
            return GetRepo("", "");
        }	
        /// <summary>
        /// A row found by a query already exists in the table, so it is marked loaded and not new;
        /// without this, Save would try to insert it again.
        /// </summary>
        private static ArchivedRunResultSet SingleOrDefault(IRepository<ArchivedRunResultSet> repo, Expression<Func<ArchivedRunResultSet, bool>> expression)
        {
           var result = repo.Find(expression).FirstOrDefault();
           if (result != null) {
                result.SetIsLoaded(true);
                result.SetIsNew(false);
                return result;
           }
           return null;
        }
        
        public static ArchivedRunResultSet SingleOrDefault(Expression<Func<ArchivedRunResultSet, bool>> expression)
        {
            var repo = GetRepo();
            return SingleOrDefault(repo, expression);
        }
        public static ArchivedRunResultSet SingleOrDefault(Expression<Func<ArchivedRunResultSet, bool>> expression, string connectionString, string providerName)
        {
            var repo = GetRepo(connectionString, providerName);
            return SingleOrDefault(repo, expression);
        }
        
        /// <summary>
        /// When nothing matches, the returned instance is new and unsaved and uses the
        /// parameterless database, whichever overload was called.
        /// The overload that takes a connection string rebinds it to that database.
        /// </summary>
        private static ArchivedRunResultSet SingleOrNew(IRepository<ArchivedRunResultSet> repo, Expression<Func<ArchivedRunResultSet, bool>> expression)
        {
           var result = repo.Find(expression).FirstOrDefault();
           if (result != null) {
                result.SetIsLoaded(true);
                result.SetIsNew(false);
                return result;
           }
           return new ArchivedRunResultSet();
        }
        
        public static ArchivedRunResultSet SingleOrNew(Expression<Func<ArchivedRunResultSet, bool>> expression)
        {
            var repo = GetRepo();
            return SingleOrNew(repo, expression);
        }
        /// <summary>
        /// For example, with a non-empty connection string and no match, the default-database
        /// instance from the private overload is discarded and replaced by one bound to the given
        /// connection.
        /// </summary>
        public static ArchivedRunResultSet SingleOrNew(Expression<Func<ArchivedRunResultSet, bool>> expression, string connectionString, string providerName)
        {
            var repo = GetRepo(connectionString, providerName);
            ArchivedRunResultSet single = SingleOrNew(repo, expression);
            if (single.IsNew() && !String.IsNullOrEmpty(connectionString))
                single = new ArchivedRunResultSet(connectionString, providerName);
            return single;
        }
            
        /// <summary>
        /// The predicate goes to IQueryable.Any on the repository's query rather than being run
        /// over loaded rows in memory.
        /// </summary>
        public static bool Exists(Expression<Func<ArchivedRunResultSet, bool>> expression, string connectionString, string providerName)
        {
            return All(connectionString, providerName).Any<ArchivedRunResultSet>(expression);
        }
        
        public static bool Exists(Expression<Func<ArchivedRunResultSet, bool>> expression) {
            return All().Any<ArchivedRunResultSet>(expression);
        }
                
		public static IList<ArchivedRunResultSet> Find(Expression<Func<ArchivedRunResultSet, bool>> expression)
        {
            var repo = GetRepo();
            return repo.Find(expression).ToList();   
        }
        
        public static IList<ArchivedRunResultSet> Find(Expression<Func<ArchivedRunResultSet, bool>> expression, string connectionString, string providerName)
        {
            var repo = GetRepo(connectionString, providerName);
            return repo.Find(expression).ToList();
        }	
		public static IQueryable<ArchivedRunResultSet> All(string connectionString, string providerName)
        {
            return GetRepo(connectionString, providerName).GetAll();
        }

        public static IQueryable<ArchivedRunResultSet> All() 
        {
            return GetRepo().GetAll();
        }

        /// <summary>
        /// sortBy, pageIndex and pageSize are passed unchanged to the repository's GetPaged; no
        /// range checks are made here.
        /// </summary>
        public static PagedList<ArchivedRunResultSet> GetPaged(string sortBy, int pageIndex, int pageSize, string connectionString, string providerName)
        {
            return GetRepo(connectionString, providerName).GetPaged(sortBy, pageIndex, pageSize);
        }

        public static PagedList<ArchivedRunResultSet> GetPaged(string sortBy, int pageIndex, int pageSize)
        {
            return GetRepo().GetPaged(sortBy, pageIndex, pageSize);
        }

        public static PagedList<ArchivedRunResultSet> GetPaged(int pageIndex, int pageSize, string connectionString, string providerName)
        {
            return GetRepo(connectionString, providerName).GetPaged(pageIndex, pageSize);
        }
        
        public static PagedList<ArchivedRunResultSet> GetPaged(int pageIndex, int pageSize)
        {
            return GetRepo().GetPaged(pageIndex, pageSize);
        }
        
        
        /// <summary>
        /// Both null or the same reference gives true; exactly one null gives false; otherwise the
        /// result comes from Equals. The casts to object keep the null checks from calling this
        /// operator again.
        /// </summary>
        public static bool operator ==(ArchivedRunResultSet a, ArchivedRunResultSet b)
        {
            if(ReferenceEquals(a,b))
            {
                return true;
            }
            
            if((object)a == null || (object)b == null)
            {
                return false;
            }

			return a.Equals(b);
        }
        
        public static bool operator !=(ArchivedRunResultSet a, ArchivedRunResultSet b)
        {
            return !(a == b);
        }        
        #endregion
        #region Props
        
        [SubSonicPrimaryKey]
        public long Id 
	    {
		    get
		    {
			    return this.idDbColumn;
		    }
		    // Every setter follows one pattern: skip when the value is unchanged, store it, add
		    // the matching schema column to the dirty list once, then raise PropertyChanged. A
		    // column name missing from the schema still stores the value, but Update will not see
		    // it as changed.
		    set
		    {
			    if(this.idDbColumn != value)
			    {
				    this.idDbColumn = value;
				    var _ormTable = tbl;
				    var _ormCol = _ormTable.Columns.SingleOrDefault(x => x.Name == "Id");
				    if(_ormCol != null)
				    {
					    var changedColumns = this.GetDirtyColumns();
					    var exists = changedColumns.Any(y => y.Name == _ormCol.Name);
					    if(!exists)
					    {
						    GetDirtyColumns().Add(_ormCol);
					    }
				    }
				    OnPropertyChanged("Id");
			    }
		    }
	    }
	    
        public long IdResult 
	    {
		    get
		    {
			    return this.idResultDbColumn;
		    }
		    set
		    {
			    if(this.idResultDbColumn != value)
			    {
				    this.idResultDbColumn = value;
				    var _ormTable = tbl;
				    var _ormCol = _ormTable.Columns.SingleOrDefault(x => x.Name == "IdResult");
				    if(_ormCol != null)
				    {
					    var changedColumns = this.GetDirtyColumns();
					    var exists = changedColumns.Any(y => y.Name == _ormCol.Name);
					    if(!exists)
					    {
						    GetDirtyColumns().Add(_ormCol);
					    }
				    }
				    OnPropertyChanged("IdResult");
			    }
		    }
	    }
	    
	    [SubSonicLongString]
        public string ResultValue 
	    {
		    get
		    {
			    return this.resultValueDbColumn;
		    }
		    set
		    {
			    // Plain string comparison: assigning null over a non-null value, or the reverse,
			    // counts as a change and marks the column dirty.
			    if(this.resultValueDbColumn != value)
			    {
				    this.resultValueDbColumn = value;
				    var _ormTable = tbl;
				    var _ormCol = _ormTable.Columns.SingleOrDefault(x => x.Name == "ResultValue");
				    if(_ormCol != null)
				    {
					    var changedColumns = this.GetDirtyColumns();
					    var exists = changedColumns.Any(y => y.Name == _ormCol.Name);
					    if(!exists)
					    {
						    GetDirtyColumns().Add(_ormCol);
					    }
				    }
				    OnPropertyChanged("ResultValue");
			    }
		    }
	    }
	    
        public int IsError 
	    {
		    get
		    {
			    return this.isErrorDbColumn;
		    }
		    set
		    {
			    if(this.isErrorDbColumn != value)
			    {
				    this.isErrorDbColumn = value;
				    var _ormTable = tbl;
				    var _ormCol = _ormTable.Columns.SingleOrDefault(x => x.Name == "IsError");
				    if(_ormCol != null)
				    {
					    var changedColumns = this.GetDirtyColumns();
					    var exists = changedColumns.Any(y => y.Name == _ormCol.Name);
					    if(!exists)
					    {
						    GetDirtyColumns().Add(_ormCol);
					    }
				    }
				    OnPropertyChanged("IsError");
			    }
		    }
	    }
	    
	    [SubSonicLongString]
	    [SubSonicNullString]
        public string ErrorMessage 
	    {
		    get
		    {
			    return this.errorMessageDbColumn;
		    }
		    set
		    {
			    if(this.errorMessageDbColumn != value)
			    {
				    this.errorMessageDbColumn = value;
				    var _ormTable = tbl;
				    var _ormCol = _ormTable.Columns.SingleOrDefault(x => x.Name == "ErrorMessage");
				    if(_ormCol != null)
				    {
					    var changedColumns = this.GetDirtyColumns();
					    var exists = changedColumns.Any(y => y.Name == _ormCol.Name);
					    if(!exists)
					    {
						    GetDirtyColumns().Add(_ormCol);
					    }
				    }
				    OnPropertyChanged("ErrorMessage");
			    }
		    }
	    }
	    
		/// <summary>
		/// Cached related record, kept apart from idResultDbColumn and checked against it on each
		/// read of Result.
		/// </summary>
		private ArchivedRunResult resultDbColumn=null;
        public ArchivedRunResult Result
        {
            get
            {
			    // Queries again when nothing is cached or the cached record's Id no longer matches
			    // IdResult. For example, after IdResult changes from 3 to 7, the cached record
			    // with Id 3 fails the check and the record with Id 7 is fetched.
			    if(resultDbColumn==null || resultDbColumn.Id != idResultDbColumn)
				{
					// Calls the overload that takes only the expression, not this instance's
					// database; a null result leaves the cache empty, so the next read queries
					// again.
					resultDbColumn = ArchivedRunResult.SingleOrDefault(x => x.Id == this.IdResult);
				}
				return resultDbColumn;
            }
		    set 
		    {
			    // Assigning null stores -1 in IdResult, which marks that column dirty, and clears
			    // the cache; a later read then queries for Id -1.
			    if(value == null)
				{
					IdResult = -1;
					resultDbColumn = null;
				}
				else
				{
					// Assigning a record copies its Id through the IdResult setter, so the column
					// is marked dirty, and caches the given object so the next read skips the
					// query.
					IdResult = value.Id;
					resultDbColumn = value;
				}
            }
        }
	    #endregion

		/// <summary>
		/// Builds the command for this instance's current values with the provider of this
		/// instance's database, without running it.
		/// </summary>
		public System.Data.Common.DbCommand GetUpdateCommand() {
            return this.ToUpdateQuery<ArchivedRunResultSet>(db.Provider).GetCommand().ToDbCommand();
        }
        
        public System.Data.Common.DbCommand GetInsertCommand() {
            return this.ToInsertQuery<ArchivedRunResultSet>(db.Provider).GetCommand().ToDbCommand();
        }

        public System.Data.Common.DbCommand GetDeleteCommand() {
            return this.ToDeleteQuery<ArchivedRunResultSet>(db.Provider).GetCommand().ToDbCommand();
        }
        #region Save/Update/Delete/Load

        public void Update()
        {
            Update(db.DataProvider);
        }
        
        /// <summary>
        /// Uses a repository on the parameterless database, whatever database the records were
        /// loaded from, and does not clear their dirty lists.
        /// </summary>
        public static void Update(IEnumerable<ArchivedRunResultSet> collection)
        {
            GetRepo().Update(collection);
        }        
        public void Update(IDataProvider provider)
        {
            // Clearing only after the repository call means a failing update leaves the dirty list
            // intact for a retry.
            if(dirtyColumns.Count > 0){
                repo.Update(this, provider);
                dirtyColumns.Clear();
            }
        }

         public void Add()
        {
            Add(db.DataProvider);
        }
        public void Add(IDataProvider provider)
        {
            // SetKeyValue goes through the Id setter and marks Id dirty, so the Clear must follow
            // it for the record to come out with an empty dirty list.
            SetKeyValue(repo.Add(this, provider));
            dirtyColumns.Clear();
            isNew = false;
            isLoaded = true;
        }
        public void Save()
        {
            Save(db.DataProvider);
        }

        public void Save(IDataProvider provider)
        {
            // For example, a record from new ArchivedRunResultSet() is inserted, while one from
            // SingleOrDefault is updated.
            if (isNew) {
                Add(provider);
            } else {
                this.Update(provider);
            }
        }

        public int Delete(IDataProvider provider)
        {
            // Deletes by the current Id only; isNew and isLoaded stay as they are, so a later Save
            // on this instance would update rather than insert.
            int rowsAffected = repo.Delete(KeyValue(), provider);
            return rowsAffected;
        }
        public void Delete()
        {
            Delete(db.DataProvider);
        }
			
		/// <summary>
		/// Removes every matching row through the parameterless database and returns the
		/// repository's count.
		/// </summary>
		public static int Delete(Expression<Func<ArchivedRunResultSet, bool>> expression) {
		    var repo = GetRepo();
			return repo.DeleteMany(expression);
		}
        public void Load(IDataReader rdr)
        {
            Load(rdr, true);
        }
        /// <summary>
        /// Reads at most one row. No row leaves isLoaded false and isNew unchanged. When copying
        /// the row fails, isLoaded is reset and the exception is rethrown before the dispose step
        /// runs, so the reader stays open.
        /// </summary>
        public void Load(IDataReader rdr, bool closeReader)
        {
            if (rdr.Read())
            {
                try
                {
                    rdr.Load(this);
                    isNew = false;
                    isLoaded = true;
                }
                catch
                {
                    isLoaded = false;
                    throw;
                }
            }
            else {
                isLoaded = false;
            }
            if(closeReader)
                rdr.Dispose();
        }
        #endregion
        #region Props        
        public string KeyName()
        {
            return"Id";
        }
        
        public object KeyValue()
        {
            return this.Id;
        }
        /// <summary>
        /// Null and DBNull are ignored, keeping the current Id. Any other value is converted to
        /// long and set through reflection by the name from KeyName, so renaming the Id property
        /// requires changing KeyName too.
        /// </summary>
        public void SetKeyValue(object value)
        {
            if (value != null && value != DBNull.Value) {
                var convertedValue = value.ChangeTypeTo<long>();
                this.GetType().GetProperty(KeyName()).SetValue(this, convertedValue, null);
            }
        }
        #endregion

        /// <summary>
        /// Falls back to the default object text when ResultValue is null.
        /// </summary>
        public override string ToString()
        {
            if (ResultValue != null)
            {
              return ResultValue.ToString();
            }
            return base.ToString();
        }
        
        /// <summary>
        /// A saved or loaded instance compares by Id value, so two separate objects for row 5 are
        /// equal. A new instance, or a comparison with another type, falls back to reference
        /// equality.
        /// </summary>
        public override bool Equals(object obj)
        {
            if(obj is ArchivedRunResultSet && this.KeyValue() != null  && !isNew)
            {
                return this.KeyValue().Equals(((ArchivedRunResultSet)obj).KeyValue());
            }
 			return base.Equals(obj);
        }
        
        /// <summary>
        /// The hash switches from the reference-based value to the Id-based one when isNew becomes
        /// false, so an instance put in a hash-based collection while new cannot be found there
        /// after Add.
        /// </summary>
        public override int GetHashCode()
        {
			if(!isNew && this.KeyValue() != null)
			{
				return this.KeyValue().GetHashCode();
			}
			return base.GetHashCode();
        }		
		
		#region Descriptor
        /// <summary>
        /// Unlike ToString, gives an empty string rather than type text when ResultValue is null.
        /// </summary>
        public string DescriptorValue()
        {
			if (ResultValue != null)
			{
				return ResultValue.ToString();
			} else {
	            return string.Empty;
			}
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
        #endregion        
	}
}

/*
 * Maps rows of the ArchivedRunResult table to active-record objects that load, insert, update and
 * delete themselves. Each instance builds its own database object and repository, then Init reads
 * the table schema; every column setter uses that schema to record changed columns in a dirty list
 * that the instance Update checks. Static helpers build a fresh repository on each call, using the
 * default database when no connection string is given, for lookups, queries, paging, existence
 * checks and bulk update or delete. Save calls Add or Update depending on the new flag, and Add
 * writes the generated key back through Id. Three navigation properties fetch and cache related
 * archived records by their stored foreign keys, and a fourth returns a query for child result
 * sets.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using SubSonic.Schema;
using SubSonic.DataProviders;
using System.Data.Common;
using SubSonic.Query;
using SubSonic.Repository;
using SubSonic.Extensions;
using SubSonic.SqlGeneration.Schema;
namespace DataAccess.Entities
{
	/// <summary>
	/// Table: ArchivedRunResult
	/// Primary Key: Id
	/// </summary>

	public class ArchivedRunResult: IBasicRecord, IActiveRecord, INotifyPropertyChanged
	{
	    #region Property Changed Event Handling

		public event PropertyChangedEventHandler PropertyChanged;

	    protected virtual void OnPropertyChanged(string propertyName)
        {
            // Copying the delegate to a local first means a handler removed between the null check
            // and the call cannot cause a null invocation.
            var handler = PropertyChanged;
            if (null != handler)
		        handler(this, new PropertyChangedEventArgs(propertyName));
        }

	    #endregion

		#region IActiveRecord Members

		/// <summary>
		/// Init sets this to true, and a successful load or Add clears it; Save uses it to choose
		/// between insert and update, and Equals and GetHashCode switch to key-based behaviour once
		/// it is false.
		/// </summary>
		private bool isNew;

		public bool IsNew()
		{
		            return isNew;
	
		}

		/// <summary>
		/// Exposes the new flag as a property, while the SubSonic ignore attribute keeps it out of
		/// the column mapping.
		/// </summary>
		[SubSonicIgnore]
		public bool IsNewProperty
		{
			get
			{
				return isNew;
			}
		}

		public void SetIsNew(bool state)
		{
		                 isNew = state;
	
		}

		private bool isLoaded;

		public bool IsLoaded()
		{
		            return isLoaded;
	
		}

		public void SetIsLoaded(bool state)
		{
		                 isLoaded = state;
	
		}

		/// <summary>
		/// Holds the schema columns whose setters changed a value, each at most once; Init creates
		/// it, Add empties it, and its count decides whether the instance Update runs.
		/// </summary>
		List<IColumn> dirtyColumns;

		public bool IsDirty() {
			return (dirtyColumns.Count > 0);
		}

		public List<IColumn> GetDirtyColumns() {
			return dirtyColumns;
		}

		public IList<IColumn> Columns
		{
		    get { return tbl.Columns; }
		}

		/// <summary>
		/// Must run after repo is assigned, because tbl comes from the repository's schema and
		/// every column setter looks up tbl and writes to dirtyColumns; every constructor reaches
		/// it, the expression one through this().
		/// </summary>
		void Init()
		{
		              dirtyColumns = new List<IColumn>();

                      tbl = repo.GetTable();

                      SetIsNew(true);
        
		}

		#endregion

		/// <summary>
		/// The instance Add, Update, Save, Delete and command builders use this object, so an
		/// instance built with a connection string stays bound to that database.
		/// </summary>
		protected readonly ROTOR_DB_dboDB db;
		ITable tbl;
        IRepository<ArchivedRunResult> repo;
       ArchivedReagentRepeat reagentRepeatDbColumn;
       ArchivedDeviceTask taskDbColumn;
       ArchivedDeviceTaskMethodic taskMethodicDbColumn;
      long idDbColumn;
      long idReagentRepeatDbColumn = 0;
      long idTaskMethodicDbColumn;
      long idTaskDbColumn;
        
		public ArchivedRunResult(string connectionString, string providerName) 
		{
		              db = new ROTOR_DB_dboDB(connectionString, providerName);
		              repo = new SubSonicRepository<ArchivedRunResult>(db);
		              Init();
		}

		public ArchivedRunResult() 
		{
		              db = new ROTOR_DB_dboDB();
		              repo = new SubSonicRepository<ArchivedRunResult>(db);
		              Init();

		}

        /// <summary>
        /// The parameterless constructor runs first, so the lookup goes to the default database; if
        /// no row is loaded, the instance stays new.
        /// </summary>
        public ArchivedRunResult(Expression<Func<ArchivedRunResult, bool>> expression) : this()
        {
                    SetIsLoaded(repo.Load<ArchivedRunResult>(this, expression));
                    SetIsNew(!IsLoaded());
        }



		internal static IRepository<ArchivedRunResult> GetRepo(string connectionString, string providerName) 
		{
		              ROTOR_DB_dboDB _db;
		              // A null or empty connection string selects the default database, and
		              // providerName is then ignored; each call builds a new repository, so the
		              // static helpers share no state.
		              if(string.IsNullOrEmpty(connectionString))
        	              _db = new ROTOR_DB_dboDB();
		              else
        	              _db = new ROTOR_DB_dboDB(connectionString, providerName);
                      IRepository<ArchivedRunResult> _repo = new SubSonicRepository<ArchivedRunResult>(_db);
        			  return _repo;
		}

		internal static IRepository<ArchivedRunResult> GetRepo() 
		{
		              return GetRepo("", "");
		}

		/// <summary>
		/// Returns the first match, or null when nothing matches; a found record is marked loaded
		/// and not new, so a later Save issues an update rather than an insert.
		/// </summary>
		static ArchivedRunResult SingleOrDefault(IRepository<ArchivedRunResult> repo, Expression<Func<ArchivedRunResult, bool>> expression) 
		{
		        var results = repo.Find(expression);
                var result = results.FirstOrDefault();
                if (result != null)
                {
                    result.SetIsLoaded(true);
                    result.SetIsNew(false);
                    return result;
                }
                return null;
	
		}

		public static ArchivedRunResult SingleOrDefault(Expression<Func<ArchivedRunResult, bool>> expression) 
		{
		            var repo = GetRepo();
		            return SingleOrDefault(repo, expression);
		}

		public static ArchivedRunResult SingleOrDefault(Expression<Func<ArchivedRunResult, bool>> expression, string connectionString, string providerName) 
		{
		            var repo = GetRepo(connectionString, providerName);
		            return SingleOrDefault(repo, expression);
		}

		static ArchivedRunResult SingleOrNew(IRepository<ArchivedRunResult> repo, Expression<Func<ArchivedRunResult, bool>> expression) 
		{
		        var results = repo.Find(expression);
                var result = results.FirstOrDefault();
                if (result != null)
                {
                    result.SetIsLoaded(true);
                    result.SetIsNew(false);
                    return result;
                }
                else
                {
                    // The new record is built with the parameterless constructor, so saving it
                    // uses the default database even when a connection string was passed in.
                    // The overload that takes a connection string rebinds it to that database.
                    result = new ArchivedRunResult();
                    return result;
                }
	
		}

		public static ArchivedRunResult SingleOrNew(Expression<Func<ArchivedRunResult, bool>> expression) 
		{
		            var repo = GetRepo();
		            return SingleOrNew(repo, expression);
		}

		public static ArchivedRunResult SingleOrNew(Expression<Func<ArchivedRunResult, bool>> expression, string connectionString, string providerName) 
		{
		            var repo = GetRepo(connectionString, providerName);
		            ArchivedRunResult single = SingleOrNew(repo, expression);
		            if (single.IsNew() && !String.IsNullOrEmpty(connectionString))
		            	single = new ArchivedRunResult(connectionString, providerName);
		            return single;
		}

		public static bool Exists(Expression<Func<ArchivedRunResult, bool>> expression, string connectionString, string providerName) 
		{
		                // Any is applied to the IQueryable returned by All, so the predicate stays
		                // part of the repository query.
		                return (All(connectionString, providerName).Any(expression));
	
		}

		public static bool Exists(Expression<Func<ArchivedRunResult, bool>> expression) 
		{
		                return (All().Any(expression));

		}

		public static IList<ArchivedRunResult> Find(Expression<Func<ArchivedRunResult, bool>> expression) 
		{
	            var repo = GetRepo();
	            // Unlike All, this runs the query at once with ToList, and gives an empty list
	            // when nothing matches.
	            return repo.Find(expression).ToList();

		}

		public static IList<ArchivedRunResult> Find(Expression<Func<ArchivedRunResult, bool>> expression, string connectionString, string providerName) 
		{
	            var repo = GetRepo(connectionString, providerName);
	            return repo.Find(expression).ToList();

		}

		public static IQueryable<ArchivedRunResult> All(string connectionString, string providerName) 
		{
			return GetRepo(connectionString, providerName).GetAll();
		}

		public static IQueryable<ArchivedRunResult> All() 
		{
			return GetRepo().GetAll();
		}

		public static PagedList<ArchivedRunResult> GetPaged(string sortBy, int pageIndex, int pageSize, string connectionString, string providerName) 
		{
			return GetRepo(connectionString, providerName).GetPaged(sortBy, pageIndex, pageSize);
		}

		public static PagedList<ArchivedRunResult> GetPaged(string sortBy, int pageIndex, int pageSize) 
		{
			return GetRepo().GetPaged(sortBy, pageIndex, pageSize);
		}

		public static PagedList<ArchivedRunResult> GetPaged(int pageIndex, int pageSize, string connectionString, string providerName) 
		{
			return GetRepo(connectionString, providerName).GetPaged(pageIndex, pageSize);
		}
		public static PagedList<ArchivedRunResult> GetPaged(int pageIndex, int pageSize) 
		{
			return GetRepo().GetPaged(pageIndex, pageSize);
		}

		public static bool operator ==(ArchivedRunResult a, ArchivedRunResult b) 
		{
			// The reference check handles both-null and same-instance first; only then are single
			// nulls rejected, so Equals is never called on a null receiver.
			if (object.ReferenceEquals(a, b))
			{
				return true;
			}
            // If one is null, but not both, return false.
            if (((object)a == null) || ((object)b == null))
            {
                return false;
            }
			return a.Equals(b);
		}

		public static bool operator !=(ArchivedRunResult a, ArchivedRunResult b) 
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

        public void SetKeyValue(object value)
        {
            // Null and DBNull leave Id unchanged; any other value is converted to long and written
            // through the property named by KeyName, so the Id setter marks Id dirty and raises
            // PropertyChanged when the value differs.
            if (value != null && value != DBNull.Value)
            {
                long result = value.ChangeTypeTo<long>();
                GetType().GetProperty(KeyName()).SetValue(this, result, null);
            }
        }

        public override string ToString()
        {
            // Shows the IdTaskMethodic foreign key, not the primary key, so a record with
            // IdTaskMethodic 42 prints "42".
            return this.IdTaskMethodic.ToString();
        }

		public override bool Equals(object obj)
		{
			// Once not new, records compare by boxed Id, so two separate loaded instances with Id
			// 7 are equal; a new record falls back to reference equality.
			if (obj is ArchivedRunResult && KeyValue() != null && !isNew)
			{
				return KeyValue().Equals(((ArchivedRunResult)obj).KeyValue());
			}
			return base.Equals(obj);
		}

		public override int GetHashCode()
		{
			// Follows the same rule as Equals, so the hash changes when Add or a load clears
			// isNew; a hash-based collection that holds the record across that change would look
			// under the old hash.
			if (!isNew && KeyValue() != null)
			{
				return KeyValue().GetHashCode();
			}
			return base.GetHashCode();
		}


		public string DescriptorValue()
		{
			return this.IdTaskMethodic.ToString();
		}

		public string DescriptorColumn()
		{
			return "IdTaskMethodic";
		}
        public static string GetKeyColumn()
        {
            return "Id";
        }
        public static string GetDescriptorColumn()
        {
            return "IdTaskMethodic";
        }		
				
        
		public ArchivedReagentRepeat ReagentRepeat { 

			get 
			{
                // Fetches again when nothing is cached or when the cached record's Id no longer
                // matches IdReagentRepeat, so setting the foreign key directly makes the cache
                // stale; the lookup always uses the default database, and when no row matches the
                // getter returns null and tries again on the next call.
                if (reagentRepeatDbColumn is null || reagentRepeatDbColumn.Id != idReagentRepeatDbColumn)
                {
                    reagentRepeatDbColumn = ArchivedReagentRepeat.SingleOrDefault(x => x.Id == idReagentRepeatDbColumn);
                }
                return reagentRepeatDbColumn;

			}
			set 
			{
                // Null stores -1 as the foreign key and clears the cache; a record copies its Id.
                // Both paths go through the IdReagentRepeat setter, so the column is marked dirty
                // when the value changes.
                if (value is null)
                {
                    IdReagentRepeat = -1;
                    reagentRepeatDbColumn = null;
                }
                else
                {
                    IdReagentRepeat = value.Id;
                    reagentRepeatDbColumn = value;
                }

			}
			
			
		}

		public ArchivedDeviceTask Task { 

			get 
			{
                // Same cache rule, keyed by IdTask: with IdTask 5 and a cached task of Id 3, the
                // getter runs a new default-database lookup for Id 5.
                if (taskDbColumn is null || taskDbColumn.Id != idTaskDbColumn)
                {
                    taskDbColumn = ArchivedDeviceTask.SingleOrDefault(x => x.Id == idTaskDbColumn);
                }
                return taskDbColumn;

			}
			set 
			{
                if (value is null)
                {
                    IdTask = -1;
                    taskDbColumn = null;
                }
                else
                {
                    IdTask = value.Id;
                    taskDbColumn = value;
                }

			}
			
			
		}

		public ArchivedDeviceTaskMethodic TaskMethodic { 

			get 
			{
                // Same cache rule, keyed by IdTaskMethodic, the value that ToString and
                // DescriptorValue print.
                if (taskMethodicDbColumn is null || taskMethodicDbColumn.Id != idTaskMethodicDbColumn)
                {
                    taskMethodicDbColumn = ArchivedDeviceTaskMethodic.SingleOrDefault(x => x.Id == idTaskMethodicDbColumn);
                }
                return taskMethodicDbColumn;

			}
			set 
			{
                if (value is null)
                {
                    IdTaskMethodic = -1;
                    taskMethodicDbColumn = null;
                }
                else
                {
                    IdTaskMethodic = value.Id;
                    taskMethodicDbColumn = value;
                }

			}
			
			
		}


		public IQueryable<ArchivedRunResultSet> ArchivedRunResultSets
		{
			get
			{
				var repo = ArchivedRunResultSet.GetRepo();
				// Deferred query on the default database; nothing is read until it is enumerated,
				// and a record still at Id 0 matches result sets whose IdResult is 0.
				return repo.GetAll().Where(items => items.IdResult == this.idDbColumn);
			}
		}

		
		[SubSonicPrimaryKey]
		public long Id
		{
			get
			{
				return idDbColumn;
			}
			set
			{
				// An unchanged value does nothing here; this skip raises no event and marks
				// nothing dirty. The other three key setters follow the same steps with their own
				// column names.
				if(idDbColumn != value)
				{
					this.idDbColumn = value;
					// If the schema has no column with this name, the value and the event still
					// change, but nothing is marked dirty, so the instance Update may skip the
					// write.
					IColumn col = tbl.Columns.SingleOrDefault(x => x.Name == "Id");
					if (col != null && !GetDirtyColumns().Any(x => x.Name == col.Name)) 
					{
						GetDirtyColumns().Add(col);
					}
					OnPropertyChanged("Id");
				}
			}         
		}

		public long IdTaskMethodic
		{
			get
			{
				return idTaskMethodicDbColumn;
			}
			set
			{
				if(idTaskMethodicDbColumn != value)
				{
					this.idTaskMethodicDbColumn = value;
					IColumn col = tbl.Columns.SingleOrDefault(x => x.Name == "IdTaskMethodic");
					if (col != null && !GetDirtyColumns().Any(x => x.Name == col.Name)) 
					{
						GetDirtyColumns().Add(col);
					}
					OnPropertyChanged("IdTaskMethodic");
				}
			}         
		}

		public long IdTask
		{
			get
			{
				return idTaskDbColumn;
			}
			set
			{
				if(idTaskDbColumn != value)
				{
					this.idTaskDbColumn = value;
					IColumn col = tbl.Columns.SingleOrDefault(x => x.Name == "IdTask");
					if (col != null && !GetDirtyColumns().Any(x => x.Name == col.Name)) 
					{
						GetDirtyColumns().Add(col);
					}
					OnPropertyChanged("IdTask");
				}
			}         
		}

		public long IdReagentRepeat
		{
			get
			{
				return idReagentRepeatDbColumn;
			}
			set
			{
				if(idReagentRepeatDbColumn != value)
				{
					this.idReagentRepeatDbColumn = value;
					IColumn col = tbl.Columns.SingleOrDefault(x => x.Name == "IdReagentRepeat");
					if (col != null && !GetDirtyColumns().Any(x => x.Name == col.Name)) 
					{
						GetDirtyColumns().Add(col);
					}
					OnPropertyChanged("IdReagentRepeat");
				}
			}         
		}



        public DbCommand GetUpdateCommand()
        {
            // The three command builders only create a DbCommand from this record with the
            // instance provider; nothing runs against the database.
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

		public void Update() {

			var _provider = db.DataProvider;

			this.Update(_provider);

		}

		public static void Update(IEnumerable<ArchivedRunResult> collection)
		{
		            // Uses a fresh default-database repository and does not check each record's
		            // dirty list.
		            var repo = GetRepo();
		            repo.Update(collection);
		}

		public void Update(IDataProvider provider) 
		{

			// Returns without calling the repository when no setter has recorded a changed column.
			if(dirtyColumns.Count > 0)
			repo.Update(this, provider);

		}

		public void Add() 
		{

			var _provider = db.DataProvider;

			this.Add(_provider);

		}

		public void Add(IDataProvider provider) 
		{

		 	// The key returned by the repository goes through the Id setter, which marks Id dirty.
		 	// The dirty list is then cleared, and a Save right after Add runs Update.
		 	SetKeyValue(repo.Add(this, provider));
		 	dirtyColumns.Clear();
		 	// From here on, Equals and GetHashCode use the generated key.
		 	isNew = false;
			isLoaded = true;
		}

		public void Save() 
		{

			var _provider = db.DataProvider;

			this.Save(_provider);

		}

		public void Save(IDataProvider provider) 
		{
			// Only isNew decides the path: a SingleOrNew result that found nothing inserts, and
			// one that found a row updates.
			if (isNew) 
			{
                Add(provider);
			} 
			else 
			{
				this.Update(provider);
			}
		}

        public int Delete(IDataProvider provider)
        {

			// Deletes by primary key only, whatever the other fields hold; isNew and isLoaded are
			// left unchanged.
			int result = repo.Delete(this.KeyValue(), provider);

            return result;
        }

        public void Delete()
        {
		    var _provider = db.DataProvider;

		    // The row count from the provider overload is discarded.
		    this.Delete(_provider);
        }

        public static int Delete(Expression<Func<ArchivedRunResult, bool>> expression)
        {
            var repo = GetRepo();
            // Removes every row matching the predicate from the default database and returns the
            // repository's count.
            return repo.DeleteMany(expression);
        }

        public void Load(IDataReader rdr)
        {
		    Load(rdr, true);
        }

        public void Load(IDataReader rdr, bool closeReader)
        {
		    // Only the first row is read; an empty reader marks the instance not loaded and leaves
		    // isNew unchanged.
		    if(rdr.Read())
		    {
		        try
		        {
                    rdr.Load(this);
                    isNew = false;
                    isLoaded = true;
		        }
		        catch
		        {
                    // After a mapping failure the instance is marked not loaded and the exception
                    // is rethrown, so the dispose below is never reached and the reader stays open
                    // even when closeReader is true.
                    isLoaded = false;
                    throw;
		        }
		    }
		    else
		    {
                isLoaded = false;
		    }

		    if (closeReader)
                rdr.Dispose();
        }
        
	}
	
}

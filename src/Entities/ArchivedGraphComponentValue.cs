/*
 * An active-record entity for one row holding a key Id, two foreign-key ids and an X/Y pair of
 * doubles. Each instance creates its own database object and repository in its constructor, and
 * Init then reads the table schema and marks the instance as new. Property setters record each
 * changed column in a dirty list. Save calls Add for new instances and Update otherwise, and both
 * clear that list. Static accessors build a fresh repository on every call, falling back to the
 * default database when the connection string is null or empty.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Data;
using SubSonic.DataProviders;
using SubSonic.Extensions;
using SubSonic.Query;
using SubSonic.Repository;
using SubSonic.Schema;
using SubSonic.SqlGeneration.Schema;
using System.Data.Common;
using System.Collections.Generic;

namespace DataAccess.Entities{
	/// <summary>
	/// This is an ActiveRecord class which wraps the ArchivedGraphComponentValues table.
	/// </summary>
	public class ArchivedGraphComponentValue : IBasicRecord, IActiveRecord, INotifyPropertyChanged
	{
		/// <summary>
		/// True from Init until Add or a successful Load clears it. Save uses it to choose between
		/// insert and update, and Equals and GetHashCode use the key only when it is false.
		/// </summary>
		bool _isNew;
		bool _isLoaded;
		/// <summary>
		/// Columns changed since construction or since the last successful Add or Update, each held
		/// at most once by name. Update makes no database call while this is empty.
		/// </summary>
		List<IColumn> _dirtyColumns;
		protected readonly ROTOR_DB_dboDB db;
		/// <summary>
		/// Schema taken from the repository in Init. Setters look columns up here by name, so a
		/// name missing from it means that change is stored but never marked dirty.
		/// </summary>
		ITable tbl;
		IRepository<ArchivedGraphComponentValue> repo;

		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void OnPropertyChanged(string propertyName)
		{
			if (PropertyChanged != null)
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}

		#region State

		public bool IsNew()
		{
			return _isNew;
		}

		[SubSonicIgnore]
		public bool IsNewProperty
		{
			get { return _isNew; }
		}

		public void SetIsNew(bool state)
		{
			_isNew = state;
		}

		public bool IsLoaded()
		{
			return _isLoaded;
		}

		public void SetIsLoaded(bool state)
		{
			_isLoaded = state;
		}

		public bool IsDirty()
		{
			return _dirtyColumns.Count > 0;
		}

		public List<IColumn> GetDirtyColumns()
		{
			// Returns the live list, not a copy: whatever a caller adds or clears changes what
			// Update will send.
			return _dirtyColumns;
		}

		public IList<IColumn> Columns
		{
			get { return tbl.Columns; }
		}

		#endregion

		#region .ctors and Default Settings

		/// <summary>
		/// The constructors must assign repo before calling this, because GetTable is read from it.
		/// </summary>
		void Init()
		{
			_dirtyColumns = new List<IColumn>();
			tbl = repo.GetTable();
			SetIsNew(true);
		}

		public ArchivedGraphComponentValue(string connectionString, string providerName)
		{
			db = new ROTOR_DB_dboDB(connectionString, providerName);
			repo = new SubSonicRepository<ArchivedGraphComponentValue>(db);
			Init();
		}

		public ArchivedGraphComponentValue()
		{
			db = new ROTOR_DB_dboDB();
			repo = new SubSonicRepository<ArchivedGraphComponentValue>(db);
			Init();
		}

		public ArchivedGraphComponentValue(Expression<Func<ArchivedGraphComponentValue, bool>> expression) : this()
		{
			// The default constructor runs first, so the load always uses the default database.
			// IsLoaded then reflects whether the repository found a row matching the expression.
			SetIsLoaded(repo.Load<ArchivedGraphComponentValue>(this, expression));
		}

		#endregion

		#region Repository and Query Accessors

		internal static IRepository<ArchivedGraphComponentValue> GetRepo(string connectionString, string providerName)
		{
			ROTOR_DB_dboDB database;
			// A null or empty connection string selects the default database and ignores
			// providerName, so GetRepo("", "x") behaves like GetRepo().
			if (String.IsNullOrEmpty(connectionString))
			{
				database = new ROTOR_DB_dboDB();
			}
			else
			{
				database = new ROTOR_DB_dboDB(connectionString, providerName);
			}
			IRepository<ArchivedGraphComponentValue> result = new SubSonicRepository<ArchivedGraphComponentValue>(database);
			return result;
		}

		internal static IRepository<ArchivedGraphComponentValue> GetRepo()
		{
			return GetRepo("", "");
		}

		static ArchivedGraphComponentValue SingleOrDefault(IRepository<ArchivedGraphComponentValue> repo, Expression<Func<ArchivedGraphComponentValue, bool>> expression)
		{
			// When several rows match, the first one the query yields is used and no error is
			// raised for duplicates.
			ArchivedGraphComponentValue single = repo.Find(expression).FirstOrDefault();
			if (single != null)
			{
				// Marking the record as not new makes a later Save update the existing row instead
				// of inserting a copy.
				single.SetIsLoaded(true);
				single.SetIsNew(false);
				return single;
			}
			// Callers of any SingleOrDefault overload must handle a null result when nothing
			// matches.
			return null;
		}

		public static ArchivedGraphComponentValue SingleOrDefault(Expression<Func<ArchivedGraphComponentValue, bool>> expression)
		{
			var repo = GetRepo();
			return SingleOrDefault(repo, expression);
		}

		public static ArchivedGraphComponentValue SingleOrDefault(Expression<Func<ArchivedGraphComponentValue, bool>> expression, string connectionString, string providerName)
		{
			var repo = GetRepo(connectionString, providerName);
			return SingleOrDefault(repo, expression);
		}

		static ArchivedGraphComponentValue SingleOrNew(IRepository<ArchivedGraphComponentValue> repo, Expression<Func<ArchivedGraphComponentValue, bool>> expression)
		{
			ArchivedGraphComponentValue single = repo.Find(expression).FirstOrDefault();
			if (single != null)
			{
				single.SetIsLoaded(true);
				single.SetIsNew(false);
				return single;
			}
			// When nothing matches, the new record is bound to the default database, whatever
			// connection the lookup used.
			// The overload that takes a connection string rebinds it to that database.
			single = new ArchivedGraphComponentValue();
			return single;
		}

		public static ArchivedGraphComponentValue SingleOrNew(Expression<Func<ArchivedGraphComponentValue, bool>> expression)
		{
			var repo = GetRepo();
			return SingleOrNew(repo, expression);
		}

		public static ArchivedGraphComponentValue SingleOrNew(Expression<Func<ArchivedGraphComponentValue, bool>> expression, string connectionString, string providerName)
		{
			var repo = GetRepo(connectionString, providerName);
			ArchivedGraphComponentValue single = SingleOrNew(repo, expression);
			// A found record is returned as is. Only a new record with a non-empty connection
			// string is rebuilt, so an empty string keeps the default-bound instance.
			if (single.IsNew() && !String.IsNullOrEmpty(connectionString))
				single = new ArchivedGraphComponentValue(connectionString, providerName);
			return single;
		}

		public static bool Exists(Expression<Func<ArchivedGraphComponentValue, bool>> expression, string connectionString, string providerName)
		{
			// True when at least one row matches. No record is created and no state flags are
			// touched.
			return All(connectionString, providerName).Any(expression);
		}

		public static bool Exists(Expression<Func<ArchivedGraphComponentValue, bool>> expression)
		{
			return All().Any(expression);
		}

		public static IList<ArchivedGraphComponentValue> Find(Expression<Func<ArchivedGraphComponentValue, bool>> expression)
		{
			var repo = GetRepo();
			// ToList runs the query at once. Records returned here are not marked loaded or not
			// new by this method.
			return repo.Find(expression).ToList();
		}

		public static IList<ArchivedGraphComponentValue> Find(Expression<Func<ArchivedGraphComponentValue, bool>> expression, string connectionString, string providerName)
		{
			var repo = GetRepo(connectionString, providerName);
			return repo.Find(expression).ToList();
		}

		public static IQueryable<ArchivedGraphComponentValue> All(string connectionString, string providerName)
		{
			// The returned query is deferred and only reaches the database when it is enumerated
			// or further evaluated.
			return GetRepo(connectionString, providerName).GetAll();
		}

		public static IQueryable<ArchivedGraphComponentValue> All()
		{
			return GetRepo().GetAll();
		}

		public static PagedList<ArchivedGraphComponentValue> GetPaged(string sortBy, int pageIndex, int pageSize, string connectionString, string providerName)
		{
			return GetRepo(connectionString, providerName).GetPaged(sortBy, pageIndex, pageSize);
		}

		public static PagedList<ArchivedGraphComponentValue> GetPaged(string sortBy, int pageIndex, int pageSize)
		{
			return GetRepo().GetPaged(sortBy, pageIndex, pageSize);
		}

		public static PagedList<ArchivedGraphComponentValue> GetPaged(int pageIndex, int pageSize, string connectionString, string providerName)
		{
			return GetRepo(connectionString, providerName).GetPaged(pageIndex, pageSize);
		}

		public static PagedList<ArchivedGraphComponentValue> GetPaged(int pageIndex, int pageSize)
		{
			return GetRepo().GetPaged(pageIndex, pageSize);
		}

		#endregion

		#region Operators

		public static bool operator ==(ArchivedGraphComponentValue a, ArchivedGraphComponentValue b)
		{
			// Two nulls, or the same instance twice, compare equal.
			if (ReferenceEquals(a, b))
				return true;
			// The casts to object keep the null checks from recursing into this operator.
			if ((object)a == null || (object)b == null)
				return false;
			// Equality falls to Equals, which compares keys only when the left-hand instance is
			// not new.
			return a.Equals(b);
		}

		public static bool operator !=(ArchivedGraphComponentValue a, ArchivedGraphComponentValue b)
		{
			return !(a == b);
		}

		#endregion

		#region ActiveRecord overridden properties
		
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
            // Null or DBNull leaves the key unchanged. Otherwise the value is converted to long,
            // so an int or decimal identity such as 7 becomes 7L. It is then set through the Id
            // property, so an actual change marks Id dirty and raises PropertyChanged.
            if (value != null && value != DBNull.Value)
            {
                var settable = value.ChangeTypeTo<long>();
                this.GetType().GetProperty(this.KeyName()).SetValue(this, settable, null);
            }
        }
        
        public override string ToString()
        {
            // Gives the foreign-key value as text, not the row key: an IdDeviceTaskMethodic of 42
            // yields "42".
            return this.IdDeviceTaskMethodic.ToString();
        }	
        
		public override bool Equals(object obj)
        {
            // Keys are compared only for a saved instance. KeyValue boxes a long, so it is never
            // null here. For a new instance, reference equality from the base applies.
            if(obj is ArchivedGraphComponentValue && this.KeyValue() != null && !_isNew)
            {
                return this.KeyValue().Equals(((ArchivedGraphComponentValue)obj).KeyValue());
            }
            return base.Equals(obj);
        }
        
        public override int GetHashCode()
        {
            // Kept in line with Equals: saved instances with the same Id hash alike. Changing Id
            // after saving changes the hash, so the key should not change while the instance sits
            // in a hashed collection.
            if(!_isNew && this.KeyValue() != null)
            {
                return this.KeyValue().GetHashCode();
            }
            
            return base.GetHashCode();
        }

		public string DescriptorValue()
		{
            return this.IdDeviceTaskMethodic.ToString();			
		}
		
		public string DescriptorColumn()
        {
            return "IdDeviceTaskMethodic";
        }
		
        public static string GetKeyColumn()
        {
            return "Id";
        }

        public static string GetDescriptorColumn()
        {
            return "IdDeviceTaskMethodic";
        }

        #endregion

		#region Foreign Keys

        public DataAccess.Entities.ArchivedDeviceTaskMethodic DeviceTaskMethodic 
	    {
		    get
		    {
			    // The cache is refetched when it is empty or when its Id no longer matches the
			    // foreign key, so changing IdDeviceTaskMethodic makes the next get query again.
			    // The lookup goes through SingleOrDefault(expression), so it uses the default
			    // database, and a missing row leaves null, which causes a query on every get.
			    if(_deviceTaskMethodic == null || _deviceTaskMethodic.Id != IdDeviceTaskMethodic)
					{ _deviceTaskMethodic = DataAccess.Entities.ArchivedDeviceTaskMethodic.SingleOrDefault(x => x.Id == IdDeviceTaskMethodic); }
			    return _deviceTaskMethodic;
		    }
		    set
		    {
		        if (value == null)
		            { IdDeviceTaskMethodic = -1;
			  _deviceTaskMethodic = null; }
                else
                { 
                    // The id is assigned through its property, so the column is marked dirty and
                    // the event raised only when the value differs.
                    IdDeviceTaskMethodic = value.Id; 
			        _deviceTaskMethodic = value; 
			    }
		    }
	    }
	    
	    DataAccess.Entities.ArchivedDeviceTaskMethodic _deviceTaskMethodic;
        
        public DataAccess.Entities.GraphComponent GraphComponent 
	    {
		    get
		    {
			    // Same caching rule as DeviceTaskMethodic: a mismatch between the cached Id and
			    // IdGraphComponent triggers a fresh default-database lookup.
			    if(_graphComponent == null || _graphComponent.Id != IdGraphComponent)
					{ _graphComponent = DataAccess.Entities.GraphComponent.SingleOrDefault(x => x.Id == IdGraphComponent); }
			    return _graphComponent;
		    }
		    set
		    {
		        if (value == null)
		            { IdGraphComponent = -1;
			  _graphComponent = null; }
                else
                { 
                    IdGraphComponent = value.Id; 
			        _graphComponent = value; 
			    }
		    }
	    }
	    
	    DataAccess.Entities.GraphComponent _graphComponent;
	    
	    #endregion

		#region Props

		long _id;
		[SubSonicPrimaryKey]
		public long Id 
		{
			get { return _id; }
			set
			{
				// Assigning the current value does nothing: no dirty column is added and no event
				// is raised.
				if (_id != value)
				{
					_id = value;
					// SingleOrDefault returns null when the schema has no such column, leaving the
					// change untracked, and throws if two columns share the name.
					var col = tbl.Columns.SingleOrDefault(x => x.Name == "Id");
					if (col != null)
					{
						// The name check stops a column from being listed twice when it is set
						// repeatedly.
						if (!GetDirtyColumns().Any(x => x.Name == col.Name))
						{
							GetDirtyColumns().Add(col);
						}
					}
					OnPropertyChanged("Id");
				}
			}
		}

		long _idDeviceTaskMethodic;
		public long IdDeviceTaskMethodic 
		{
			get { return _idDeviceTaskMethodic; }
			set
			{
				if (_idDeviceTaskMethodic != value)
				{
					_idDeviceTaskMethodic = value;
					var col = tbl.Columns.SingleOrDefault(x => x.Name == "IdDeviceTaskMethodic");
					if (col != null)
					{
						if (!GetDirtyColumns().Any(x => x.Name == col.Name))
						{
							GetDirtyColumns().Add(col);
						}
					}
					OnPropertyChanged("IdDeviceTaskMethodic");
				}
			}
		}

		long _idGraphComponent;
		public long IdGraphComponent 
		{
			get { return _idGraphComponent; }
			set
			{
				if (_idGraphComponent != value)
				{
					_idGraphComponent = value;
					var col = tbl.Columns.SingleOrDefault(x => x.Name == "IdGraphComponent");
					if (col != null)
					{
						if (!GetDirtyColumns().Any(x => x.Name == col.Name))
						{
							GetDirtyColumns().Add(col);
						}
					}
					OnPropertyChanged("IdGraphComponent");
				}
			}
		}

		double _x;
		public double X 
		{
			get { return _x; }
			set
			{
				// With doubles, NaN never equals itself, so assigning NaN over NaN passes this
				// test and raises PropertyChanged every time. The dirty list still holds X only
				// once.
				if (_x != value)
				{
					_x = value;
					var col = tbl.Columns.SingleOrDefault(x => x.Name == "X");
					if (col != null)
					{
						if (!GetDirtyColumns().Any(x => x.Name == col.Name))
						{
							GetDirtyColumns().Add(col);
						}
					}
					OnPropertyChanged("X");
				}
			}
		}

		double _y;
		public double Y 
		{
			get { return _y; }
			set
			{
				if (_y != value)
				{
					_y = value;
					var col = tbl.Columns.SingleOrDefault(x => x.Name == "Y");
					if (col != null)
					{
						if (!GetDirtyColumns().Any(x => x.Name == col.Name))
						{
							GetDirtyColumns().Add(col);
						}
					}
					OnPropertyChanged("Y");
				}
			}
		}
		
		#endregion

        #region Runtime interface implementations

        /// <summary>
        /// Gets the update command.
        /// </summary>
        /// <returns></returns>
        public DbCommand GetUpdateCommand() {
            // Builds the command with this instance's provider but does not execute it.
            return this.ToUpdateQuery(db.Provider).GetCommand().ToDbCommand();
        }

        /// <summary>
        /// Gets the insert command.
        /// </summary>
        /// <returns></returns>
        public DbCommand GetInsertCommand() {
            return this.ToInsertQuery(db.Provider).GetCommand().ToDbCommand();
        }

        /// <summary>
        /// Gets the delete command.
        /// </summary>
        /// <returns></returns>
        public DbCommand GetDeleteCommand() {
            return this.ToDeleteQuery(db.Provider).GetCommand().ToDbCommand();
        }

        #endregion


        #region IBasicRecord

        /// <summary>
        /// Updates any loaded properties where their value has been
        /// changed manually by the developer. Useful for created transaction
        /// objects
        /// </summary>
        public void Update()
        {
            Update(db.DataProvider);
        }

        public static void Update(IEnumerable<ArchivedGraphComponentValue> collection)
        {
            // Uses a repository for the default database, whichever database the items were loaded
            // from, and leaves each item's dirty list as it was.
            IRepository<ArchivedGraphComponentValue> repo = GetRepo();

            repo.Update(collection);
        }

        /// <summary>
        /// Updates any loaded properties where their value has been
        /// changed manually by the developer. Useful for created transactions.
        /// Requires a passed-in IDataProvider for cases of transations where the
        /// record may need to be updated under a certain connection
        /// </summary>
        public void Update(IDataProvider provider)
        {
            // An instance with no tracked changes skips the database entirely, even if it was
            // never saved.
            if (_dirtyColumns.Count > 0)
            {
                repo.Update(this, provider);
                // The list is cleared only after the repository call returns. If that call throws,
                // the changes stay listed and a retry resends them.
                _dirtyColumns.Clear();
            }
        }

        /// <summary>
        /// Adds the record using the default provider.
        /// </summary>
        public void Add()
        {
            Add(db.DataProvider);
        }

        /// <summary>
        /// Adds the specified provider.
        /// </summary>
        /// <param name="provider">The provider.</param>
        public void Add(IDataProvider provider)
        {
            // The key returned by the insert is written through SetKeyValue, which can mark Id
            // dirty. The clear on the next line must follow it, or a later Update would resend Id.
            SetKeyValue(repo.Add(this, provider));
            _dirtyColumns.Clear();

            // The flags change only after the insert returns. An exception leaves the instance
            // new, so Save will try another insert.
            _isNew = false;
            _isLoaded = true;
        }

        #endregion



        #region Saveable

        /// <summary>
        /// Saves any changes to the model, including new records
        /// </summary>
        public void Save()
        {
            Save(db.DataProvider);
        }

        /// <summary>
        /// Saves any changes to the model, including new records. Useful for created
        /// transactions. Requires a passable IDataProvider to handle cases of transactions
        /// where the record may need to be saved under a certain connection
        /// </summary>
        public void Save(IDataProvider provider)
        {
            // The choice rests only on the new flag, not on whether any columns are dirty.
            if (this._isNew)
            {
                Add(provider);
            }
            else
            {
                Update(provider);
            }
        }

        #endregion


        #region IDeletable

        /// <summary>
        /// Deletes the current instance, parametized method. Useful for created transactions
        /// </summary>
        public int Delete(IDataProvider provider) 
        {
        	// Deletes by the current key. The state flags are left as they are, so a later Save on
        	// this instance would attempt an update rather than an insert.
        	int result = repo.Delete(KeyValue(), provider);           

		    return result;
		}
		

        /// <summary>
        /// Deletes the current instance
        /// </summary>
        public void Delete()
        {
            // The affected-row count from the provider overload is discarded here.
            Delete(db.DataProvider);
        }

        /// <summary>
        /// Deletes the specified items.
        /// </summary>
        /// <param name="expression">The expression.</param>
        /// <returns></returns>
        public static int Delete(Expression<Func<ArchivedGraphComponentValue, bool>> expression)
        {
            IRepository<ArchivedGraphComponentValue> repo = GetRepo();

            // Runs against the default database and returns the count reported by DeleteMany.
            return repo.DeleteMany(expression);
        }                                 

        #endregion




        #region ILoadable Members

        /// <summary>
        /// Loads the recordset and closes the reader
        /// </summary>
        /// <param name="rdr">The RDR.</param>
        public void Load(IDataReader rdr)
        {
            Load(rdr, true);
        }

        /// <summary>
        /// Loads the recordset and optionally closes the reader
        /// </summary>
        /// <param name="rdr">The RDR.</param>
        /// <param name="closeReader">if set to <c>true</c> [close reader].</param>
        public void Load(IDataReader rdr, bool closeReader)
        {
            // Only the first row is read. With no rows, IsLoaded becomes false and the new flag is
            // left unchanged.
            if (rdr.Read())
            {
                try
                {
                    rdr.Load(this);
                    _isNew = false;
                    _isLoaded = true;
                }
                catch
                {
                    _isLoaded = false;
                    // After marking the instance not loaded, the exception is rethrown, which
                    // skips the dispose below, so the reader stays open on that path.
                    throw;
                }
            }
            else
            {
                _isLoaded = false;
            }
            // With closeReader false, the caller keeps ownership of the reader and must dispose
            // it.
            if (closeReader) rdr.Dispose();
        }

        #endregion
    }
}

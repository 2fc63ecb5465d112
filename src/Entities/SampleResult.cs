/*
 * Active-record wrapper for rows of the SampleResults table, built on a SubSonic repository. Each
 * instance owns its own database object and repository, bound either to the default connection or
 * to a given connection string, while the static helpers build a fresh repository on every call to
 * find, page, test existence or delete. Property setters record each changed column once in a
 * dirty list and raise PropertyChanged. Save sends new records to Add and others to Update, and
 * both fill the CreatedOn/CreatedBy/ModifiedOn/ModifiedBy audit fields before calling the
 * repository. The Order, Task and TaskMethodic properties load lazily from their id fields and
 * keep the loaded object until the id changes.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Linq;
using SubSonic;
using SubSonic.Schema;
using SubSonic.DataProviders;
using SubSonic.Repository;
using SubSonic.Extensions;
using SubSonic.SqlGeneration.Schema;
using System.Runtime.CompilerServices;

namespace DataAccess.Entities{
    /// <summary>
    /// This is an ActiveRecord class which wraps the SampleResults table.
    /// </summary>
    public class SampleResult : IBasicRecord, IActiveRecord, ILogRecord, INotifyPropertyChanged
    {
    	#region Custom Event Hanlders
        
    	public event PropertyChangedEventHandler PropertyChanged;
    	/// <summary>
    	/// Copying the event to a local first means a subscriber removed between the null check and
    	/// the call cannot cause a null invocation.
    	/// </summary>
    	protected virtual void OnPropertyChanged(string propertyName) {
    		var handler = PropertyChanged;
    		if (handler != null) handler(this, new PropertyChangedEventArgs(propertyName));
    	}
    	#endregion    
    
        #region ActiveRecord overwrites
        public bool IsNew() {return isNew;}
        /// <summary>
        /// Marked SubSonicIgnore so the repository does not map it as a column; it exposes the new
        /// flag to binding code that needs a property rather than the IsNew() method.
        /// </summary>
        [SubSonicIgnore] 
        public bool IsNewProperty
        {
        	get {return isNew;}
        }
        public void SetIsNew(bool state) {isNew=state;}
        public bool IsLoaded() {return isLoaded;}
        public void SetIsLoaded(bool state) {isLoaded=state;}
        /// <summary>
        /// True once any setter has recorded a column; Add clears the list after inserting.
        /// </summary>
        public bool IsDirty() { return dirtyColumns.Count > 0; }
        public List<IColumn> GetDirtyColumns() { return dirtyColumns; }
        public IList<IColumn> Columns { get { return tbl.Columns; } }
        #endregion
              
    
        #region .ctors and Default Settings

        bool isNew;
        bool isLoaded;
        /// <summary>
        /// Holds each changed column at most once, because every setter checks by name before
        /// adding.
        /// </summary>
        List<IColumn> dirtyColumns;
        /// <summary>
        /// Supplies the provider used to build commands and the default data provider for Update,
        /// Add, Save and Delete.
        /// </summary>
        protected readonly ROTOR_DB_dboDB db;
        ITable tbl;
        IRepository<SampleResult> repo;

        /// <summary>
        /// Cached related objects, filled on demand by the Order, Task and TaskMethodic getters and
        /// compared against the matching id fields below.
        /// </summary>
        SampleOrder orderDbColumn;
        DeviceTask taskDbColumn;
        DeviceTaskMethodic taskMethodicDbColumn;

        long idDbColumn;
        long idOrderDbColumn;
        long idTaskMethodicDbColumn;
        long idTaskDbColumn;
        int resultStatusDbColumn;
        DateTime createdOnDbColumn;
        DateTime modifiedOnDbColumn;
        string createdByDbColumn;
        string modifiedByDbColumn;

        /// <summary>
        /// Must run after repo is assigned, since it reads the table schema from it; every setter
        /// needs tbl for its column lookup, and a fresh instance starts out as new.
        /// </summary>
        void Init()
        {
            dirtyColumns = new List<IColumn>();
            tbl = repo.GetTable();
            SetIsNew(true);
        }
        			
        public SampleResult()
        {
			db = new ROTOR_DB_dboDB();  
			repo = new SubSonicRepository<SampleResult>(db);
			Init();
        }
        
        /// <summary>
        /// Runs the parameterless constructor first and then fills this instance from the first
        /// matching row. Only isLoaded comes from the result; isNew keeps the true value Init gave
        /// it, so Save on this instance goes to Add.
        /// </summary>
        public SampleResult(Expression<Func<SampleResult, bool>> expression) : this()
        {
            isLoaded = repo.Load(this, expression);
        }
        
        public SampleResult(string connectionString, string providerName)
        {
			db = new ROTOR_DB_dboDB(connectionString,providerName);	 	
			repo = new SubSonicRepository<SampleResult>(db);
			Init();
        }
        
		/// <summary>
		/// A null or empty connection string selects the default database, and providerName is then
		/// ignored; every call builds a new database object and repository.
		/// </summary>
		internal static IRepository<SampleResult> GetRepo(string connectionString, string providerName)
        {
			 ROTOR_DB_dboDB _db;
			 if (String.IsNullOrEmpty(connectionString))
				_db = new ROTOR_DB_dboDB();
			 else
			    _db = new ROTOR_DB_dboDB(connectionString,providerName);
			 IRepository<SampleResult> _repo = new SubSonicRepository<SampleResult>(_db);
			 return _repo;       
        }
        
        internal static IRepository<SampleResult> GetRepo()
        {
			return GetRepo("","");       
        }
        
		/// <summary>
		/// The first match, if any, is marked loaded and not new, so Save on it goes to Update;
		/// with no match the result is null.
		/// </summary>
		private static SampleResult SingleOrDefault(IRepository<SampleResult> repo, Expression<Func<SampleResult, bool>> expression)
        {
            SampleResult single = repo.Find(expression).FirstOrDefault();

            if (single != null)
            {
				 single.SetIsLoaded(true);
				 single.SetIsNew(false);
				 return single;            
            }
            return null;
        }
		
        public static SampleResult SingleOrDefault(Expression<Func<SampleResult, bool>> expression)
        {
            IRepository<SampleResult> repo = GetRepo();
            return SingleOrDefault(repo,expression);
        }
        
		public static SampleResult SingleOrDefault(Expression<Func<SampleResult, bool>> expression,string connectionString, string providerName)
        {
            IRepository<SampleResult> repo = GetRepo(connectionString,providerName);
            return SingleOrDefault(repo,expression);
        }
        
        /// <summary>
        /// Returns either a found record marked loaded and not new, or a fresh record whose IsNew()
        /// is true, which callers use to choose between Add and Update.
        /// </summary>
        static SampleResult SingleOrNew(IRepository<SampleResult> repo, Expression<Func<SampleResult, bool>> expression)
        {
            SampleResult single = repo.Find(expression).FirstOrDefault();

            if (single != null)
            {
				 single.SetIsLoaded(true);
				 single.SetIsNew(false);
				 return single;            
            }
            // The new record uses the parameterless constructor, so it does not carry the given
            // connection string, and it stays new.
            // The overload that takes a connection string rebinds it to that database.
            single = new SampleResult();
            return single;
        }
		
        public static SampleResult SingleOrNew(Expression<Func<SampleResult, bool>> expression)
        {
            IRepository<SampleResult> repo = GetRepo();
            return SingleOrNew(repo,expression);
        }
        
		public static SampleResult SingleOrNew(Expression<Func<SampleResult, bool>> expression, string connectionString, string providerName)
        {
            IRepository<SampleResult> repo = GetRepo(connectionString,providerName);
            SampleResult single = SingleOrNew(repo, expression);
            // With an empty connection string the record already sits on the default database, so
            // it is only rebuilt when a string was actually given.
            if (single.IsNew() && !String.IsNullOrEmpty(connectionString))
                single = new SampleResult(connectionString, providerName);
            return single;
        }
        
        //overloaded
		public static bool Exists(Expression<Func<SampleResult, bool>> expression, string connectionString, string providerName)
        {
            // All returns a deferred IQueryable, so Any applies the expression to that query
            // rather than loading every row first.
            return All(connectionString,providerName).Any(expression);
        }
        
        public static bool Exists(Expression<Func<SampleResult, bool>> expression)
        {
            return All().Any(expression);
        }
		public static IList<SampleResult> Find(Expression<Func<SampleResult, bool>> expression)
        {
            IRepository<SampleResult> repo = GetRepo();
            // ToList runs the query at once; unlike SingleOrDefault, the returned records are not
            // passed through SetIsLoaded or SetIsNew here.
            return repo.Find(expression).ToList();
        }
        
		public static IList<SampleResult> Find(Expression<Func<SampleResult, bool>> expression, string connectionString, string providerName)
        {
            IRepository<SampleResult> repo = GetRepo(connectionString,providerName);
            return repo.Find(expression).ToList();        
        }

        public static IQueryable<SampleResult> All(string connectionString, string providerName)
        {
            // The query is deferred and runs only when enumerated.
            return GetRepo(connectionString,providerName).GetAll();		 
        }
        
        public static IQueryable<SampleResult> All()
        {
            return GetRepo().GetAll();		 
        }
		
		
        public static PagedList<SampleResult> GetPaged(string sortBy, int pageIndex, int pageSize, string connectionString, string providerName)
        {
            // Each paging overload builds its own repository; the connection-string forms go
            // through GetRepo, so an empty string falls back to the default database.
            return GetRepo(connectionString,providerName).GetPaged(sortBy, pageIndex, pageSize);
        }
        
        public static PagedList<SampleResult> GetPaged(string sortBy, int pageIndex, int pageSize)
        {
            return GetRepo().GetPaged(sortBy, pageIndex, pageSize);
        }
        
        public static PagedList<SampleResult> GetPaged(int pageIndex, int pageSize, string connectionString, string providerName)
        {
            return GetRepo(connectionString,providerName).GetPaged(pageIndex, pageSize);
        }
        
        public static PagedList<SampleResult> GetPaged(int pageIndex, int pageSize)
        {
            return GetRepo().GetPaged(pageIndex, pageSize);
        }
		#endregion

        #region Props
          
		  
		public SampleOrder Order
		{
		    get
		    {
				// Reloads when nothing is cached or when IdOrder has changed since the cached
				// order was loaded. For example, after IdOrder moves from 5 to 7, the cached
				// order's Id 5 no longer matches, so the order with Id 7 is fetched. The lookup
				// passes only the expression, not this record's connection string.
				if(orderDbColumn == null || orderDbColumn.Id != idOrderDbColumn)
	            {
				    orderDbColumn = SampleOrder.SingleOrDefault(x => x.Id == idOrderDbColumn);
                }    
		        return orderDbColumn;
            }
			set
			{
		        // Clearing stores -1 in IdOrder, which marks that column dirty; with the cache now
		        // null, the getter looks up Id -1 on its next read.
		        if (value == null)
                {
	                IdOrder = -1;
		            orderDbColumn = null;
                }
		        else
                {
	                // Setting the id before the cache keeps the two consistent, so the getter
	                // returns value without a query.
	                IdOrder = value.Id;
		            orderDbColumn = value;
                }        
			} 
		}      
		  
		/// <summary>
		/// Same caching rule as Order, keyed on IdTask and cleared with -1.
		/// </summary>
		public DeviceTask Task
		{
		    get
		    {
				if(taskDbColumn == null || taskDbColumn.Id != idTaskDbColumn)
	            {
				    taskDbColumn = DeviceTask.SingleOrDefault(x => x.Id == idTaskDbColumn);
                }    
		        return taskDbColumn;
            }
			set
			{
		        if (value == null)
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
		  
		/// <summary>
		/// Same caching rule as Order, keyed on IdTaskMethodic and cleared with -1.
		/// </summary>
		public DeviceTaskMethodic TaskMethodic
		{
		    get
		    {
				if(taskMethodicDbColumn == null || taskMethodicDbColumn.Id != idTaskMethodicDbColumn)
	            {
				    taskMethodicDbColumn = DeviceTaskMethodic.SingleOrDefault(x => x.Id == idTaskMethodicDbColumn);
                }    
		        return taskMethodicDbColumn;
            }
			set
			{
		        if (value == null)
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

		
        
        #region ForeignKey Properties
        
		/// <summary>
		/// Builds a deferred query over all result sets whose IdResult equals this record's Id. It
		/// uses the default repository, and the Id is read when the query runs, not when the
		/// property is read.
		/// </summary>
		public IQueryable<SampleResultSet> SampleResultSets
        {
            get
            {
                IRepository<SampleResultSet> repo = SampleResultSet.GetRepo();
                return repo.GetAll().Where(items => items.IdResult == idDbColumn);
            }
        }    
        
        #endregion
        

        /// <summary>
        /// Primary key; SetKeyValue writes the inserted key through this setter by reflection.
        /// </summary>
        [SubSonicPrimaryKey]
        public long Id 
        {
            get
            {
                return idDbColumn;
            }
            set
            {   
				// Every setter follows this pattern: it acts only on a real change, so assigning
				// the same value leaves the dirty list and listeners untouched.
				if (idDbColumn != value)
				{
	                idDbColumn = value;
					// The column is found by name in the table schema; if the schema has no such
					// column, the value still changes but nothing is marked dirty.
					var col = tbl.Columns.SingleOrDefault(x => x.Name == "Id");
					if (col != null)
					{
					    if (GetDirtyColumns().Any(x => x.Name == col.Name)==false)
					    {
					      GetDirtyColumns().Add(col);
					    }
					}       
					OnPropertyChanged("Id");
				}
            }
        }

        /// <summary>
        /// Changing this id makes the Order getter reload on its next read, because the cached
        /// order's Id no longer matches.
        /// </summary>
        public long IdOrder 
        {
            get
            {
                return idOrderDbColumn;
            }
            set
            {   
				if (idOrderDbColumn != value)
				{
	                idOrderDbColumn = value;
					var col = tbl.Columns.SingleOrDefault(x => x.Name == "IdOrder");
					if (col != null)
					{
					    if (GetDirtyColumns().Any(x => x.Name == col.Name)==false)
					    {
					      GetDirtyColumns().Add(col);
					    }
					}       
					OnPropertyChanged("IdOrder");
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
				if (idTaskMethodicDbColumn != value)
				{
	                idTaskMethodicDbColumn = value;
					var col = tbl.Columns.SingleOrDefault(x => x.Name == "IdTaskMethodic");
					if (col != null)
					{
					    if (GetDirtyColumns().Any(x => x.Name == col.Name)==false)
					    {
					      GetDirtyColumns().Add(col);
					    }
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
				if (idTaskDbColumn != value)
				{
	                idTaskDbColumn = value;
					var col = tbl.Columns.SingleOrDefault(x => x.Name == "IdTask");
					if (col != null)
					{
					    if (GetDirtyColumns().Any(x => x.Name == col.Name)==false)
					    {
					      GetDirtyColumns().Add(col);
					    }
					}       
					OnPropertyChanged("IdTask");
				}
            }
        }

        public int ResultStatus 
        {
            get
            {
                return resultStatusDbColumn;
            }
            set
            {   
				if (resultStatusDbColumn != value)
				{
	                resultStatusDbColumn = value;
					var col = tbl.Columns.SingleOrDefault(x => x.Name == "ResultStatus");
					if (col != null)
					{
					    if (GetDirtyColumns().Any(x => x.Name == col.Name)==false)
					    {
					      GetDirtyColumns().Add(col);
					    }
					}       
					OnPropertyChanged("ResultStatus");
				}
            }
        }

        public DateTime CreatedOn 
        {
            get
            {
                return createdOnDbColumn;
            }
            set
            {   
				// DateTime values compare by ticks here, so a timestamp differing only in
				// milliseconds still counts as a change.
				if (createdOnDbColumn != value)
				{
	                createdOnDbColumn = value;
					var col = tbl.Columns.SingleOrDefault(x => x.Name == "CreatedOn");
					if (col != null)
					{
					    if (GetDirtyColumns().Any(x => x.Name == col.Name)==false)
					    {
					      GetDirtyColumns().Add(col);
					    }
					}       
					OnPropertyChanged("CreatedOn");
				}
            }
        }

        public DateTime ModifiedOn 
        {
            get
            {
                return modifiedOnDbColumn;
            }
            set
            {   
				if (modifiedOnDbColumn != value)
				{
	                modifiedOnDbColumn = value;
					var col = tbl.Columns.SingleOrDefault(x => x.Name == "ModifiedOn");
					if (col != null)
					{
					    if (GetDirtyColumns().Any(x => x.Name == col.Name)==false)
					    {
					      GetDirtyColumns().Add(col);
					    }
					}       
					OnPropertyChanged("ModifiedOn");
				}
            }
        }

        /// <summary>
        /// Declares a 255-character length for this column in the repository's schema.
        /// </summary>
        [SubSonicStringLength(255)]
        public string CreatedBy 
        {
            get
            {
                return createdByDbColumn;
            }
            set
            {   
				if (createdByDbColumn != value)
				{
	                createdByDbColumn = value;
					var col = tbl.Columns.SingleOrDefault(x => x.Name == "CreatedBy");
					if (col != null)
					{
					    if (GetDirtyColumns().Any(x => x.Name == col.Name)==false)
					    {
					      GetDirtyColumns().Add(col);
					    }
					}       
					OnPropertyChanged("CreatedBy");
				}
            }
        }

        [SubSonicStringLength(255)]
        public string ModifiedBy 
        {
            get
            {
                return modifiedByDbColumn;
            }
            set
            {   
				if (modifiedByDbColumn != value)
				{
	                modifiedByDbColumn = value;
					var col = tbl.Columns.SingleOrDefault(x => x.Name == "ModifiedBy");
					if (col != null)
					{
					    if (GetDirtyColumns().Any(x => x.Name == col.Name)==false)
					    {
					      GetDirtyColumns().Add(col);
					    }
					}       
					OnPropertyChanged("ModifiedBy");
				}
            }
        }

        /// <summary>
        /// Uses the same dirty-tracking pattern; its backing field starts at 0.
        /// </summary>
        public int PrintsCount 
        {
            get
            {
                return printsCountDbColumn;
            }
            set
            {   
				if (printsCountDbColumn != value)
				{
	                printsCountDbColumn = value;
					var col = tbl.Columns.SingleOrDefault(x => x.Name == "PrintsCount");
					if (col != null)
					{
					    if (GetDirtyColumns().Any(x => x.Name == col.Name)==false)
					    {
					      GetDirtyColumns().Add(col);
					    }
					}       
					OnPropertyChanged("PrintsCount");
				}
            }
        }

        #endregion

        #region Schema Accessor

		/// <summary>
		/// The field initializer runs before any constructor body, so a new record reports
		/// PrintsCount 0 until it is set or loaded.
		/// </summary>
		int printsCountDbColumn = 0;

        #endregion
        
        #region Customised Command Getters

		  
		/// <summary>
		/// Stamps ModifiedOn with the current time unless the caller already changed it, so an
		/// explicitly set value is kept in the command.
		/// </summary>
		public DbCommand GetUpdateCommand()
		{
			// The name match ignores case, so a schema column named ModifiedOn in any casing
			// counts.
			if(!dirtyColumns.Any(x=>x.Name.ToLower()=="modifiedon")){
			ModifiedOn = DateTime.Now;
			}
            return this.ToUpdateQuery(db.Provider).GetCommand().ToDbCommand();
		}
		
		/// <summary>
		/// Builds the command from the current property values with db's provider; it is returned,
		/// not executed.
		/// </summary>
		public DbCommand GetInsertCommand()
		{
            return this.ToInsertQuery(db.Provider).GetCommand().ToDbCommand();
		}
		
		public DbCommand GetDeleteCommand()
		{
            return this.ToDeleteQuery(db.Provider).GetCommand().ToDbCommand();
		}
        #endregion

		#region Update/Add/Save/Delete/Load
		/// <summary>
		/// Runs through the instance's own data provider.
		/// </summary>
		public void Update()
        {
            Update(db.DataProvider);
        }
        public static void Update(IEnumerable<SampleResult> collection)
        {
            // Hands the whole collection to a default-connection repository; no audit fields are
            // stamped on these records here.
            GetRepo().Update(collection);
        }
        public void Update(IDataProvider provider)
        {
            // An empty ModifiedBy falls back to Environment.UserInfo, so a name set by the caller
            // is kept.
            if(String.IsNullOrEmpty(ModifiedBy))
                ModifiedBy = Environment.UserInfo;
			// Because ModifiedOn is assigned just before the check, the column normally becomes
			// dirty, so the repository update runs unless DateTime.Now equals the stored value.
			ModifiedOn = DateTime.Now;
			if(dirtyColumns.Count>0)
			{
				repo.Update(this,provider);
			}
        }
		public void Add()
        {
            Add(db.DataProvider);
        }
  		//Overloaded Updates with UserName	
        public void Update(string username)
        {
			// Assigning first means Update(provider) sees a non-empty ModifiedBy and keeps it; a
			// null or empty username falls back to Environment.UserInfo.
			ModifiedBy = username;
            this.Update();
        }
        public void Update(string username, IDataProvider provider)
        {
			ModifiedBy = username;
            this.Update(provider);
        }
        public void Add(IDataProvider provider)
        {
        	// DateTime.MinValue is the default of an unset DateTime, so only an unset CreatedOn is
        	// replaced, and a caller-supplied creation time survives.
        	if(CreatedOn==DateTime.MinValue)
				CreatedOn = DateTime.Now;
            if (String.IsNullOrEmpty(CreatedBy))
                CreatedBy = Environment.UserInfo;
            ModifiedOn = DateTime.Now;
            if (String.IsNullOrEmpty(ModifiedBy))
                ModifiedBy = Environment.UserInfo;
			// repo.Add returns the new key; SetKeyValue converts it to long and writes it through
			// the Id setter, which marks Id dirty.
			SetKeyValue(repo.Add(this as SampleResult,provider));
			// Clearing after SetKeyValue keeps the Id just assigned from staying dirty; the record
			// is then treated as loaded and not new, so the next Save goes to Update.
			dirtyColumns.Clear();
			isNew=false;
			isLoaded=true;
        }
  		//Overloaded Adds with UserName	
        public void Add(string username)
        {
			// As with Update(username), a null or empty name falls back to Environment.UserInfo in
			// Add(provider).
			CreatedBy = username;
            this.Add();
        }
        public void Add(string username, IDataProvider provider)
        {
			CreatedBy = username;
            this.Add(provider);
        }
        public void Save()
        {
            Save(db.DataProvider);
        }
        public void Save(IDataProvider provider)
        {
            // isNew alone decides the path; for example, a record from SingleOrNew with no match
            // is new and gets inserted, and the same record after Add gets updated.
            if (isNew)
				this.Add(provider);
			else
				this.Update(provider);
        }
  		//Overloaded Saves with UserName	
        public void Save(string username)
        {
            // Follows the same rule, passing the username on as CreatedBy or ModifiedBy.
            if (isNew)
				this.Add(username);
			else
				this.Update(username);
        }
        public void Save(string username, IDataProvider provider)
        {
           	if (isNew)
				this.Add(username,provider);
			else
				this.Update(username,provider);
		}
        public int Delete(IDataProvider provider)
        {
            // Deletes by the current Id through this instance's repository; the flags are not
            // changed, and the affected row count is returned.
            var rowsAffected = repo.Delete(KeyValue(), provider);
            return rowsAffected;
        }
        public void Delete()
        {
            Delete(db.DataProvider);
        }
		
        public static int Delete(Expression<Func<SampleResult, bool>> expression)
        {
            var repo = GetRepo();
			// Deletes every row matching the expression on the default connection and returns the
			// count.
			return repo.DeleteMany(expression);
        }
		
		public void Load(IDataReader rdr)
        {
			Load(rdr, true);
        }
        public void Load(IDataReader rdr, bool closeReader)
        {
			// Reads at most one row; a reader with more rows is left positioned after the first.
			if(rdr.Read())
            {
				try{
					rdr.Load(this);
					isNew = false;
					isLoaded=true;
				}
				catch{
					// A failure while filling leaves isLoaded false and rethrows; the exception
					// leaves before the dispose step, so the reader is not disposed in that case.
					isLoaded = false;
					throw;
				}
			}
            else {
				// With no row, isLoaded becomes false and isNew keeps its current value.
				isLoaded=false;
			}
            // The reader is disposed whether or not a row was read, so callers passing true must
            // not reuse it.
            if(closeReader)
                rdr.Dispose();
        }
        #endregion

		#region Utilities
		
        public string KeyName() { return "Id"; }
        public object KeyValue() { return this.Id; }
        
        /// <summary>
        /// Null and DBNull are ignored, leaving Id unchanged. The property named by KeyName is
        /// found by reflection, so KeyName must keep matching the Id property's name.
        /// </summary>
        public void SetKeyValue(object value) {
            if(value != null && value != DBNull.Value)
            {
                Type t = this.GetType();
                System.Reflection.PropertyInfo pi = t.GetProperty(KeyName());
                // Convert the KeyValue to the key's type
                object convertedValue = value.ChangeTypeTo<long>();
                pi.SetValue(this, convertedValue, null);
            }
        }
        
        public override string ToString()
        {
            // Uses CreatedBy as the display text, falling back to the type name when it is null.
            if(this.CreatedBy != null)
                return this.CreatedBy.ToString();
            else
                return base.ToString();
        }

        public override bool Equals(object obj)
        {
			// Only a record that is not new compares by Id; for example, two loaded records with
			// Id 42 are equal. A new record compares by reference, and the other object's isNew
			// flag is not checked.
			if(obj is SampleResult && this.KeyValue() != null && !this.isNew)
				return this.KeyValue().Equals(((SampleResult)obj).KeyValue());
			else
				return base.Equals(obj);
        }
        
        public override int GetHashCode()
        {
            // Matches Equals: the Id hash once the record is not new, the reference hash before
            // that. The hash therefore changes when Add marks a record as not new, so such a
            // record should not be kept in a hashed collection across Add.
            if (!this.isNew && KeyValue() != null)
                return KeyValue().GetHashCode();
            else
                return base.GetHashCode();
        }
		
		/// <summary>
		/// Returns an empty string instead of null when CreatedBy is unset.
		/// </summary>
		public string DescriptorValue()
        {
            if(this.CreatedBy != null)
                return this.CreatedBy.ToString();
            else
                return string.Empty;
		}
		public string DescriptorColumn() {
            return "CreatedBy";
        }
        public static string GetKeyColumn()
        {
            return "Id";
        }
        public static string GetDescriptorColumn()
        {
            return "CreatedBy";
        }
        #endregion
		
		#region Operators
		   public static bool operator ==(SampleResult a, SampleResult b)
        {
			// The same instance, or two nulls, count as equal before any null checks.
			if (Object.ReferenceEquals(a, b))	
            {
                return true;
            }
            // Casting to object uses reference comparison here, avoiding a recursive call to this
            // operator.
            if ((object)a == null || (object)b == null)
            {
                return false;
            }
			return a.Equals(b);        
        }

        public static bool operator !=(SampleResult a, SampleResult b)
        {
            // Defined through == so the two operators cannot disagree.
            return !(a == b);
        }
		#endregion
    }
}

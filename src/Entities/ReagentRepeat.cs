/*
 * Maps one row of the ReagentRepeat table, with a long Id key and a long IdReagent column, as an
 * active record. Each instance owns a database object and a SubSonic repository. The static
 * members build a fresh repository on every call, from the given connection string or from the
 * default database when that string is empty. Property setters add changed columns to a dirty list
 * and raise PropertyChanged. Save inserts through Add while the record is new and otherwise calls
 * Update, which writes only when the dirty list is non-empty. The load flags are set by the
 * expression constructor, the SingleOrDefault and SingleOrNew helpers, Add and Load(IDataReader).
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Linq.Expressions;
using System.ComponentModel;
using SubSonic.Schema;
using SubSonic.DataProviders;
using SubSonic.Extensions;
using SubSonic.Query;
using SubSonic.Repository;
using SubSonic.SqlGeneration.Schema;
namespace DataAccess.Entities{
/// <summary>
/// Strongly-typed record for the ReagentRepeat table.
/// </summary>
        
    public class ReagentRepeat:IBasicRecord, IActiveRecord, INotifyPropertyChanged
    {
         #region " expand / collapse form "
                    #region " PropertyChanged stuff "
            /// <summary>
            /// Raised by the Id and IdReagent setters, and only when the assigned value differs
            /// from the current one.
            /// </summary>
            public event PropertyChangedEventHandler PropertyChanged;

            protected virtual void OnPropertyChanged(string propertyName)
            {
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
            #endregion




	
            #region " isNew / isLoaded properties "
	// do we talk to the DB ?
		private bool isLoaded;	
		/// <summary>
		/// True after Add, after a successful Load from a reader, or when the expression
		/// constructor or a SingleOrDefault/SingleOrNew lookup finds a row. Load sets it false when
		/// no row is read or when loading throws.
		/// </summary>
		public bool IsLoaded() 
		{
			return this.isLoaded;
		}

		// Set from a DataReader.Load or Repo.Load
		public void SetIsLoaded(bool state)
		{
			this.isLoaded = state;
		}

    	/// <summary>
    	/// Starts true so that Save inserts a freshly constructed object. Add and the loading paths
    	/// clear it.
    	/// </summary>
    	bool isNew = true;

        public bool IsNew()
        {
            return isNew;
        }

		// get the propery to use it in the queries. I did not want to get the "ignore" attribute in scope
		[SubSonicIgnore]
		public bool IsNewProperty 
		{
			get { return isNew; }
		}

		public void SetIsNew(bool state) 
		{
			isNew = state;
        }
    	#endregion






	
            #region " IDirtyTrackbale members "

    		public bool IsDirty(){
            // Dirty means at least one column setter changed a value since construction or since
            // the last Add, which clears the list.
            return this.dirtyColumns.Count > 0;

		}
		
		/// <summary>
		/// This is the internal list of columns that keeps track of what is dirty and what is not.
		/// </summary>
    	List<IColumn> dirtyColumns;
		/// <summary>
		/// Returns the list of dirty column names. Once you call Save, this list is cleared.
		/// </summary>
		public List<IColumn> GetDirtyColumns()
		{
			// The live list is returned, so a caller that adds to it or clears it changes whether
			// Update writes anything.
			return this.dirtyColumns;
		}


    	#endregion


	    public IList<IColumn> Columns
        {
		   get{return this.tbl.Columns;}
		}

    	/// <summary>
    	/// Every constructor runs this after assigning repo, because repo.GetTable needs the
    	/// repository and the column setters need both tbl and the dirty list.
    	/// </summary>
    	void Init()
		{
            this.dirtyColumns = new List<IColumn>();
            tbl = repo.GetTable();
			SetIsNew(true);
			

		}
    		
		/// <summary>
		/// This instance's later Save, Add, Update and Delete calls go to the given connection and
		/// provider.
		/// </summary>
		public ReagentRepeat(string connectionString, string providerName){
            db=new ROTOR_DB_dboDB(connectionString,providerName);
            repo = new SubSonicRepository<ReagentRepeat>(db);
            Init();
        }
	
		[System.Diagnostics.DebuggerNonUserCode]
		public ReagentRepeat()
		{
            db=new ROTOR_DB_dboDB();
            repo = new SubSonicRepository<ReagentRepeat>(db);
            Init();
        }
	
        [System.Diagnostics.DebuggerNonUserCode]
        public ReagentRepeat(Expression<Func<ReagentRepeat, bool>> expression):this()
        {
			// repo.Load fills this object from a row matching the expression, and its result
			// becomes IsLoaded. Only a hit marks the record as not new, so on a miss Save would
			// insert it.
			SetIsLoaded(repo.Load(this, expression));
			if (isLoaded)
			{
				SetIsNew(false);
				
			}
        }
        protected readonly ROTOR_DB_dboDB db;
        private ITable tbl;
        private IRepository<ReagentRepeat> repo;
    #endregion

    #region " Repository "

		internal static IRepository<ReagentRepeat> GetRepo(string connectionString, string providerName)
		{
			IRepository<ReagentRepeat> result;
			// A null or empty connection string falls back to the parameterless database
			// constructor, and providerName is then ignored.
			if (string.IsNullOrEmpty(connectionString))
			{
				result = new SubSonicRepository<ReagentRepeat>(new ROTOR_DB_dboDB());
			}
			else
			{
				result = new SubSonicRepository<ReagentRepeat>(new ROTOR_DB_dboDB(connectionString,providerName));
			}
			return result;
		}

		internal static IRepository<ReagentRepeat> GetRepo()
		{
			// Passing empty strings makes this overload always use the default database.
			return GetRepo("","");
		}

		static ReagentRepeat SingleOrDefault(IRepository<ReagentRepeat> repo, Expression<Func<ReagentRepeat, bool>> expression)
		{
			// Only the first match is taken; further matches are ignored without error.
			var result = repo.Find(expression).FirstOrDefault();
			if (result != null)
			{
				// The found object is marked loaded and not new here, so a later Save updates the
				// row instead of inserting it.
				result.SetIsLoaded(true);
				result.SetIsNew(false);
			    	return result;
			}
			return null;
		}

		
		public static ReagentRepeat SingleOrDefault(Expression<Func<ReagentRepeat, bool>> expression)
		{
			IRepository<ReagentRepeat> repo = GetRepo();
			return SingleOrDefault(repo, expression);
		}
		
		public static ReagentRepeat SingleOrDefault(Expression<Func<ReagentRepeat, bool>> expression, string connectionString, string providerName)
		{
			IRepository<ReagentRepeat> repo = GetRepo(connectionString, providerName);
			return SingleOrDefault(repo, expression);
		}


		static ReagentRepeat SingleOrNew(IRepository<ReagentRepeat> repo, Expression<Func<ReagentRepeat, bool>> expression)
		{
			var result = repo.Find(expression).FirstOrDefault();
			if (result != null){
				result.SetIsLoaded(true);
				result.SetIsNew(false);
			    return result;
			}
            // On a miss the new object is bound to the default database, whichever repository was
            // searched.
            result = new ReagentRepeat();
            return result;
        }
		
		
		public static ReagentRepeat SingleOrNew(Expression<Func<ReagentRepeat, bool>> expression)
		{
			IRepository<ReagentRepeat> repo = GetRepo();
			return SingleOrNew(repo, expression);
		}
		
		public static ReagentRepeat SingleOrNew(Expression<Func<ReagentRepeat, bool>> expression, string connectionString, string providerName)
		{
			IRepository<ReagentRepeat> repo = GetRepo(connectionString, providerName);
			ReagentRepeat single = SingleOrNew(repo, expression);
			// When a connection string was given and nothing matched, the fallback is replaced by
			// an object bound to that connection. Its Save then goes to the database that was
			// searched.
			if (single.IsNew() && !String.IsNullOrEmpty(connectionString))
				single = new ReagentRepeat(connectionString, providerName);
			return single;
		}

    	public static  bool Exists(Expression<Func<ReagentRepeat, bool>> expression, string connectionString, string providerName) 
        {	
			// Any runs on the queryable from GetAll, so the query provider evaluates the
			// expression.
			return All(connectionString, providerName).Any(expression);
		}
        
		public static  bool Exists(Expression<Func<ReagentRepeat, bool>> expression) 
        {	
			return All().Any(expression);
		}

		public static IList<ReagentRepeat> Find(Expression<Func<ReagentRepeat, bool>> expression) 
		{
			IRepository<ReagentRepeat> repo = GetRepo();
			// Unlike the SingleOrDefault path, no SetIsLoaded or SetIsNew call is made here on the
			// returned objects.
			IList<ReagentRepeat> result = repo.Find(expression).ToList<ReagentRepeat>();
			return result;
        }
        
		public static IList<ReagentRepeat> Find(Expression<Func<ReagentRepeat, bool>> expression, string connectionString, string providerName) 
		{
			IRepository<ReagentRepeat> repo = GetRepo(connectionString, providerName);
			IList<ReagentRepeat> result = repo.Find(expression).ToList();
			return result;
        }

		public static IQueryable<ReagentRepeat> All(string connectionString, string providerName) 
		{
			return GetRepo(connectionString, providerName).GetAll();
		}

        public static IQueryable<ReagentRepeat> All() 
        {
        	return GetRepo().GetAll();
        }

        public static PagedList<ReagentRepeat> GetPaged(string sortBy, int pageIndex, int pageSize, string connectionString, string providerName) 
        {
            return GetRepo(connectionString, providerName).GetPaged(sortBy, pageIndex, pageSize);
        }

        public static PagedList<ReagentRepeat> GetPaged(string sortBy, int pageIndex, int pageSize) 
        {
            return GetRepo().GetPaged(sortBy, pageIndex, pageSize);
        }

        public static PagedList<ReagentRepeat> GetPaged(int pageIndex, int pageSize, string connectionString, string providerName) 
        {
			return GetRepo(connectionString, providerName).GetPaged(pageIndex, pageSize);
		}

        public static PagedList<ReagentRepeat> GetPaged(int pageIndex, int pageSize) 
        {
          return GetRepo().GetPaged(pageIndex, pageSize);
        }
        
        #endregion
    
        #region " == and != "
        // KEEP THIS!
       public static bool operator ==(ReagentRepeat a, ReagentRepeat b)
            {   
                 // The reference check comes first and covers both operands being null as well as
                 // the same instance.
                 if (System.Object.ReferenceEquals(a, b))
                
            {
                return true;
            }
                // Casting to object keeps the null test from recursing into this operator.
                if (((object)a == null) || ((object)b == null))
                {
                    return false;
                
                }   
                // Two distinct instances are compared through Equals, so they match only by key
                // once loaded.
                return a.Equals(b);
                
            }
            
            public static bool operator !=(ReagentRepeat a, ReagentRepeat b)  
            {
              return !(a == b);   
            }

	#endregion
    #region " common descriptions "
    public  string KeyName() 
	{
    	return "Id";
	}

	public object KeyValue()
	{
		return this.Id;
	}
	
	/// <summary>
	/// Null and DBNull are ignored, so the current key stays. Any other value is converted to long
	/// and written through the Id property by reflection, which also marks Id dirty and raises
	/// PropertyChanged when the value changes.
	/// </summary>
	public void SetKeyValue(object value) 
	{
		if (value != null && value != DBNull.Value)
		{
		    var settable = value.ChangeTypeTo<long>();
			GetType().GetProperty(KeyName()).SetValue(this, settable, null);
		}
	}

	/// <summary>
	/// ToString and DescriptorValue both show the reagent foreign key, not the record's own Id.
	/// </summary>
	public override string ToString()
	{
		return this.IdReagent.ToString();
	}

			public override bool Equals(object obj)
        {

            // The conditional binds looser than ||, so the else branch is false ||
            // base.Equals(obj), which is plain reference equality. When obj is a ReagentRepeat and
            // this record is not new, the boxed keys are compared: two loaded records with Id 5
            // are equal. The other object's isNew is not checked, and KeyValue boxes a long, so it
            // is never null.
            return obj is ReagentRepeat && this.KeyValue() != null && !isNew ? this.KeyValue().Equals(((ReagentRepeat)obj).KeyValue()) : false || base.Equals(obj);

        }
        
        public override int GetHashCode()
            {
            // This matches Equals: loaded records hash by Id and new ones by identity. The hash
            // changes when Add or a load path clears isNew, so a new record used as a hashed key
            // across Save is no longer found.
            return  !isNew && this.KeyValue() != null ? this.KeyValue().GetHashCode() : base.GetHashCode();
			}
    	

        public string DescriptorValue()
        {
          return this.IdReagent.ToString();

        }

        public string DescriptorColumn()
        {
           return "IdReagent";
        }
        public static string GetKeyColumn()
        {
            return "Id";
        }
        public static string GetDescriptorColumn()
        {
            return "IdReagent";
        }

    #endregion
    /// <summary>
    /// Returns ALL of the DeviceTaskMethodicPositions that belong to this ReagentRepeat
    /// </summary>    
    public IQueryable<DeviceTaskMethodicPosition> DeviceTaskMethodicPositions
    {
        get {
            IRepository<DeviceTaskMethodicPosition> deviceTaskMethodicPositionRepo = DeviceTaskMethodicPosition.GetRepo();
            // Each read builds a new repository and a deferred query filtered on the current Id.
            return  deviceTaskMethodicPositionRepo.GetAll().Where(items=>items.IdReagentRepeat==idDbColumn);
        }
    }

    private Reagent reagentDbColumn;
    /// <summary>
    /// Returns the Reagent ActiveRecord object related to this ReagentRepeat
    /// 
    /// </summary>
    public Reagent Reagent
    {
        get {
    		// The cached reagent is reused only while its Id equals IdReagent. Otherwise the
    		// reagent is looked up in the default database. When no reagent has that Id the result
    		// is null, so the lookup repeats on every read.
    		if(reagentDbColumn==null || reagentDbColumn.Id!= idReagentDbColumn)
			{
				reagentDbColumn = DataAccess.Entities.Reagent.SingleOrDefault(x => x.Id == this.IdReagent);
			}
    		return reagentDbColumn;
    	}
    	set {

            // Clearing the reference sets IdReagent to -1, which marks the column dirty unless it
            // was already -1.
            if(value==null) 
			{
				this.IdReagent=-1;
				this.reagentDbColumn = null;
            }			
			else 
			{
                // The reagent's Id is copied into IdReagent and the object is cached, so the
                // getter needs no query while the ids match.
                this.IdReagent=value.Id;
				this.reagentDbColumn = value;
            }
    	}
    }

    /// <summary>
    /// Returns ALL of the ResultFunctionParameterValues that belong to this ReagentRepeat
    /// </summary>    
    public IQueryable<ResultFunctionParameterValue>  ResultFunctionParameterValues
    {
        get {
            IRepository<ResultFunctionParameterValue> resultFunctionParameterValueRepo = ResultFunctionParameterValue.GetRepo();
            return  resultFunctionParameterValueRepo.GetAll().Where(items=>items.IdReagentRepeat==idDbColumn);
        }
    }
    /// <summary>
    /// Returns ALL of the RunResults that belong to this ReagentRepeat
    /// </summary>    
    public IQueryable<RunResult> RunResults
    {
        get {
            IRepository<RunResult> runResultRepo = RunResult.GetRepo();
            return  runResultRepo.GetAll().Where(items=>items.IdReagentRepeat==idDbColumn);
        }
    }



   //Private impl
    	long idDbColumn;
    	
        /// <summary>
        /// Marks the key for SubSonic. SetKeyValue also reaches this property by reflection through
        /// KeyName.
        /// </summary>
        [SubSonicPrimaryKey]
    	public long Id{
		get {
			return this.idDbColumn;
		}
		set {
            // Assigning the current value does nothing: the column is not marked dirty and no
            // event is raised.
            if(this.idDbColumn != value) 
			{
                
				
               idDbColumn = value;
               //Setdirty flag and Add to the list of changed columns if not already changed
                 var col = this.tbl.Columns.SingleOrDefault(x => x.Name == "Id");
                 
               // A column is listed once, however many times it changes.
               if(col != null && !this.GetDirtyColumns().Any(x => x.Name == col.Name))
               {
                   //Add this to the dirty list
                    this.GetDirtyColumns().Add(col);
               }
               OnPropertyChanged("Id");
            }
		}
        }

    	long idReagentDbColumn;
    	
    	public long IdReagent{
		get {
			return this.idReagentDbColumn;
		}
		set {
            // Follows the same dirty-tracking pattern as Id, keyed on the IdReagent column name.
            if(this.idReagentDbColumn != value) 
			{
                
				
               idReagentDbColumn = value;
               //Setdirty flag and Add to the list of changed columns if not already changed
                 var col = this.tbl.Columns.SingleOrDefault(x => x.Name == "IdReagent");
                 
               if(col != null && !this.GetDirtyColumns().Any(x => x.Name == col.Name))
               {
                   //Add this to the dirty list
                    this.GetDirtyColumns().Add(col);
               }
               OnPropertyChanged("IdReagent");
            }
		}
        }



		public DbCommand GetUpdateCommand()
		{
			// SubSonic builds the update query from this object's values for this instance's
			// provider; the command is returned without being run.
			var upd= SubSonic.Extensions.Database.ToUpdateQuery(this,db.Provider);
			var cmd =upd.GetCommand();
			return cmd.ToDbCommand();
		}

		public DbCommand GetInsertCommand()
		{
			var ins= SubSonic.Extensions.Database.ToInsertQuery(this,db.Provider);
			var cmd =ins.GetCommand();
			return cmd.ToDbCommand();
		}
		public DbCommand GetDeleteCommand()
		{
			var del= SubSonic.Extensions.Database.ToDeleteQuery<ReagentRepeat>(this,db.Provider);
			var cmd =del.GetCommand();
			return cmd.ToDbCommand();
		}

		public void Update()
		{
			Update(db.DataProvider);
        }
        
        public static void Update(IEnumerable<ReagentRepeat> collection) 
        {
			GetRepo().Update(collection);
        }
        
		public void Update(IDataProvider provider)
		{
			// A clean record is skipped, so Save on an unchanged loaded record sends nothing.
			if (this.dirtyColumns.Count>0)
			{
				repo.Update(this, provider);
			}
		}

		public void Add()
		{
			Add(db.DataProvider);
		}
		public void Add(IDataProvider provider)
		{
			// repo.Add returns the new key, which SetKeyValue writes into Id. The Clear that
			// follows also removes the Id dirty mark that this write made.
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
			// A record built with the expression constructor that found no row is still new here,
			// so it is inserted.
			if (isNew)
			{
				Add(provider);
			}
			else
			{
				Update(provider);
			}
		}

		public int Delete(IDataProvider provider) 
		{
			// The row is deleted by key value only; isNew and isLoaded are left as they were.
			int result = repo.Delete(this.KeyValue(), provider);
			return result;
        }

		public void Delete()
        {
            Delete(db.DataProvider);
        }

        public static int Delete(Expression<Func<ReagentRepeat, bool>> expression) 
        {
			var repo = GetRepo();
			// The default database is always used, whichever connection the instances came from,
			// and the count from DeleteMany is returned.
			return repo.DeleteMany(expression);
		}
        public void Load(IDataReader rdr)
        {
			// This overload disposes the reader when it is done.
			Load(rdr, true);
		}

		public void Load(IDataReader rdr, bool closeReader)
		{
			// One row is read per call. With closeReader false the reader stays open and
			// positioned for the next call.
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
					// The throw skips the dispose below, so the reader stays open, and isNew keeps
					// its previous value.
					isLoaded = false;
					throw;
				}
			}
			else
			{
				// No records
				isLoaded = false;
			}
			// Disposal happens after both the loaded and the no-row cases.
			if (closeReader)
				rdr.Dispose();
			
		}

	}
}

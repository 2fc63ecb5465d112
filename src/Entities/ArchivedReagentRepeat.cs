/*
 * Wraps one row of the ArchivedReagentRepeat table, whose two long columns are the key Id and
 * IdReagent, and lets callers load, query, insert, update and delete such rows. An instance tracks
 * three things: whether it is new, whether it was loaded, and which columns its property setters
 * have changed. Save uses that state to pick between an insert and an update. Each static query
 * builds a fresh repository, on the default database when no connection string is given. The
 * navigation properties return queries against related tables keyed by this row's Id or IdReagent.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using SubSonic.Schema;
using SubSonic.DataProviders;
using System.Linq.Expressions;
using SubSonic.Repository;
using System.Data.Common;
using SubSonic.SqlGeneration.Schema;
using System.Collections.Generic;
using SubSonic.Extensions;
namespace DataAccess.Entities{
    /// <summary>
	/// This is an ActiveRecord class which wraps the ArchivedReagentRepeat table.
	/// </summary>
	public class ArchivedReagentRepeat : IBasicRecord, IActiveRecord, INotifyPropertyChanged
	{
		#region Built-in testing
		
		/// <summary>
		/// Raised only by the Id and IdReagent setters, and only when the assigned value differs
		/// from the current one.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void OnPropertyChanged(string propertyName)
		{
		    // With no subscribers the event is null, so invoking it unchecked would throw.
		    if (PropertyChanged != null)
		        PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}
		#endregion
		
		#region .ctors and Default Settings
		
		/// <summary>
		/// Init sets this to true, and a successful load or Add clears it. It decides insert versus
		/// update in Save and switches Equals and GetHashCode between key and reference semantics.
		/// </summary>
		private bool isNew;
		private bool isLoaded;
		/// <summary>
		/// Holds the columns changed since construction or the last Add; Update(IDataProvider)
		/// skips the database call while this is empty.
		/// </summary>
		private List<IColumn> dirtyColumns;
		/// <summary>
		/// Instance-owned database context whose providers back Add, Update, Save, Delete and the
		/// command builders.
		/// </summary>
		protected readonly ROTOR_DB_dboDB db;
		private ITable tbl;
		private IRepository<ArchivedReagentRepeat> repo;
		
		public bool IsNew()
		{
		    return isNew;
		}
		
		[SubSonicIgnore]
		public bool IsNewProperty
		{
		    get { return isNew; }
		}
		
		public void SetIsNew(bool state)
		{
		    isNew = state;
		}
		
		public bool IsLoaded()
		{
		    return isLoaded;
		}
		
		public void SetIsLoaded(bool state)
		{
		    isLoaded = state;
		}
		
		public bool IsDirty()
		{
		    return dirtyColumns.Count > 0;
		}
		
		public List<IColumn> GetDirtyColumns()
		{
		    // Returns the live list, so callers that modify it change what Update sees.
		    return dirtyColumns;
		}
		
		public IList<IColumn> Columns
		{
		    get { return tbl.Columns; }
		}
		
		/// <summary>
		/// Every constructor runs this after assigning repo, because tbl comes from
		/// repo.GetTable(). It must also run before any property setter, since the setters read tbl
		/// and the dirty list.
		/// </summary>
		void Init()
		{
		    dirtyColumns = new List<IColumn>();
		    tbl = repo.GetTable();
		    SetIsNew(true);
		}
		
		public ArchivedReagentRepeat(string connectionString, string providerName)
		{
		    db = new ROTOR_DB_dboDB(connectionString, providerName);
		    repo = new SubSonicRepository<ArchivedReagentRepeat>(db);
		    Init();
		}
		
		public ArchivedReagentRepeat()
		{
		    db = new ROTOR_DB_dboDB();
		    repo = new SubSonicRepository<ArchivedReagentRepeat>(db);
		    Init();
		}
		
		/// <summary>
		/// Loads the first row matching the expression into this instance. If no row matches, the
		/// instance stays new with default values.
		/// </summary>
		public ArchivedReagentRepeat(Expression<Func<ArchivedReagentRepeat, bool>> expression) : this()
		{
		    SetIsLoaded(repo.Load(this, expression));
		    if (IsLoaded())
		        SetIsNew(false);
		}
		#endregion
		
		#region Repository and queries
		
		internal static IRepository<ArchivedReagentRepeat> GetRepo(string connectionString, string providerName)
		{
		    ROTOR_DB_dboDB database;
		    // A null or empty connection string selects the default database, and providerName is
		    // then ignored.
		    if (String.IsNullOrEmpty(connectionString))
		        database = new ROTOR_DB_dboDB();
		    else
		        database = new ROTOR_DB_dboDB(connectionString, providerName);
		    IRepository<ArchivedReagentRepeat> repository = new SubSonicRepository<ArchivedReagentRepeat>(database);
		    return repository;
		}
		
		internal static IRepository<ArchivedReagentRepeat> GetRepo()
		{
		    return GetRepo("", "");
		}
		
		private static ArchivedReagentRepeat SingleOrDefault(IRepository<ArchivedReagentRepeat> repository, Expression<Func<ArchivedReagentRepeat, bool>> expression)
		{
		    // FirstOrDefault means several matching rows do not throw; the first row the query
		    // returns wins.
		    ArchivedReagentRepeat single = repository.Find(expression).FirstOrDefault();
		    if (single != null)
		    {
		        single.SetIsLoaded(true);
		        single.SetIsNew(false);
		        return single;
		    }
		    return null;
		}
		
		public static ArchivedReagentRepeat SingleOrDefault(Expression<Func<ArchivedReagentRepeat, bool>> expression)
		{
		    return SingleOrDefault(GetRepo(), expression);
		}
		
		public static ArchivedReagentRepeat SingleOrDefault(Expression<Func<ArchivedReagentRepeat, bool>> expression, string connectionString, string providerName)
		{
		    return SingleOrDefault(GetRepo(connectionString, providerName), expression);
		}
		
		private static ArchivedReagentRepeat SingleOrNew(IRepository<ArchivedReagentRepeat> repository, Expression<Func<ArchivedReagentRepeat, bool>> expression)
		{
		    ArchivedReagentRepeat single = repository.Find(expression).FirstOrDefault();
		    if (single != null)
		    {
		        single.SetIsLoaded(true);
		        single.SetIsNew(false);
		        return single;
		    }
		    // Not found: the blank instance is bound to the default database.
		    return new ArchivedReagentRepeat();
		}
		
		public static ArchivedReagentRepeat SingleOrNew(Expression<Func<ArchivedReagentRepeat, bool>> expression)
		{
		    return SingleOrNew(GetRepo(), expression);
		}
		
		public static ArchivedReagentRepeat SingleOrNew(Expression<Func<ArchivedReagentRepeat, bool>> expression, string connectionString, string providerName)
		{
		    ArchivedReagentRepeat single = SingleOrNew(GetRepo(connectionString, providerName), expression);
		    // When nothing matched but a connection string was given, the default-bound blank is
		    // replaced by one bound to that connection. For example, SingleOrNew(x => x.Id == 5,
		    // cs, p) with no row 5 returns a new record that Save will write through cs.
		    if (single.IsNew() && !String.IsNullOrEmpty(connectionString))
		    	single = new ArchivedReagentRepeat(connectionString, providerName);
		    return single;
		}
		
		public static bool Exists(Expression<Func<ArchivedReagentRepeat, bool>> expression, string connectionString, string providerName)
		{
		    // Any is applied to the IQueryable, so the expression goes to the repository's query
		    // provider rather than filtering materialised rows.
		    return All(connectionString, providerName).Any(expression);
		}
		
		public static bool Exists(Expression<Func<ArchivedReagentRepeat, bool>> expression)
		{
		    return All().Any(expression);
		}
		
		public static IList<ArchivedReagentRepeat> Find(Expression<Func<ArchivedReagentRepeat, bool>> expression)
		{
		    IRepository<ArchivedReagentRepeat> repository = GetRepo();
		    return repository.Find(expression).ToList();
		}
		
		public static IList<ArchivedReagentRepeat> Find(Expression<Func<ArchivedReagentRepeat, bool>> expression, string connectionString, string providerName)
		{
		    IRepository<ArchivedReagentRepeat> repository = GetRepo(connectionString, providerName);
		    return repository.Find(expression).ToList();
		}
		
		public static IQueryable<ArchivedReagentRepeat> All(string connectionString, string providerName)
		{
		    return GetRepo(connectionString, providerName).GetAll();
		}
		
		public static IQueryable<ArchivedReagentRepeat> All()
		{
		    return GetRepo().GetAll();
		}
		
		/// <summary>
		/// sortBy, pageIndex and pageSize pass straight through to the repository's paging.
		/// </summary>
		public static PagedList<ArchivedReagentRepeat> GetPaged(string sortBy, int pageIndex, int pageSize, string connectionString, string providerName)
		{
		    return GetRepo(connectionString, providerName).GetPaged(sortBy, pageIndex, pageSize);
		}
		
		public static PagedList<ArchivedReagentRepeat> GetPaged(string sortBy, int pageIndex, int pageSize)
		{
		    return GetRepo().GetPaged(sortBy, pageIndex, pageSize);
		}
		
		public static PagedList<ArchivedReagentRepeat> GetPaged(int pageIndex, int pageSize, string connectionString, string providerName)
		{
		    return GetRepo(connectionString, providerName).GetPaged(pageIndex, pageSize);
		}
		
		public static PagedList<ArchivedReagentRepeat> GetPaged(int pageIndex, int pageSize)
		{
		    return GetRepo().GetPaged(pageIndex, pageSize);
		}
		#endregion
		
		#region Identity
		
		public static bool operator ==(ArchivedReagentRepeat a, ArchivedReagentRepeat b)
		{
		    // The reference check covers both-null and same-instance cases. Casting to object
		    // stops the null tests from recursing into this operator.
		    if (ReferenceEquals(a, b))
		        return true;
		    if ((object)a == null || (object)b == null)
		        return false;
		    return a.Equals(b);
		}
		
		public static bool operator !=(ArchivedReagentRepeat a, ArchivedReagentRepeat b)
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
		    // Null and DBNull are ignored and leave Id unchanged. Otherwise the value is converted
		    // to long and assigned through the Id property, so it is marked dirty and
		    // PropertyChanged fires.
		    if (value != null && value != DBNull.Value)
		    {
		        var settable = value.ChangeTypeTo<long>();
		        this.GetType().GetProperty(this.KeyName()).SetValue(this, settable, null);
		    }
		}
		
		public override string ToString()
		{
		    // Shows the reagent key, not the row key: a row with IdReagent 42 prints "42".
		    return this.IdReagent.ToString();
		}
		
		public override bool Equals(object obj)
		{
		    // Only this instance's isNew is checked. A persisted record equals any
		    // ArchivedReagentRepeat with the same Id, so two rows with Id 7 compare equal whatever
		    // their IdReagent; otherwise reference equality applies.
		    if (obj is ArchivedReagentRepeat && KeyValue() != null && !isNew)
		        return KeyValue().Equals(((ArchivedReagentRepeat)obj).KeyValue());
		    return base.Equals(obj);
		}
		
		public override int GetHashCode()
		{
		    // Mirrors Equals: persisted records hash by Id, new ones by reference. Add clears
		    // isNew, so the hash of the same instance changes after it is inserted.
		    if (!isNew && KeyValue() != null)
		        return KeyValue().GetHashCode();
		    return base.GetHashCode();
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
        
        #region ForeignKey Properties
        /// <summary>
        /// Returns the ArchivedDeviceTaskMethodicPosition objects related to this ArchivedReagentRepeat
        /// </summary>
        public System.Linq.IQueryable<ArchivedDeviceTaskMethodicPosition> ArchivedDeviceTaskMethodicPositions
        {
            get
            {
                // The query is deferred and built on the default database's repository; nothing
                // runs until it is enumerated.
                var repo = ArchivedDeviceTaskMethodicPosition.GetRepo();
                return from items in repo.GetAll()
                    where items.IdReagentRepeat == this.idDbColumn
                    select items;
            }
        }
        	
        /// <summary>
        /// Cache for the Reagent property, kept in step with IdReagent.
        /// </summary>
        private Reagent reagentDbColumn;
        
        /// <summary>
        /// Returns a Reagent object related to this ArchivedReagentRepeat
        /// </summary>
        public DataAccess.Entities.Reagent Reagent 
	    {
		    get
		    {
                // Refetches when nothing is cached or IdReagent has moved on. For example, a
                // cached Reagent with Id 3 while IdReagent is now 4 triggers a reload. A lookup
                // that finds nothing leaves the cache null, so the next get queries again.
                if (reagentDbColumn == null || reagentDbColumn.Id != idReagentDbColumn)
                {
		            reagentDbColumn = DataAccess.Entities.Reagent.SingleOrDefault(x => x.Id == this.idReagentDbColumn);
                }
                return reagentDbColumn;
            }
            set { 
                if (value == null)
                {
                    // Clearing the relation stores -1 as IdReagent through the property, which
                    // marks the column dirty.
                    IdReagent = -1;
                    reagentDbColumn = null;
                }
                else
                {
                    // Going through the IdReagent property keeps dirty tracking. Caching value
                    // means the next get skips the query because the Ids match.
                    IdReagent = value.Id;
                    reagentDbColumn = value;
                }
			}
		}
	    
        /// <summary>
        /// Returns the ArchivedResultFunctionParameterValue objects related to this ArchivedReagentRepeat
        /// </summary>
        public System.Linq.IQueryable<ArchivedResultFunctionParameterValue> ArchivedResultFunctionParameterValues
        {
            get
            {
                var repo = ArchivedResultFunctionParameterValue.GetRepo();
                // Deferred query on the default database, filtered by this row's Id.
                return from items in repo.GetAll()
                    where items.IdReagentRepeat == this.idDbColumn
                    select items;
            }
        }
        	
        /// <summary>
        /// Returns the ArchivedRunResult objects related to this ArchivedReagentRepeat
        /// </summary>
        public System.Linq.IQueryable<ArchivedRunResult> ArchivedRunResults
        {
            get
            {
                var repo = ArchivedRunResult.GetRepo();
                // Same pattern as above: deferred, default database, filtered by this row's Id.
                return from items in repo.GetAll()
                    where items.IdReagentRepeat == this.idDbColumn
                    select items;
            }
        }
	    #endregion
	    
	    #region Props
	    
	    private long idDbColumn;
	    
	    [SubSonicPrimaryKey]
	    public long Id
	    {
	        get { return idDbColumn; }
	        set
	        {
	            // Assigning the current value neither marks the column dirty nor raises
	            // PropertyChanged.
	            if (idDbColumn != value)
	            {
	                idDbColumn = value;
	                // The column is found by name in the table schema. If it is absent, the value
	                // still changes but is not tracked as dirty.
	                var col = tbl.Columns.SingleOrDefault(x => x.Name == "Id");
	                if (col != null)
	                {
	                    // Keeps at most one dirty entry per column however often the value
	                    // changes.
	                    if (!GetDirtyColumns().Any(x => x.Name == col.Name))
	                    {
	                        GetDirtyColumns().Add(col);
	                    }
	                }
	                OnPropertyChanged("Id");
	            }
	        }
	    }
	    
	    private long idReagentDbColumn;
	    
	    public long IdReagent
	    {
	        get { return idReagentDbColumn; }
	        set
	        {
	            // Same change-only tracking as Id.
	            if (idReagentDbColumn != value)
	            {
	                idReagentDbColumn = value;
	                var col = tbl.Columns.SingleOrDefault(x => x.Name == "IdReagent");
	                if (col != null)
	                {
	                    if (!GetDirtyColumns().Any(x => x.Name == col.Name))
	                    {
	                        GetDirtyColumns().Add(col);
	                    }
	                }
	                OnPropertyChanged("IdReagent");
	            }
	        }
	    }
	    #endregion
	    
	    #region Persistence
	    
	    public DbCommand GetUpdateCommand()
	    {
	        // Builds the command for the db provider without executing it.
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
	    
	    /// <summary>
	    /// Uses a default-database repository for the whole collection, with no dirty-column check.
	    /// </summary>
	    public static void Update(IEnumerable<ArchivedReagentRepeat> collection)
	    {
	        GetRepo().Update(collection);
	    }
	    
	    public void Update(IDataProvider provider)
	    {
	        // A clean record makes no database call, so Save on an unchanged loaded record does
	        // nothing.
	        if (dirtyColumns.Count > 0)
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
	        // repo.Add returns the generated key, and SetKeyValue writes it to Id, which marks Id
	        // dirty. The Clear that follows wipes that entry too, so the freshly inserted record
	        // starts clean.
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
	        // isNew alone chooses INSERT or UPDATE, so a record built with the parameterless
	        // constructor and given an existing Id is still inserted.
	        if (isNew)
	            Add(provider);
	        else
	            Update(provider);
	    }
	    
	    public int Delete(IDataProvider provider)
	    {
	        // Deletes by the current key and returns the repository's count of deleted rows. The
	        // instance's isNew and isLoaded flags are left as they were.
	        int deleted = repo.Delete(KeyValue(), provider);
	        return deleted;
	    }
	    
	    public void Delete()
	    {
	        Delete(db.DataProvider);
	    }
	    
	    /// <summary>
	    /// Deletes every row matching the expression on the default database.
	    /// </summary>
	    public static int Delete(Expression<Func<ArchivedReagentRepeat, bool>> expression)
	    {
	        IRepository<ArchivedReagentRepeat> repository = GetRepo();
	        return repository.DeleteMany(expression);
	    }
	    
	    public void Load(IDataReader rdr)
	    {
	        Load(rdr, true);
	    }
	    
	    public void Load(IDataReader rdr, bool closeReader)
	    {
	        // Consumes at most one row. With no row, isLoaded becomes false and isNew is left as
	        // it was.
	        if (rdr.Read())
	        {
	            try
	            {
	                rdr.Load<ArchivedReagentRepeat>(this);
	                isNew = false;
	                isLoaded = true;
	            }
	            catch
	            {
	                // A mapping failure marks the record not loaded and rethrows. The throw
	                // happens before the disposal below, so the reader stays open on that path.
	                isLoaded = false;
	                throw;
	            }
	        }
	        else
	        {
	            isLoaded = false;
	        }
	        // The one-argument Load passes true, so the reader is disposed after one row has been
	        // read.
	        if (closeReader)
	            rdr.Dispose();
	    }
	    #endregion
	}
}

/*
 * Maps one row of a filter function parameter table to an active-record object backed by a
 * SubSonic repository over ROTOR_DB_dboDB. Each instance builds its own database object and
 * repository. Init then reads the table schema and marks the record new. The static helpers build
 * a fresh repository on each call and use the default connection when the connection string is
 * empty. Property setters record changed columns in a dirty list that Update and GetUpdateCommand
 * check and Add clears. Save picks Add or Update from the isNew flag, which a successful load
 * clears, and Add and Update stamp the audit fields before writing.
 */
#region using statements

using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using SubSonic;
using System.Linq.Expressions;
using System.ComponentModel;
using System.Data.Common;
using System.Data;
using SubSonic.Schema;
using SubSonic.DataProviders;
using SubSonic.Repository;
using SubSonic.Extensions;
using SubSonic.SqlGeneration.Schema;
using System.Reflection;

#endregion
namespace DataAccess.Entities
{
    public class FilterFunctionParameter : IBasicNamedRecord, IBasicRecord, IActiveRecord, ILogRecord, INotifyPropertyChanged
    {
        #region INotifyPropertyChanged members

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Each property setter raises this only when its value actually changes, after the column
        /// has been marked dirty.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
        

        #region IActiveRecord properties

        /// <summary>
        /// True from Init until Add succeeds or a load finds a row; Save reads it to choose insert
        /// or update.
        /// </summary>
        private bool isNew;

        public bool IsNew()
        {
           return isNew;
        }

        /// <summary>
        /// Exposes isNew as a property for binding; SubSonicIgnore keeps SubSonic from treating it
        /// as a column.
        /// </summary>
        [SubSonicIgnore]
        public bool IsNewProperty { get { return isNew; } }

        public void SetIsNew(bool state)
        {
            isNew = state;
        }

        /// <summary>
        /// Set by the expression constructor, SingleOrDefault, SingleOrNew, Add and Load; an empty
        /// or failed read sets it false.
        /// </summary>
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
        /// Holds each changed column once, matched by name. It is created in Init, so every
        /// constructor must run Init before any setter touches it.
        /// </summary>
        private List<IColumn> dirtyColumns;

        public bool IsDirty() {
            return dirtyColumns.Count > 0;
        }

        public List<IColumn> GetDirtyColumns() {
            return dirtyColumns;
        }

        public IList<IColumn> Columns {
            get {
                return tbl.Columns;
            }
        }
        #endregion








        #region Db
        protected readonly ROTOR_DB_dboDB db;
        #endregion
        
        #region Schema accessor

        private ITable tbl;

        #endregion

        private IRepository<FilterFunctionParameter> repo;

    	/// <summary>
    	/// Needs repo assigned first, because tbl comes from repo.GetTable() and every property
    	/// setter looks its column up in tbl.
    	/// </summary>
    	private void Init()
    	{
		dirtyColumns= new List<IColumn>();
        	tbl = repo.GetTable();
		SetIsNew(true);
	}

    	public FilterFunctionParameter(string connectionString, string providerName)
    	{
		db=new ROTOR_DB_dboDB(connectionString,providerName);
        	repo = new SubSonicRepository<FilterFunctionParameter>(db);
		Init();
	}

    	/// <summary>
    	/// Uses the default connection of ROTOR_DB_dboDB; the expression constructor and the
    	/// no-match path of SingleOrNew both go through here.
    	/// </summary>
    	public FilterFunctionParameter()
    	{
		db=new ROTOR_DB_dboDB();
        	repo = new SubSonicRepository<FilterFunctionParameter>(db);
		Init();
	}


	public FilterFunctionParameter(Expression<Func<FilterFunctionParameter, bool>> expression):
		this()
        {
		// The load result sets isLoaded. Like SingleOrDefault, a successful load clears isNew,
		// so Save runs an update for a loaded row.
		SetIsLoaded(repo.Load(this,expression));
            if (isLoaded)
            {
                SetIsNew(false);
            }
		
        }



	#region Active Record repository

	/// <summary>
	/// A null or empty connection string selects the default database and ignores providerName.
	/// Each call builds a new database object and repository.
	/// </summary>
	internal static IRepository<FilterFunctionParameter> GetRepo(string connectionString, string providerName)
	{
		ROTOR_DB_dboDB db;
		if(String.IsNullOrEmpty(connectionString))
			db=new ROTOR_DB_dboDB();
		else
			db=new ROTOR_DB_dboDB(connectionString,providerName);
		var repo=new SubSonicRepository<FilterFunctionParameter>(db);		
		return repo;
	}

    	internal static IRepository<FilterFunctionParameter> GetRepo()
    {
        return GetRepo("", "");
    }

	#endregion
	
	# region SingleOrDefault


        /// <summary>
        /// Takes only the first match, so with several matching rows the result follows the order
        /// the query returns. The record is marked loaded and not new, so Save updates it.
        /// </summary>
        private static FilterFunctionParameter SingleOrDefault(IRepository<FilterFunctionParameter> repo, Expression<Func<FilterFunctionParameter, bool>> expression)
        {
            var result = repo.Find(expression).FirstOrDefault();
            if (result != null)
            {
                result.SetIsLoaded(true);
                result.SetIsNew(false);
                return result;
            }
            return null;
        }

	        
	public static FilterFunctionParameter SingleOrDefault(Expression<Func<FilterFunctionParameter, bool>> expression)
	    {
			var repo = GetRepo();
            return SingleOrDefault(repo,expression);
        }
	    
	public static FilterFunctionParameter SingleOrDefault(Expression<Func<FilterFunctionParameter, bool>> expression, string connectionString, string providerName)
	    {
			     var repo = GetRepo(connectionString,providerName);
            return SingleOrDefault(repo,expression);
        }


#endregion

# region SingleOrNew


        /// <summary>
        /// Same lookup as SingleOrDefault, but returns a fresh new record instead of null.
        /// </summary>
        private static FilterFunctionParameter SingleOrNew(IRepository<FilterFunctionParameter> repo, Expression<Func<FilterFunctionParameter, bool>> expression)
        {
            var result = repo.Find(expression).FirstOrDefault();
            if (result != null)
            {
                result.SetIsLoaded(true);
                result.SetIsNew(false);
                return result;
            }
            // With no match, the new record always uses the default connection, even when a
            // connection string was given. Nothing from the expression is copied into it.
            // The overload that takes a connection string rebinds it to that database.
            result=new FilterFunctionParameter();
            return result;
        }
        
	public static FilterFunctionParameter SingleOrNew(Expression<Func<FilterFunctionParameter, bool>> expression)
	    {
			var repo = GetRepo();
            return SingleOrNew(repo,expression);
        }
	 
	 
	/// <summary>
	/// With an empty connection string the default-connection record from the private overload is
	/// kept as is.
	/// </summary>
	public static FilterFunctionParameter SingleOrNew(Expression<Func<FilterFunctionParameter, bool>> expression, string connectionString, string providerName)
	    {
			     var repo = GetRepo(connectionString,providerName);
            FilterFunctionParameter single = SingleOrNew(repo, expression);
            if (single.IsNew() && !String.IsNullOrEmpty(connectionString))
                single = new FilterFunctionParameter(connectionString, providerName);
            return single;
        }

#endregion

#region Exists

	/// <summary>
	/// Applies the expression to the full-table query with Any; true when at least one row matches.
	/// </summary>
	public static bool Exists(Expression<Func<FilterFunctionParameter, bool>> expression, string connectionString, string providerName)
	    {
			     	return All(connectionString,providerName).Any(expression);
        }
        
	public static bool Exists(Expression<Func<FilterFunctionParameter, bool>> expression)
	    {
			     	return All().Any(expression);
        }

#endregion
#region Find

	/// <summary>
	/// ToList runs the query at once and returns a list rather than a deferred query.
	/// </summary>
	public static IList<FilterFunctionParameter> Find(Expression<Func<FilterFunctionParameter, bool>> expression)
	    {
			var repo=GetRepo();
			return repo.Find(expression).ToList();
	    }
	   public static IList<FilterFunctionParameter> Find(Expression<Func<FilterFunctionParameter, bool>> expression, string connectionString, string providerName)
	    {
			var repo=GetRepo(connectionString,providerName);
			return repo.Find(expression).ToList();
	    }

 #endregion

	#region Get collection

	/// <summary>
	/// Returns a query that runs only when it is enumerated.
	/// </summary>
	public static IQueryable<FilterFunctionParameter> All(string connectionString, string providerName) 
	{
		return GetRepo(connectionString,providerName).GetAll();
	}

	public static IQueryable<FilterFunctionParameter> All() 
	{
		return GetRepo().GetAll();
	}

	/// <summary>
	/// The sortBy overloads pass the sort column name straight through to the repository's paging.
	/// </summary>
	public static PagedList<FilterFunctionParameter> GetPaged(string sortBy, int pageIndex, int pageSize, string connectionString, string providerName)
	{
		return GetRepo(connectionString,providerName).GetPaged(sortBy, pageIndex, pageSize);
	}

	public static PagedList<FilterFunctionParameter> GetPaged(string sortBy, int pageIndex, int pageSize)
	{
		return GetRepo().GetPaged(sortBy, pageIndex, pageSize);
	}

	public static PagedList<FilterFunctionParameter> GetPaged(int pageIndex, int pageSize, string connectionString, string providerName)
	{
		return GetRepo(connectionString,providerName).GetPaged(pageIndex, pageSize);
	}

	public static PagedList<FilterFunctionParameter> GetPaged(int pageIndex, int pageSize)
	{
        return GetRepo().GetPaged(pageIndex, pageSize);
	}
	
	#endregion

	#region Comparison
        /// <summary>
        /// Casting to object in the null test keeps this operator from calling itself; two nulls
        /// are equal through ReferenceEquals.
        /// </summary>
        public static bool operator ==(FilterFunctionParameter a, FilterFunctionParameter b)
        {
			  if (object.ReferenceEquals(a, b))
            {
                return true;
            }
            if ((object)a == null || (object)b == null)
            {
                return false;
            }
            return a.Equals(b);
        }

    	public static bool operator !=(FilterFunctionParameter a, FilterFunctionParameter b)
		{
			return !(a==b);
		}

#endregion

	#region IDescribable

	    /// <summary>
	    /// The fixed name Id is also the property name that SetKeyValue looks up by reflection.
	    /// </summary>
	    public string KeyName()
	    {
	        return "Id";
	    }
        /// <summary>
        /// Boxes the long Id, so the result is never null; a new record returns 0 until Id is set.
        /// </summary>
        public object KeyValue()
	    {
		return Id;
	    }

	    /// <summary>
	    /// Null and DBNull leave Id unchanged. Otherwise the value is converted to long, so an
	    /// inserted key returned as the int 42 becomes 42L. The assignment goes through the Id
	    /// setter, which marks Id dirty and raises PropertyChanged.
	    /// </summary>
	    public void SetKeyValue(object value)
	    {
		if(value != null && value != DBNull.Value)
		{
                    var convertedValue = value.ChangeTypeTo<long>();
                    var props =GetType().GetProperty(KeyName());
                    props.SetValue(this, convertedValue, null);
       		}
        }




	#region ToString overrides

	/// <summary>
	/// Falls back to object.ToString, the type name, when Name is null.
	/// </summary>
	public override string ToString()
	{
		if (Name != null)
		{
			return Name.ToString();
		}
		return base.ToString();
	}

	/// <summary>
	/// Compares keys only when this record is not new, and only this side's isNew is checked. A
	/// loaded record with Id 5 therefore equals any FilterFunctionParameter whose Id is 5, while a
	/// new record equals only itself.
	/// </summary>
	public override bool Equals(object obj)
	{
		if (obj is FilterFunctionParameter && KeyValue()!=null && !isNew)
			return KeyValue().Equals(((FilterFunctionParameter)obj).KeyValue());
		return base.Equals(obj);
	}

	/// <summary>
	/// The hash follows the key once isNew is false, so a record's hash changes when Add or a load
	/// clears isNew.
	/// </summary>
	public override int GetHashCode()
	{
		if (!this.isNew && KeyValue()!=null)
			return KeyValue().GetHashCode();
		return base.GetHashCode();
	}
	#endregion
	#endregion



	/// <summary>
	/// Returns an empty string rather than null when Name is unset.
	/// </summary>
	public string DescriptorValue()
	{
		if (Name != null)
			return Name.ToString();
		return string.Empty;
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
            private FilterFunction filterFunctionDbColumn;

		public FilterFunction FilterFunction {
            get {
                // Refetches when nothing is cached or the cached row's Id no longer matches
                // IdFilterFunction, for example after IdFilterFunction changes from 3 to 7. The
                // lookup always uses the default connection; with no match the cache stays null
                // and is queried again on every get.
                if (filterFunctionDbColumn == null || filterFunctionDbColumn.Id != idFilterFunctionDbColumn) {
                    filterFunctionDbColumn = DataAccess.Entities.FilterFunction.SingleOrDefault(x => x.Id == this.idFilterFunctionDbColumn);
                }
                return filterFunctionDbColumn;
            }
            set {
                // Clearing the link writes -1 into IdFilterFunction, which marks that column dirty
                // when the value changes.
                if (value == null) {
				IdFilterFunction = -1;
                    filterFunctionDbColumn = null;
                }
                else {
                    IdFilterFunction = value.Id;
                    filterFunctionDbColumn = value;
                }
            }
        }	
		public IQueryable<FilterFunctionParameterValue> FilterFunctionParameterValues {
            get {
                // Builds a new default-connection query on each get, filtered on this record's Id;
                // nothing runs until the result is enumerated.
                var repo = FilterFunctionParameterValue.GetRepo();
                return repo.GetAll().Where(items => items.IdFilterFunctionParameter == this.idDbColumn);
            }
        }
		
        #region Fields
        long idDbColumn;
        string nameDbColumn;
        string designationDbColumn;
        long idFilterFunctionDbColumn;
        DateTime createdOnDbColumn;
        string createdByDbColumn;
        DateTime modifiedOnDbColumn;
        string modifiedByDbColumn;
        #endregion

        #region Properties

        /// <summary>
        /// Every setter below follows the same steps: return when the value is equal, store it, add
        /// the matching schema column to the dirty list if tbl has it and the list lacks it, then
        /// raise PropertyChanged. A column missing from tbl changes the value without marking
        /// anything dirty.
        /// </summary>
        [SubSonicPrimaryKey]
        public  long Id {
        	get { return idDbColumn; }
        	set {
	        	if (idDbColumn != value) {
	        		idDbColumn = value;
        			var column = tbl.Columns.SingleOrDefault(x => x.Name == "Id");
        			if(column!=null && !GetDirtyColumns().Any(dbo=>dbo.Name==column.Name)) {
        				GetDirtyColumns().Add(column);
        			}
					OnPropertyChanged("Id");
				}
        	}
        }
		[SubSonicStringLength(255)]
        public  string Name {
        	get { return nameDbColumn; }
        	set {
	        	if (nameDbColumn != value) {
	        		nameDbColumn = value;
        			var column = tbl.Columns.SingleOrDefault(x => x.Name == "Name");
        			if(column!=null && !GetDirtyColumns().Any(dbp=>dbp.Name==column.Name)) {
        				GetDirtyColumns().Add(column);
        			}
					OnPropertyChanged("Name");
				}
        	}
        }
		[SubSonicStringLength(255)]
        public  string Designation {
        	get { return designationDbColumn; }
        	set {
	        	if (designationDbColumn != value) {
	        		designationDbColumn = value;
        			var column = tbl.Columns.SingleOrDefault(x => x.Name == "Designation");
        			if(column!=null && !GetDirtyColumns().Any(dbq=>dbq.Name==column.Name)) {
        				GetDirtyColumns().Add(column);
        			}
					OnPropertyChanged("Designation");
				}
        	}
        }
        /// <summary>
        /// Foreign key read and written by the FilterFunction property; -1 means the link was
        /// cleared through that property.
        /// </summary>
        public  long IdFilterFunction {
        	get { return idFilterFunctionDbColumn; }
        	set {
	        	if (idFilterFunctionDbColumn != value) {
	        		idFilterFunctionDbColumn = value;
        			var column = tbl.Columns.SingleOrDefault(x => x.Name == "IdFilterFunction");
        			if(column!=null && !GetDirtyColumns().Any(dbr=>dbr.Name==column.Name)) {
        				GetDirtyColumns().Add(column);
        			}
					OnPropertyChanged("IdFilterFunction");
				}
        	}
        }
        public  DateTime CreatedOn {
        	get { return createdOnDbColumn; }
        	set {
	        	if (createdOnDbColumn != value) {
	        		createdOnDbColumn = value;
        			var column = tbl.Columns.SingleOrDefault(x => x.Name == "CreatedOn");
        			if(column!=null && !GetDirtyColumns().Any(dbs=>dbs.Name==column.Name)) {
        				GetDirtyColumns().Add(column);
        			}
					OnPropertyChanged("CreatedOn");
				}
        	}
        }
		[SubSonicStringLength(255)]
        public  string CreatedBy {
        	get { return createdByDbColumn; }
        	set {
	        	if (createdByDbColumn != value) {
	        		createdByDbColumn = value;
        			var column = tbl.Columns.SingleOrDefault(x => x.Name == "CreatedBy");
        			if(column!=null && !GetDirtyColumns().Any(dbt=>dbt.Name==column.Name)) {
        				GetDirtyColumns().Add(column);
        			}
					OnPropertyChanged("CreatedBy");
				}
        	}
        }
        public  DateTime ModifiedOn {
        	get { return modifiedOnDbColumn; }
        	set {
	        	if (modifiedOnDbColumn != value) {
	        		modifiedOnDbColumn = value;
        			var column = tbl.Columns.SingleOrDefault(x => x.Name == "ModifiedOn");
        			if(column!=null && !GetDirtyColumns().Any(dbu=>dbu.Name==column.Name)) {
        				GetDirtyColumns().Add(column);
        			}
					OnPropertyChanged("ModifiedOn");
				}
        	}
        }
		[SubSonicStringLength(255)]
        public  string ModifiedBy {
        	get { return modifiedByDbColumn; }
        	set {
	        	if (modifiedByDbColumn != value) {
	        		modifiedByDbColumn = value;
        			var column = tbl.Columns.SingleOrDefault(x => x.Name == "ModifiedBy");
        			if(column!=null && !GetDirtyColumns().Any(dbv=>dbv.Name==column.Name)) {
        				GetDirtyColumns().Add(column);
        			}
					OnPropertyChanged("ModifiedBy");
				}
        	}
        }

        #endregion

#region Ado helpers
#region Get Update Commands



	/// <summary>
	/// Stamps ModifiedOn only when it is not already dirty, so an explicitly set time is kept; the
	/// name test ignores case.
	/// </summary>
	public DbCommand GetUpdateCommand()
	{
		if(!this.dirtyColumns.Any(x => x.Name.ToLower() == "modifiedon"))
		{
			ModifiedOn = DateTime.Now;
		}
		return this.ToUpdateQuery(db.Provider).GetCommand().ToDbCommand();
	}
	#endregion
	#region Get Insert Commands



	/// <summary>
	/// Unlike Add, this fills in no audit fields before building the insert.
	/// </summary>
	public DbCommand GetInsertCommand()
	{
		return this.ToInsertQuery(db.Provider).GetCommand().ToDbCommand();
	}

	#endregion

	#region Get Delete Commands




	public DbCommand GetDeleteCommand()
	{

  		return this.ToDeleteQuery(db.Provider).GetCommand().ToDbCommand();
	}


	#endregion
        #endregion
        #region Saving & Deleting

        public void Update()
        {
			Update(db.DataProvider);
        }

        /// <summary>
        /// Passes the collection straight to a default-connection repository; no audit fields are
        /// stamped and the records' state flags stay as they are.
        /// </summary>
        public static void Update(IEnumerable<FilterFunctionParameter> collection)
        {
             GetRepo().Update(collection);
        }

        /// <summary>
        /// ModifiedBy is filled only when empty, but ModifiedOn is always reset to the current
        /// time. That marks it dirty whenever the time differs from the stored one, so the dirty
        /// check normally passes even when nothing else changed.
        /// </summary>
        public void Update(IDataProvider provider)
        {
			if(string.IsNullOrEmpty(ModifiedBy))
				ModifiedBy=Environment.UserInfo;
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

		/// <summary>
		/// Sets ModifiedBy before Update, so Update's empty check keeps this username.
		/// </summary>
		public void Update(string username)
		{
			this.ModifiedBy = username;
			this.Update();
		}
		
		public void Update(string username, IDataProvider provider)
		{
			this.ModifiedBy = username;
			this.Update(provider);
		}

		/// <summary>
		/// CreatedOn is kept unless it is still DateTime.MinValue, and CreatedBy and ModifiedBy are
		/// kept unless empty; ModifiedOn is always set to now. The key returned by the insert is
		/// written to Id. Clearing the dirty list afterwards also drops the Id mark that
		/// SetKeyValue added.
		/// </summary>
		public void Add(IDataProvider provider)
        {
			if (this.CreatedOn == DateTime.MinValue)
                 this.CreatedOn = DateTime.Now;
			if(string.IsNullOrEmpty(CreatedBy))
				 this.CreatedBy = Environment.UserInfo;
			ModifiedOn = DateTime.Now;
			if(string.IsNullOrEmpty(ModifiedBy))
				ModifiedBy=Environment.UserInfo;
			SetKeyValue(repo.Add(this, provider));
			dirtyColumns.Clear();
			isNew = false;
		    isLoaded = true;
        }

		public void Add(string username)
		{
			this.CreatedBy = username;
			Add();
		}
		
		public void Add(string username, IDataProvider provider)
		{
			this.CreatedBy = username;
			Add(provider);
		}

        /// <summary>
        /// Uses the data provider of this instance's own database, the one chosen in the
        /// constructor.
        /// </summary>
        public void Save()
        {
            Save(db.DataProvider);
        }

		public void Save(IDataProvider provider)
		{
			if(isNew)
			{
				Add(provider);
			}
			else
			{
				this.Update(provider);
			}
		}

		/// <summary>
		/// The username becomes CreatedBy on insert or ModifiedBy on update.
		/// </summary>
		public void Save(string username)
        {
            if(isNew)
			{
				Add(username);
			}
			else
			{
				this.Update(username);
			}
        }

        public void Save(string username, IDataProvider provider)
		{
			if(isNew)
			{
				Add(username, provider);
			}
			else
			{
				this.Update(username, provider);
			}
		}

		/// <summary>
		/// Deletes by key value only, so unsaved changes to other columns play no part. It returns
		/// the repository's count and leaves isNew and isLoaded as they were.
		/// </summary>
		public int Delete(IDataProvider provider)
		{
			var result=repo.Delete(this.KeyValue(), provider);
			return result;
		}
		
		public void Delete()
		{
			this.Delete(this.db.DataProvider);
		}

		/// <summary>
		/// Runs against the default connection and deletes every row the expression matches.
		/// </summary>
		public static int Delete(Expression<Func<FilterFunctionParameter, bool>> expression)
		{
            			var repo = GetRepo();
            			return repo.DeleteMany(expression);
		}

        #endregion

    #region Load from reader
	
    public void Load(IDataReader rdr)
    {
		Load(rdr, true);
	}

    /// <summary>
    /// Reads only the first row and leaves any later rows unread. An exception while mapping sets
    /// isLoaded false and is rethrown, leaving isNew unchanged. With closeReader true, the reader
    /// is disposed after a mapped row or an empty read.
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
        else
        {
            isLoaded = false;
        }

		if(closeReader)
        	rdr.Dispose();
    }
    #endregion
	}

}

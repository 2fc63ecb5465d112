/*
 * Maps one CalibrationTaskMethodic table row onto an object that tracks its own persistence state
 * and talks to the database through a SubSonic repository. Each instance holds a database object,
 * a repository and the table schema. Property setters record changed columns and raise change
 * notifications, and Save uses the new/loaded flags to choose between insert and update. Static
 * helpers build a fresh repository per call, on the default connection or on a given connection
 * string, for lookups, paging, existence checks and bulk deletes. Three navigation properties
 * lazily fetch related Device, ReagentSerie and DeviceTaskMethodic records by the stored
 * foreign-key ids.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SubSonic.Schema;
using SubSonic;
using SubSonic.Repository;
using SubSonic.DataProviders;
using SubSonic.Extensions;
using SubSonic.Query;
using SubSonic.SqlGeneration.Schema;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.CompilerServices;
namespace DataAccess.Entities{
    /// <summary>
	/// Strongly-typed record for the CalibrationTaskMethodic table.
	/// </summary>
	public class CalibrationTaskMethodic : IBasicRecord, IActiveRecord, INotifyPropertyChanged
	{
	    #region .ctors and Default Settings
	    
	    /// <summary>
	    /// Binds the record to the default database; Init then marks it new, so a first Save
	    /// inserts it.
	    /// </summary>
	    public CalibrationTaskMethodic()
	    {
            db = new ROTOR_DB_dboDB();
            repo = new SubSonicRepository<CalibrationTaskMethodic>(db);
		  Init();
	    }

        /// <summary>
        /// Binds the record to the given connection, so its instance Save, Update, Delete and
        /// command builders use that database instead of the default one.
        /// </summary>
        public CalibrationTaskMethodic(string connectionString, string providerName)
	    {
            db = new ROTOR_DB_dboDB(connectionString, providerName);
            repo = new SubSonicRepository<CalibrationTaskMethodic>(db);
		  Init();
	    }

        /// <summary>
        /// Chains to the parameterless constructor so db, repo and tbl exist, then fills this same
        /// instance from the matching row; IsLoaded reports whether the repository load succeeded.
        /// </summary>
        public CalibrationTaskMethodic(Expression<Func<CalibrationTaskMethodic,bool>> expression):this()
        {
            SetIsLoaded(repo.Load<CalibrationTaskMethodic>(this, expression));
	    }
	    
        /// <summary>
        /// tbl must be set here before any property setter runs, because every setter looks its
        /// column up in tbl to mark it dirty.
        /// </summary>
        void Init() {
		  dirtyColumns = new List<IColumn>();
		  tbl = repo.GetTable();
		  SetIsNew(true);
        }

	    #endregion

	    #region Schema Accessor

	    /// <summary>
	    /// Schema of the table; setters search its Columns by name to find the entry added to the
	    /// dirty list.
	    /// </summary>
	    private ITable tbl;

	    #endregion
	    
	    #region Props
	    
        /// <summary>
        /// Source of the provider used by the command builders and of the DataProvider used by the
        /// parameterless persistence methods.
        /// </summary>
        protected readonly ROTOR_DB_dboDB db;

	    private PropertyChangedEventHandler propertyChangedHandler;

        /// <summary>
        /// Decides whether Save inserts or updates, and whether Equals and GetHashCode compare by
        /// key or by reference.
        /// </summary>
        private bool isNew;
        
        /// <summary>
        /// Entity is new or not based on .ctor, Add() or ORM
        /// </summary>
        /// <returns>true or false</returns>
        public bool IsNew() {
             return isNew;
        }
        [SubSonicIgnore]
        public bool IsNewProperty {
             get {
                  return isNew;
             }
        }

        /// <summary>
        /// Set entity is new or not
        /// </summary>
        public void SetIsNew(bool state) {
             isNew = state;
        }

        bool isLoaded;

        /// <summary>
        /// Entity is loaded or not based on .ctor and ORM method
        /// </summary>
        /// <returns>true or false</returns>
        public bool IsLoaded() {
             return isLoaded;
        }

        /// <summary>
        /// Set entity is loaded or not
        /// </summary>
        /// <param name="state"></param>
        public void SetIsLoaded(bool state) {
             isLoaded = state;
        }

        /// <summary>
        /// Columns changed since construction or the last Add; each column appears at most once
        /// because setters check by name before adding.
        /// </summary>
        List<IColumn> dirtyColumns;

        /// <summary>
        /// Check if the Entity is changed or not
        /// </summary>
        /// <returns>true or false</returns>
        public bool IsDirty() {
             // Update does nothing while this is false, so a record whose setters were never
             // called with a different value is never written.
             return dirtyColumns.Count > 0;
        }

        /// <summary>
        /// Get the changed columns
        /// </summary>
        /// <returns>Column objects</returns>
        public List<IColumn> GetDirtyColumns() {
             // Returns the live list rather than a copy, so changing it changes what Update and
             // IsDirty see.
             return dirtyColumns;
        }

        /// <summary>
        /// Gets a collection of all the columns in the schema
        /// </summary>
        public IList<IColumn> Columns {
            get {
                return tbl.Columns;
            }
        }

        public event PropertyChangedEventHandler PropertyChanged
        {
            // Synchronized makes add and remove lock on this instance, so concurrent subscriptions
            // do not lose handlers.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                propertyChangedHandler += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                propertyChangedHandler -= value;
            }
        }

        /// <summary>
        /// Raises PropertyChanged with the given name only when at least one handler is subscribed.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (propertyChangedHandler != null)
                propertyChangedHandler(this, new PropertyChangedEventArgs(propertyName));
        }

	    #endregion

        #region Repo Handlers

        IRepository<CalibrationTaskMethodic> repo;

        /// <summary>
        /// A null or empty connection string selects the default database and ignores providerName;
        /// each call builds a new database object and repository.
        /// </summary>
        internal static IRepository<CalibrationTaskMethodic> GetRepo(string connectionString, string providerName)
        {
            ROTOR_DB_dboDB _db;
            if (String.IsNullOrEmpty(connectionString)) {
             _db = new ROTOR_DB_dboDB();
            } else {
             _db = new ROTOR_DB_dboDB(connectionString, providerName);
            }
            IRepository<CalibrationTaskMethodic> _repo;
            _repo= new SubSonicRepository<CalibrationTaskMethodic>(_db);
            return _repo;
        }

        internal static IRepository<CalibrationTaskMethodic> GetRepo()
        {
            return GetRepo("", "");
        }

        /// <summary>
        /// Takes the first match only, so several matching rows yield whichever comes first; the
        /// found record is flagged loaded and not new so a later Save updates it instead of
        /// inserting.
        /// </summary>
        private static CalibrationTaskMethodic SingleOrDefault(IRepository<CalibrationTaskMethodic> repo, Expression<Func<CalibrationTaskMethodic, bool>> expression)
        {
            var results = repo.Find(expression).FirstOrDefault();
            if(results != null){
                results.SetIsLoaded(true);
                results.SetIsNew(false);
                return results;
            }
            return null;
        }
        public static CalibrationTaskMethodic SingleOrDefault(Expression<Func<CalibrationTaskMethodic, bool>> expression)
        {
            var repo = GetRepo();
            return SingleOrDefault(repo, expression);
        }
        public static CalibrationTaskMethodic SingleOrDefault(Expression<Func<CalibrationTaskMethodic, bool>> expression, string connectionString, string providerName)
        {
            var repo = GetRepo(connectionString, providerName);
            return SingleOrDefault(repo, expression);
        }
        /// <summary>
        /// When nothing matches, the returned record is new and bound to the default database.
        /// </summary>
        private static CalibrationTaskMethodic SingleOrNew(IRepository<CalibrationTaskMethodic> repo, Expression<Func<CalibrationTaskMethodic, bool>> expression)
        {
            var results = repo.Find(expression).FirstOrDefault();
            if(results != null){
                results.SetIsLoaded(true);
                results.SetIsNew(false);
                return results;
            }else{
                results = new CalibrationTaskMethodic();return results;
            }
        }
        public static CalibrationTaskMethodic SingleOrNew(Expression<Func<CalibrationTaskMethodic, bool>> expression)
        {
            var repo = GetRepo();
            return SingleOrNew(repo, expression);
        }
        /// <summary>
        /// A new record from the default path is replaced by one bound to the given connection, so
        /// a later Save writes there; with an empty connection string the default-bound record is
        /// kept.
        /// </summary>
        public static CalibrationTaskMethodic SingleOrNew(Expression<Func<CalibrationTaskMethodic, bool>> expression, string connectionString, string providerName)
        {
            var repo = GetRepo(connectionString, providerName);
            CalibrationTaskMethodic single = SingleOrNew(repo, expression);
            if (single.IsNew() && !String.IsNullOrEmpty(connectionString))
                single = new CalibrationTaskMethodic(connectionString, providerName);
            return single;
        }
        /// <summary>
        /// Applies Any to the queryable from All, so the predicate is handed to the repository's
        /// query rather than run over loaded rows.
        /// </summary>
        public static bool Exists(Expression<Func<CalibrationTaskMethodic, bool>> expression, string connectionString, string providerName){
            return All(connectionString, providerName).Any(expression);
        }
		public static bool Exists(Expression<Func<CalibrationTaskMethodic, bool>> expression)
        {
            return All().Any(expression);
        }
        /// <summary>
        /// Materializes all matches with ToList; unlike SingleOrDefault it does not itself mark the
        /// results as loaded or not new.
        /// </summary>
        public static IList<CalibrationTaskMethodic> Find(Expression<Func<CalibrationTaskMethodic, bool>> expression) 
        {
            var repo = GetRepo();
            return repo.Find(expression).ToList();
        }
        public static IList<CalibrationTaskMethodic> Find(Expression<Func<CalibrationTaskMethodic, bool>> expression, string connectionString, string providerName) 
        {
            var repo = GetRepo(connectionString, providerName);
            return repo.Find(expression).ToList();
        }
        /// <summary>
        /// Returns an unexecuted queryable; the query runs only when it is enumerated.
        /// </summary>
        public static IQueryable<CalibrationTaskMethodic> All(string connectionString, string providerName)
        {
            return GetRepo(connectionString, providerName).GetAll();
        }

        public static IQueryable<CalibrationTaskMethodic> All()
        {
            return GetRepo().GetAll();
        }

        /// <summary>
        /// sortBy, pageIndex and pageSize are passed unchanged to the repository's paging.
        /// </summary>
        public static PagedList<CalibrationTaskMethodic> GetPaged(string sortBy, int pageIndex, int pageSize, string connectionString, string providerName)
        {
             return GetRepo(connectionString, providerName).GetPaged(sortBy, pageIndex, pageSize);
        }
        public static PagedList<CalibrationTaskMethodic> GetPaged(string sortBy, int pageIndex, int pageSize)
        {
             return GetRepo().GetPaged(sortBy, pageIndex, pageSize);
        }
        public static PagedList<CalibrationTaskMethodic> GetPaged(int pageIndex, int pageSize, string connectionString, string providerName)
        {
             return GetRepo(connectionString, providerName).GetPaged(pageIndex, pageSize);
        }
        public static PagedList<CalibrationTaskMethodic> GetPaged(int pageIndex, int pageSize)
        {
             return GetRepo().GetPaged(pageIndex, pageSize);
        }
        #endregion

        #region ==
        /// <summary>
        /// The casts to object make the null tests use reference comparison instead of calling this
        /// operator again; two nulls are equal through ReferenceEquals.
        /// </summary>
        public static bool operator ==(CalibrationTaskMethodic a, CalibrationTaskMethodic b)
        {
            if (ReferenceEquals(a, b))
                return true;
            if ((object)a == null || (object)b == null)
                return false;

            return a.Equals(b);
        }

        public static bool operator !=(CalibrationTaskMethodic a, CalibrationTaskMethodic b)
        {
            return !(a == b);
        }
        #endregion
        
        #region Foreign Keys
        /// <summary>
        /// SetKeyValue looks up the property with this name by reflection, so it must match the key
        /// property's name.
        /// </summary>
        public string KeyName()
        {
            return "Id";
        }
        public object KeyValue()
        {
            return this.Id;
        }
        /// <summary>
        /// Null and DBNull leave Id unchanged; otherwise the value is converted to long, e.g. a
        /// returned 42 of another numeric type becomes 42L, and set through the Id setter, which
        /// marks Id dirty and raises PropertyChanged.
        /// </summary>
        public void SetKeyValue(object value)
        {
            if (value != null && value!=DBNull.Value)
            {
                var convertedValue=value.ChangeTypeTo<long>();
                var prop = GetType().GetProperty(KeyName());
                prop.SetValue(this, convertedValue, null);
            }
        }

        /// <summary>
        /// Shows the device id as text, e.g. a record with IdDevice 7 prints "7".
        /// </summary>
        public override string ToString()
        {
                        return this.IdDevice.ToString();
        }
        /// <summary>
        /// Compares by Id only when this record is not new; the other record's new flag is not
        /// checked, so two records with Id 5 are equal even if other fields differ, while a new
        /// record falls back to reference equality.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is CalibrationTaskMethodic && KeyValue()!=null && !isNew)
                return KeyValue().Equals((obj as CalibrationTaskMethodic).KeyValue());
            return base.Equals(obj);
        }

        /// <summary>
        /// Follows the same rule as Equals, so a record's hash changes when Add clears its new
        /// flag.
        /// </summary>
        public override int GetHashCode()
        {
            if (!isNew && KeyValue()!=null)
                return KeyValue().GetHashCode();
            return base.GetHashCode();
        }

        /// <summary>
        /// Uses IdDevice as the descriptor, matching DescriptorColumn and GetDescriptorColumn.
        /// </summary>
        public string DescriptorValue()
        {
            return this.IdDevice.ToString();

        }

        public string DescriptorColumn()
        {
            return "IdDevice";
        }

        public static string GetKeyColumn()
        {
            return "Id";
        }

        public static string GetDescriptorColumn()
        {
            return "IdDevice";
        }

        #endregion
        
        #region Props
        
        private Device deviceDbColumn;
        /// <summary>
        /// Caches the related device and refetches when the cached device's Id no longer equals
        /// IdDevice, e.g. after IdDevice changes from 3 to 7; a null lookup result leaves the cache
        /// empty, so the next read queries again.
        /// </summary>
        public Device Device
		{
		    get
		    {
			    if(deviceDbColumn==null || deviceDbColumn.Id != idDeviceDbColumn)
				    deviceDbColumn = Device.SingleOrDefault(x => x.Id == this.IdDevice);
			    return deviceDbColumn;
		    }
		    set
		    {
		        // Setting null stores -1 as the foreign key and clears the cache; setting a device
		        // stores its Id, which marks IdDevice dirty.
		        if (value == null)
			    {
				    this.IdDevice = -1;
				    deviceDbColumn = null;
			    } 
			    else
			    {
			        this.IdDevice = value.Id;
				    deviceDbColumn = value;
			    }
			}
		}
        
        
        private ReagentSerie serieDbColumn;
        /// <summary>
        /// Same caching rule as Device, keyed on IdSerie, with -1 stored when set to null.
        /// </summary>
        public ReagentSerie Serie
		{
		    get
		    {
			    if(serieDbColumn==null || serieDbColumn.Id != idSerieDbColumn)
				    serieDbColumn = ReagentSerie.SingleOrDefault(x => x.Id == this.IdSerie);
			    return serieDbColumn;
		    }
		    set
		    {
		        if (value == null)
			    {
				    this.IdSerie = -1;
				    serieDbColumn = null;
			    } 
			    else
			    {
			        this.IdSerie = value.Id;
				    serieDbColumn = value;
			    }
			}
		}
        
        
        private DeviceTaskMethodic taskMethodicDbColumn;
        /// <summary>
        /// Same caching rule as Device, keyed on IdTaskMethodic, with -1 stored when set to null.
        /// </summary>
        public DeviceTaskMethodic TaskMethodic
		{
		    get
		    {
			    if(taskMethodicDbColumn==null || taskMethodicDbColumn.Id != idTaskMethodicDbColumn)
				    taskMethodicDbColumn = DeviceTaskMethodic.SingleOrDefault(x => x.Id == this.IdTaskMethodic);
			    return taskMethodicDbColumn;
		    }
		    set
		    {
		        if (value == null)
			    {
				    this.IdTaskMethodic = -1;
				    taskMethodicDbColumn = null;
			    } 
			    else
			    {
			        this.IdTaskMethodic = value.Id;
				    taskMethodicDbColumn = value;
			    }
			}
		}
        
        /// <summary>
        /// Marks Id dirty only when the value actually changes; assigning the current value records
        /// nothing and raises no event.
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
                if(idDbColumn!=value)
                {
                    idDbColumn=value;
                    // A name missing from the schema still updates the field and raises the event
                    // but records no dirty column, so Update would not include it.
                    var col = tbl.Columns.SingleOrDefault(x => x.Name == "Id");
                    if (col != null)
                    {
                        if(!GetDirtyColumns().Any(x => x.Name == col.Name))
                        {
                            GetDirtyColumns().Add(col);
                        }
                    }
                    OnPropertyChanged("Id");
                }
            }
        }
        private long idDbColumn;
        
        
        /// <summary>
        /// Foreign key behind the Device property; changing it makes the next Device read refetch.
        /// </summary>
        public long IdDevice
        {
            get
            {
                return idDeviceDbColumn;
            }
            set
            {
                if(idDeviceDbColumn!=value)
                {
                    idDeviceDbColumn=value;
                    var col = tbl.Columns.SingleOrDefault(x => x.Name == "IdDevice");
                    if (col != null)
                    {
                        if(!GetDirtyColumns().Any(x => x.Name == col.Name))
                        {
                            GetDirtyColumns().Add(col);
                        }
                    }
                    OnPropertyChanged("IdDevice");
                }
            }
        }
        private long idDeviceDbColumn;
        
        
        /// <summary>
        /// Foreign key behind the Serie property; changing it makes the next Serie read refetch.
        /// </summary>
        public long IdSerie
        {
            get
            {
                return idSerieDbColumn;
            }
            set
            {
                if(idSerieDbColumn!=value)
                {
                    idSerieDbColumn=value;
                    var col = tbl.Columns.SingleOrDefault(x => x.Name == "IdSerie");
                    if (col != null)
                    {
                        if(!GetDirtyColumns().Any(x => x.Name == col.Name))
                        {
                            GetDirtyColumns().Add(col);
                        }
                    }
                    OnPropertyChanged("IdSerie");
                }
            }
        }
        private long idSerieDbColumn;
        
        
        /// <summary>
        /// Foreign key behind the TaskMethodic property; changing it makes the next TaskMethodic
        /// read refetch.
        /// </summary>
        public long IdTaskMethodic
        {
            get
            {
                return idTaskMethodicDbColumn;
            }
            set
            {
                if(idTaskMethodicDbColumn!=value)
                {
                    idTaskMethodicDbColumn=value;
                    var col = tbl.Columns.SingleOrDefault(x => x.Name == "IdTaskMethodic");
                    if (col != null)
                    {
                        if(!GetDirtyColumns().Any(x => x.Name == col.Name))
                        {
                            GetDirtyColumns().Add(col);
                        }
                    }
                    OnPropertyChanged("IdTaskMethodic");
                }
            }
        }
        private long idTaskMethodicDbColumn;
        
        
        /// <summary>
        /// Stored as an int column and tracked like the other columns.
        /// </summary>
        public int IsForced
        {
            get
            {
                return isForcedDbColumn;
            }
            set
            {
                if(isForcedDbColumn!=value)
                {
                    isForcedDbColumn=value;
                    var col = tbl.Columns.SingleOrDefault(x => x.Name == "IsForced");
                    if (col != null)
                    {
                        if(!GetDirtyColumns().Any(x => x.Name == col.Name))
                        {
                            GetDirtyColumns().Add(col);
                        }
                    }
                    OnPropertyChanged("IsForced");
                }
            }
        }
        private int isForcedDbColumn;
        
        #endregion

        #region Commands

        /// <summary>
        /// Builds the command for this record's current values with the provider from db without
        /// executing it.
        /// </summary>
        public DbCommand GetUpdateCommand()
        {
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

        #endregion

        #region Persistence

        /// <summary>
        /// Uses the record's own database, not the default repository used by the static helpers.
        /// </summary>
        public void Update()
        {
            Update(db.DataProvider);
        }

        /// <summary>
        /// Sends the whole collection to a default-connection repository, bypassing each record's
        /// own database and its dirty-column check.
        /// </summary>
        public static void Update(IEnumerable<CalibrationTaskMethodic> collection)
        {
            GetRepo().Update(collection);
        }

        /// <summary>
        /// Skips the write when no column has changed since construction or the last Add.
        /// </summary>
        public void Update(IDataProvider provider)
        {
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
            // The key returned by the insert becomes Id before the record stops counting as new.
            // The dirty list is cleared after it.
            SetKeyValue(repo.Add(this, provider));
            dirtyColumns.Clear();
            // Clearing the new flag sends the next Save to Update and makes Equals and GetHashCode
            // use the key.
            isNew = false;
            isLoaded = true;
        }

        public void Save()
        {
            Save(db.DataProvider);
        }

        /// <summary>
        /// The choice rests only on the new flag, not on Id, so a fresh record with Id set by hand
        /// is still inserted.
        /// </summary>
        public void Save(IDataProvider provider)
        {
            if (isNew)
            {
                Add(provider);
            }
            else
            {
                Update(provider);
            }
        }

        /// <summary>
        /// Deletes by the current key value and returns the repository's result; the new and loaded
        /// flags are left unchanged.
        /// </summary>
        public int Delete(IDataProvider provider)
        {
            var result = repo.Delete(KeyValue(), provider);
            return result;
        }

        public void Delete()
        {
            Delete(db.DataProvider);
        }

        /// <summary>
        /// Runs against the default database regardless of any instance's connection.
        /// </summary>
        public static int Delete(Expression<Func<CalibrationTaskMethodic, bool>> expression)
        {
            var repo = GetRepo();
            return repo.DeleteMany(expression);
        }

        public void Load(IDataReader rdr)
        {
            Load(rdr, true);
        }

        /// <summary>
        /// Reads at most one row; if loading throws, isLoaded becomes false and the exception
        /// leaves before the close step, so the caller still owns the reader.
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
                // No row leaves the new flag as it was and only marks the record not loaded.
                isLoaded = false;
            }
            if (closeReader)
                rdr.Dispose();
        }

        #endregion
    }
}

/*
 * Wraps one row of the ArchivedDeviceTask table as a SubSonic ActiveRecord object and offers
 * static query helpers over that table. Each instance builds its own ROTOR_DB_dboDB context and
 * repository, and Init loads the table schema that the setters use to record changed columns.
 * Setters update the backing field, add the matching column to dirtyColumns once, and raise
 * PropertyChanged. Save inserts while isNew is set and otherwise updates only dirty columns,
 * clearing the list either way. Static helpers create a fresh repository per call, and reference
 * properties lazily fetch related rows by the stored foreign keys.
 */
using System;
using System.Linq.Expressions;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using SubSonic.DataProviders;
using SubSonic.Repository;
using SubSonic.Extensions;
using SubSonic.SqlGeneration.Schema;
using DataAccess;
using DataAccess.Entities;
using System.Linq;
using SubSonic.Schema;
using System.Data.Common;
using SubSonic.Query;

namespace DataAccess.Entities{
    /// <summary>
    /// This is an ActiveRecord class which wraps the ArchivedDeviceTask table.
    /// </summary>
    public class ArchivedDeviceTask : IBasicRecord, IActiveRecord, INotifyPropertyChanged
    {
        // IActiveRecord requisite code ///////////////////////
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// The event is copied to a local first so a handler removed on another thread between the
        /// null check and the call cannot cause a null invocation.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName) {
            var handler = PropertyChanged;
            if (handler != null) handler(this, new PropertyChangedEventArgs(propertyName));
        }        
        /// <summary>
        /// isNew drives Save: true means the row has not been inserted, so Save calls Add. Init
        /// sets it true, and a successful load or insert clears it. isLoaded records whether the
        /// last load found a row.
        /// </summary>
        bool isNew;
        bool isLoaded;
        public bool IsNew() { return isNew; }
        [SubSonicIgnore]
        public bool IsNewProperty { get { return isNew; } }
        public void SetIsNew(bool state) { isNew = state; }        
        public bool IsLoaded() { return isLoaded; }
        public void SetIsLoaded(bool state) { isLoaded = state; }
        /// <summary>
        /// Dirty means at least one setter changed a value since construction or since the last
        /// successful Add or Update.
        /// </summary>
        public bool IsDirty() { return dirtyColumns.Count > 0; }
	    /// <summary>
	    /// Holds the columns changed since the last save, each at most once because setters check
	    /// by name before adding. Update sends only when this list is non-empty.
	    /// </summary>
	    List<IColumn>  dirtyColumns;
	    public List<IColumn> GetDirtyColumns() { return dirtyColumns; }
	    public IList<IColumn> Columns
	    {
		    get
		    {		
			    return tbl.Columns;			
		    }
	    }
	    /// <summary>
	    /// Every constructor must reach this before any setter runs, because setters look up
	    /// columns in tbl and append to dirtyColumns. It also marks the object new, so a first Save
	    /// inserts.
	    /// </summary>
	    void Init()
	    {
            dirtyColumns = new List<IColumn>();           
            tbl = repo.GetTable();
            SetIsNew(true);
	    }
        /// <summary>
        /// The instance's own context. The argument-less Save, Add, Update and Delete use its
        /// DataProvider, and the Get...Command methods use its Provider to build SQL.
        /// </summary>
        protected readonly ROTOR_DB_dboDB db;
        ITable tbl;
        IRepository<ArchivedDeviceTask> repo;
        /// <summary>
        /// Binds the record to the given connection, so a later Save or Delete goes to that
        /// database rather than the default one.
        /// </summary>
        public ArchivedDeviceTask(string connectionString, string providerName) {

            db = new ROTOR_DB_dboDB(connectionString, providerName);
            repo = new SubSonicRepository<ArchivedDeviceTask>(db);
            Init();
        }

        public ArchivedDeviceTask() {
            db=new ROTOR_DB_dboDB();
            repo=new SubSonicRepository<ArchivedDeviceTask>(db); 
            Init();		
        }
        	
        /// <summary>
        /// Chains to the default constructor first so that repo and tbl exist before Load fills
        /// this object from the first row matching the expression. When no row matches, the object
        /// stays new and unloaded, so Save would insert it.
        /// </summary>
        public ArchivedDeviceTask(Expression<Func<ArchivedDeviceTask, bool>> expression)
	    : this()
        {
            SetIsLoaded(repo.Load(this, expression));
            if (isLoaded) SetIsNew(false);

            if (isLoaded){
            
            }		
        }

        /// <summary>
        /// A null or empty connection string selects the default context, and providerName is then
        /// ignored. Every call creates a new context and repository, so the static helpers share no
        /// state between calls.
        /// </summary>
        internal static IRepository<ArchivedDeviceTask> GetRepo(string connectionString, string providerName) {
            ROTOR_DB_dboDB db;
            if (String.IsNullOrEmpty(connectionString)) {
                db = new ROTOR_DB_dboDB();
            } else {
                db = new ROTOR_DB_dboDB(connectionString, providerName);
            }

            IRepository<ArchivedDeviceTask> repo = new SubSonicRepository<ArchivedDeviceTask>(db);
            return repo;
        }        
        
        internal static IRepository<ArchivedDeviceTask> GetRepo() {
            return GetRepo("", "");
        }
        
        /// <summary>
        /// A found row is marked loaded and not new, so a later Save updates it instead of
        /// inserting a duplicate. With several matches the first one returned is used; with none
        /// the result is null.
        /// </summary>
        private static ArchivedDeviceTask SingleOrDefault(IRepository<ArchivedDeviceTask> repo, Expression<Func<ArchivedDeviceTask, bool>> expression) {
            ArchivedDeviceTask o = repo.Find(expression).FirstOrDefault();
            if (o != null) {
                o.SetIsLoaded(true);
                o.SetIsNew(false);
                return o;
            }
            return null;
        }

        public static ArchivedDeviceTask SingleOrDefault(Expression<Func<ArchivedDeviceTask, bool>> expression) {
            IRepository<ArchivedDeviceTask> repo = GetRepo();
            return SingleOrDefault(repo, expression);
        }

        public static ArchivedDeviceTask SingleOrDefault(Expression<Func<ArchivedDeviceTask, bool>> expression, string connectionString, string providerName) {
            IRepository<ArchivedDeviceTask> repo = GetRepo(connectionString, providerName);
            return SingleOrDefault(repo, expression);
        }

        /// <summary>
        /// Unlike SingleOrDefault, this never returns null. With no match it returns a
        /// default-constructed object that is still flagged new, so Save inserts it.
        /// </summary>
        private static ArchivedDeviceTask SingleOrNew(IRepository<ArchivedDeviceTask> repo, Expression<Func<ArchivedDeviceTask, bool>> expression) {
            ArchivedDeviceTask o = repo.Find(expression).FirstOrDefault();
            if (o != null) {
                o.SetIsLoaded(true);
                o.SetIsNew(false);
                return o;
            }

            o = new ArchivedDeviceTask();
            return o;
        }

        public static ArchivedDeviceTask SingleOrNew(Expression<Func<ArchivedDeviceTask, bool>> expression) {
            IRepository<ArchivedDeviceTask> repo = GetRepo(); 
            return SingleOrNew(repo, expression);
        }

        public static ArchivedDeviceTask SingleOrNew(Expression<Func<ArchivedDeviceTask, bool>> expression, string connectionString, string providerName) {
            IRepository<ArchivedDeviceTask> repo = GetRepo(connectionString, providerName);
            ArchivedDeviceTask single = SingleOrNew(repo, expression);
            // The fallback object from the private overload is bound to the default connection.
            // When a connection string was given, it is replaced by one bound to that connection,
            // so saving it reaches the database the search used. A found object is kept as is.
            if (single.IsNew() && !String.IsNullOrEmpty(connectionString))
                single = new ArchivedDeviceTask(connectionString, providerName);
            return single;
        }

        public static bool Exists(Expression<Func<ArchivedDeviceTask, bool>> expression, string connectionString, string providerName) {
            // Any is applied to the repository's IQueryable, so the expression is composed into
            // the query instead of loading every row first.
            return All(connectionString, providerName).Any(expression);
        }

        public static bool Exists(Expression<Func<ArchivedDeviceTask, bool>> expression) {
            return All().Any(expression);
        }

        public static IList<ArchivedDeviceTask> Find(Expression<Func<ArchivedDeviceTask, bool>> expression) {
            IRepository<ArchivedDeviceTask> repo = GetRepo();
            return repo.Find(expression).ToList<ArchivedDeviceTask>();
        }

        public static IList<ArchivedDeviceTask> Find(Expression<Func<ArchivedDeviceTask, bool>> expression, string connectionString, string providerName) {
            IRepository<ArchivedDeviceTask> repo = GetRepo(connectionString, providerName);
            return repo.Find(expression).ToList<ArchivedDeviceTask>();
        }

        public static IQueryable<ArchivedDeviceTask> All(string connectionString, string providerName) {
            return GetRepo(connectionString, providerName).GetAll();
        }

        public static IQueryable<ArchivedDeviceTask> All() {
            return GetRepo().GetAll();
        }

        public static PagedList<ArchivedDeviceTask> GetPaged(string sortBy, int pageIndex, int pageSize, string connectionString, string providerName) {
            return GetRepo(connectionString, providerName).GetPaged(sortBy, pageIndex, pageSize);
        }

        public static PagedList<ArchivedDeviceTask> GetPaged(string sortBy, int pageIndex, int pageSize) {
            return GetRepo().GetPaged(sortBy, pageIndex, pageSize);
        }

        public static PagedList<ArchivedDeviceTask> GetPaged(int pageIndex, int pageSize, string connectionString, string providerName) {
            return GetRepo(connectionString, providerName).GetPaged(pageIndex, pageSize);
        }

        public static PagedList<ArchivedDeviceTask> GetPaged(int pageIndex, int pageSize) {
            return GetRepo().GetPaged(pageIndex, pageSize);
        }

        public static bool operator == (ArchivedDeviceTask a, ArchivedDeviceTask b)
        {
            // The null checks cast to object so they do not call this operator again and recurse.
            // Two nulls are caught by ReferenceEquals and count as equal.
            if (ReferenceEquals(a, b))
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

        public static bool operator != (ArchivedDeviceTask a, ArchivedDeviceTask b)
        {
           return !(a == b);
        }

        // Accessor Methods for Implmenting Interfaces
        public string KeyName() { return "Id"; }
        public object KeyValue() { return this.Id; }
        /// <summary>
        /// Null and DBNull are ignored and leave Id unchanged. Otherwise the value is converted to
        /// Int64 and set through the property named by KeyName; for example, a key returned as 42
        /// becomes 42L. Setting it runs the Id setter, which marks Id dirty.
        /// </summary>
        public void SetKeyValue(object value) {
            if (value != null && value != DBNull.Value) {
                var settable = value.ChangeTypeTo<Int64>();
               
                this.GetType().GetProperty(KeyName()).SetValue(this, settable, null);
            }
        }
        /// <summary>
        /// Comment serves as the display text. When Comment is null, this falls back to the default
        /// object text, which is the type name.
        /// </summary>
        public override string ToString()
        {
            if (this.Comment != null) {
                return this.Comment.ToString();
            }
            return base.ToString();
        }
        public override bool Equals(object obj)
        {
            // Saved records compare by Id, so two separately loaded objects for the same row are
            // equal. A new record falls back to reference equality because it has not been
            // inserted yet. GetHashCode follows the same split so hashing agrees with Equals.
            if (obj is ArchivedDeviceTask && this.KeyValue() != null && !this.isNew) {
                return this.KeyValue().Equals(((ArchivedDeviceTask)obj).KeyValue());
            }
            return base.Equals(obj);
        }

        public override int  GetHashCode()
        {
            if (!this.isNew && null != this.KeyValue()) {
                return this.KeyValue().GetHashCode();
            }
 	        return base.GetHashCode();
        }

        public string DescriptorValue() { 
           if (this.Comment != null){
                return this.Comment.ToString();            
            } else {
                return string.Empty;
            }
        }
        
        public string DescriptorColumn() {
            return "Comment";
        }
        public static string GetKeyColumn() {
            return "Id";
        }
        public static string GetDescriptorColumn() {
            return "Comment";
        }

        // Readable list/multi keys
        public IQueryable<ArchivedDeviceTaskMethodic> ArchivedDeviceTaskMethodics
        {
            // Returns a deferred query over ArchivedDeviceTaskMethodic rows whose IdTask equals
            // this record's Id. Nothing is read until the query is enumerated, and each access
            // builds a new repository on the default connection.
            get {
                var repo = DataAccess.Entities.ArchivedDeviceTaskMethodic.GetRepo();
                return repo.GetAll().Where(items => items.IdTask == this.idDbColumn);
            }
        }
        // End List/multi keys

        private MethodicCompatibility compatibilityDbColumn;
        public MethodicCompatibility Compatibility {
            get {
            	// Re-queries when nothing is cached or when the cached object belongs to a
            	// different IdCompatibility, so changing IdCompatibility directly is picked up on
            	// the next read. If no row matches, null is cached and every later read queries
            	// again.
            	if (compatibilityDbColumn == null || compatibilityDbColumn.Id != this.idCompatibilityDbColumn) {
                    compatibilityDbColumn = DataAccess.Entities.MethodicCompatibility.SingleOrDefault(x => x.Id == this.idCompatibilityDbColumn);
            	}
                return compatibilityDbColumn	;
            }
            set {
                // Clearing the reference writes -1 into the non-nullable IdCompatibility.
                // Assigning an object copies its Id, which marks IdCompatibility dirty through its
                // setter, and caches the object.
                if (value == null) {
                    this.IdCompatibility = -1;
                    this.compatibilityDbColumn = null;
                }
                else {
                    this.IdCompatibility = value.Id;
                    this.compatibilityDbColumn = value;
                }
            }            
        }

        private Device deviceDbColumn;
        public Device Device {
            get {
            	// Queries only when IdDevice has a value. The casts let the device's Id be
            	// compared as Int64 against the nullable foreign key.
            	if (this.idDeviceDbColumn.HasValue && (this.deviceDbColumn == null || (System.Int64)this.deviceDbColumn.Id != this.idDeviceDbColumn)) {
                    deviceDbColumn = DataAccess.Entities.Device.SingleOrDefault(x => (System.Int64?)x.Id == this.idDeviceDbColumn);
            	}
                return deviceDbColumn	;
            }
            set {
                // Unlike the other references, clearing this one sets the nullable IdDevice to
                // null rather than -1.
                if (value == null) {
                    this.IdDevice = null;
                    this.deviceDbColumn = null;
                }
                else {
                    this.IdDevice = value.Id;
                    this.deviceDbColumn = value;
                }
            }            
        }

        private DeviceModel deviceModelDbColumn;
        public DeviceModel DeviceModel {
            get {
            	// Uses the same refresh rule as Compatibility, keyed on IdDeviceModel.
            	if (deviceModelDbColumn == null || deviceModelDbColumn.Id != this.idDeviceModelDbColumn) {
                    deviceModelDbColumn = DataAccess.Entities.DeviceModel.SingleOrDefault(x => x.Id == this.idDeviceModelDbColumn);
            	}
                return deviceModelDbColumn	;
            }
            set {
                if (value == null) {
                    // Clearing writes -1, as Compatibility does.
                    this.IdDeviceModel = -1;
                    this.deviceModelDbColumn = null;
                }
                else {
                    this.IdDeviceModel = value.Id;
                    this.deviceModelDbColumn = value;
                }
            }            
        }

        // Readable list/multi keys
        public IQueryable<ArchivedRunResult> ArchivedRunResults
        {
            get {
                var repo = DataAccess.Entities.ArchivedRunResult.GetRepo();
                // Follows the same deferred pattern as ArchivedDeviceTaskMethodics, over
                // ArchivedRunResult rows whose IdTask matches this Id.
                return repo.GetAll().Where(items => items.IdTask == this.idDbColumn);
            }
        }
        // End List/multi keys

        // Readable list/multi keys
        public IQueryable<ArchivedSampleResult> ArchivedSampleResults
        {
            get {
                var repo = DataAccess.Entities.ArchivedSampleResult.GetRepo();
                // Follows the same deferred pattern, over ArchivedSampleResult rows linked by
                // IdTask.
                return repo.GetAll().Where(items => items.IdTask == this.idDbColumn);
            }
        }
        // End List/multi keys

	    [SubSonicPrimaryKey]
	    public long Id 
	    {
		    get
		    {
			    return this.idDbColumn;
		    }
		    set
		    {
		        // Every column property repeats this pattern. An unchanged value does nothing, so
		        // assigning the same value neither marks the column dirty nor raises
		        // PropertyChanged. The column is found by name in the table schema. If it is
		        // absent, the field still changes and the event still fires, but the column is not
		        // marked and Update will not send it.
		        if (this.idDbColumn != value)
		        {
			        this.idDbColumn = value;
			
			        var col = this.tbl.Columns.SingleOrDefault(x => x.Name == "Id");
			        if (col != null)
			        {
				        // The name check keeps a column from being listed twice when it is set
				        // several times before a save.
				        if (!GetDirtyColumns().Any(x => x.Name == col.Name))
					        {
						        GetDirtyColumns().Add(col);
						    }						
			        }
			        OnPropertyChanged("Id");
		        }
		    }		
	    }
	    public long? IdDevice 
	    {
		    get
		    {
			    return this.idDeviceDbColumn;
		    }
		    set
		    {
		        // Nullable comparison treats null to null as unchanged, while null to a value, or
		        // a value to null, counts as a change.
		        if (this.idDeviceDbColumn != value)
		        {
			        this.idDeviceDbColumn = value;
			
			        var col = this.tbl.Columns.SingleOrDefault(x => x.Name == "IdDevice");
			        if (col != null)
			        {
				        if (!GetDirtyColumns().Any(x => x.Name == col.Name))
					        {
						        GetDirtyColumns().Add(col);
						    }						
			        }
			        OnPropertyChanged("IdDevice");
		        }
		    }		
	    }
	    [SubSonicLongString]
	    [SubSonicNullString]
	    public string Comment 
	    {
		    get
		    {
			    return this.commentDbColumn;
		    }
		    set
		    {
		        // String inequality compares contents, so assigning an equal but distinct string
		        // instance does not mark Comment dirty.
		        if (this.commentDbColumn != value)
		        {
			        this.commentDbColumn = value;
			
			        var col = this.tbl.Columns.SingleOrDefault(x => x.Name == "Comment");
			        if (col != null)
			        {
				        if (!GetDirtyColumns().Any(x => x.Name == col.Name))
					        {
						        GetDirtyColumns().Add(col);
						    }						
			        }
			        OnPropertyChanged("Comment");
		        }
		    }		
	    }
	    public int RotorIndex 
	    {
		    get
		    {
			    return this.rotorIndexDbColumn;
		    }
		    set
		    {
		        if (this.rotorIndexDbColumn != value)
		        {
			        this.rotorIndexDbColumn = value;
			
			        var col = this.tbl.Columns.SingleOrDefault(x => x.Name == "RotorIndex");
			        if (col != null)
			        {
				        if (!GetDirtyColumns().Any(x => x.Name == col.Name))
					        {
						        GetDirtyColumns().Add(col);
						    }						
			        }
			        OnPropertyChanged("RotorIndex");
		        }
		    }		
	    }
	    public int Status 
	    {
		    get
		    {
			    return this.statusDbColumn;
		    }
		    set
		    {
		        if (this.statusDbColumn != value)
		        {
			        this.statusDbColumn = value;
			
			        var col = this.tbl.Columns.SingleOrDefault(x => x.Name == "Status");
			        if (col != null)
			        {
				        if (!GetDirtyColumns().Any(x => x.Name == col.Name))
					        {
						        GetDirtyColumns().Add(col);
						    }						
			        }
			        OnPropertyChanged("Status");
		        }
		    }		
	    }
	    public long IdCompatibility 
	    {
		    get
		    {
			    return this.idCompatibilityDbColumn;
		    }
		    set
		    {
		        if (this.idCompatibilityDbColumn != value)
		        {
			        this.idCompatibilityDbColumn = value;
			
			        var col = this.tbl.Columns.SingleOrDefault(x => x.Name == "IdCompatibility");
			        if (col != null)
			        {
				        if (!GetDirtyColumns().Any(x => x.Name == col.Name))
					        {
						        GetDirtyColumns().Add(col);
						    }						
			        }
			        OnPropertyChanged("IdCompatibility");
		        }
		    }		
	    }
	    public DateTime? LaunchDate 
	    {
		    get
		    {
			    return this.launchDateDbColumn;
		    }
		    set
		    {
		        // As with IdDevice, a nullable comparison decides whether LaunchDate changed, so
		        // moving between null and a date marks the column.
		        if (this.launchDateDbColumn != value)
		        {
			        this.launchDateDbColumn = value;
			
			        var col = this.tbl.Columns.SingleOrDefault(x => x.Name == "LaunchDate");
			        if (col != null)
			        {
				        if (!GetDirtyColumns().Any(x => x.Name == col.Name))
					        {
						        GetDirtyColumns().Add(col);
						    }						
			        }
			        OnPropertyChanged("LaunchDate");
		        }
		    }		
	    }
	    public short IsArchived 
	    {
		    get
		    {
			    return this.isArchivedDbColumn;
		    }
		    set
		    {
		        if (this.isArchivedDbColumn != value)
		        {
			        this.isArchivedDbColumn = value;
			
			        var col = this.tbl.Columns.SingleOrDefault(x => x.Name == "IsArchived");
			        if (col != null)
			        {
				        if (!GetDirtyColumns().Any(x => x.Name == col.Name))
					        {
						        GetDirtyColumns().Add(col);
						    }						
			        }
			        OnPropertyChanged("IsArchived");
		        }
		    }		
	    }
	    public long IdDeviceModel 
	    {
		    get
		    {
			    return this.idDeviceModelDbColumn;
		    }
		    set
		    {
		        if (this.idDeviceModelDbColumn != value)
		        {
			        this.idDeviceModelDbColumn = value;
			
			        var col = this.tbl.Columns.SingleOrDefault(x => x.Name == "IdDeviceModel");
			        if (col != null)
			        {
				        if (!GetDirtyColumns().Any(x => x.Name == col.Name))
					        {
						        GetDirtyColumns().Add(col);
						    }						
			        }
			        OnPropertyChanged("IdDeviceModel");
		        }
		    }		
	    }
	    public int Orientation 
	    {
		    get
		    {
			    return this.orientationDbColumn;
		    }
		    set
		    {
		        if (this.orientationDbColumn != value)
		        {
			        this.orientationDbColumn = value;
			
			        var col = this.tbl.Columns.SingleOrDefault(x => x.Name == "Orientation");
			        if (col != null)
			        {
				        if (!GetDirtyColumns().Any(x => x.Name == col.Name))
					        {
						        GetDirtyColumns().Add(col);
						    }						
			        }
			        OnPropertyChanged("Orientation");
		        }
		    }		
	    }

        // Monitor these variables
	    private long idDbColumn;
	    /// <summary>
	    /// Backing fields for the column properties. The lazy reference getters and the child
	    /// queries read the id fields directly rather than through the properties.
	    /// </summary>
	    private long? idDeviceDbColumn;
	    private string commentDbColumn;
	    private int rotorIndexDbColumn;
	    private int statusDbColumn;
	    private long idCompatibilityDbColumn;
	    private DateTime? launchDateDbColumn;
	    private short isArchivedDbColumn;
	    private long idDeviceModelDbColumn = 0;
	    private int orientationDbColumn = 0;

        /// <summary>
        /// Builds, without executing, the UPDATE command for this record's current values using the
        /// instance context's provider. The insert and delete variants below work the same way.
        /// </summary>
        public DbCommand GetUpdateCommand() {
            var query = this.ToUpdateQuery(db.Provider);
            return query.GetCommand().ToDbCommand();
        }

        public DbCommand GetInsertCommand() {
            var query = this.ToInsertQuery(db.Provider);
            return query.GetCommand().ToDbCommand();
        }

        public DbCommand GetDeleteCommand() {
            var query = this.ToDeleteQuery(db.Provider);
            return query.GetCommand().ToDbCommand();
        }

        public void Update() {
            Update(this.db.DataProvider);
        }

        /// <summary>
        /// Uses a repository on the default connection, whichever connection each item was created
        /// with.
        /// </summary>
        public static void Update(IEnumerable<ArchivedDeviceTask> collection) {
            GetRepo().Update(collection);
        }

        /// <summary>
        /// With no dirty columns, nothing is sent to the database. The list is cleared only after
        /// repo.Update returns, so an exception leaves it intact and a retry sends the same
        /// columns.
        /// </summary>
        public void Update(IDataProvider provider) {
            if (dirtyColumns.Count > 0) {
                repo.Update(this, provider);
                dirtyColumns.Clear();
            }
        }

        public void Add() {
            Add(this.db.DataProvider);
        }

        public void Add(IDataProvider provider) {
            // repo.Add returns the new key, which SetKeyValue stores in Id. That assignment marks
            // Id dirty, so the list is cleared only afterwards, leaving a clean record flagged as
            // saved and loaded.
            this.SetKeyValue(repo.Add(this, provider));
            dirtyColumns.Clear();
            this.isNew = false;
            this.isLoaded = true;
        }
        
        public void Save() {
            Save(this.db.DataProvider);
        }

        /// <summary>
        /// isNew picks the path. The first Save of a new object inserts it, and since Add clears
        /// isNew, later Saves update only the changed columns.
        /// </summary>
        public void Save(IDataProvider provider) {
            if (isNew) {
                Add(provider);
            }
            else {
                Update(provider);
            }
        }

        public int Delete(IDataProvider provider) {
            // Deletes by this record's key value and returns the affected row count. The object's
            // isNew and isLoaded flags are not changed.
            int rowsAffected = repo.Delete(this.KeyValue(), provider);
            return rowsAffected;
        }
        
        public void Delete() {
            this.Delete(this.db.DataProvider);
        }

        /// <summary>
        /// Deletes every row matching the expression through a repository on the default connection
        /// and returns the count reported by DeleteMany.
        /// </summary>
        public static int Delete(Expression<Func<ArchivedDeviceTask, bool>> expression) {
            var repo = GetRepo();
            var rowsAffected = repo.DeleteMany(expression);
            return rowsAffected;
        }

        public void Load(IDataReader rdr) {
            Load(rdr, true);
        }

        public void Load(IDataReader rdr, bool closeReader) {
            // Advances the reader and loads only that one row. When no row is available, the
            // object is marked not loaded but keeps its isNew flag.
            if (rdr.Read()) {
                try {
                    rdr.Load(this);
                    this.isNew = false;
                    this.isLoaded = true;
                }
                catch {
                    // isLoaded is reset before rethrowing so the object does not claim to hold a
                    // row it only partly read.
                    this.isLoaded = false;
                    throw;
                }
            } else {
                this.isLoaded = false;
            }

            // The one-argument overload passes true, so the reader is disposed. Pass false to keep
            // reading further rows from it.
            if (closeReader) rdr.Dispose();
        } 
    }
}

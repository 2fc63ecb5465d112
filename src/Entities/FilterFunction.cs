/*
 * Maps one row of the FilterFunction table onto an object that can be loaded, queried, inserted,
 * updated and deleted. Each instance holds a database object and a repository built in its
 * constructor, plus a table schema taken from that repository. Property setters record changed
 * columns in a shared dirty list and raise PropertyChanged. Save chooses between Add and Update
 * from the isNew flag, and Add and Update fill in the created and modified audit fields before
 * calling the repository. Static methods build a fresh repository per call, on the default
 * database when the connection string is empty.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Collections.Generic;
using System.Linq.Expressions;
using SubSonic;
using SubSonic.Extensions;
using SubSonic.DataProviders;
using SubSonic.Query;
using SubSonic.Schema;
using SubSonic.Repository;
using SubSonic.Linq;
using SubSonic.Linq.Structure;
namespace DataAccess.Entities {
    /// <summary>
    /// This is an ActiveRecord class which wraps the FilterFunction table.
    /// </summary>
    public class FilterFunction : IBasicNameDescriptionRecord, IActiveRecord, ILogRecord, INotifyPropertyChanged
    {
        /// <summary>
        /// Backing delegate for PropertyChanged; subscribers are added and removed only through the
        /// locked accessors below.
        /// </summary>
        event PropertyChangedEventHandler propertyChangedHandler;
        /// <summary>
        /// Fires when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
          // Subscribing and unsubscribing lock on the instance, so concurrent += and -= on the
          // handler field do not lose each other's changes.
          add { lock (this)   {  propertyChangedHandler += value;   }  }
          remove  { lock (this)  {  propertyChangedHandler -= value;  }  }
        }   

        /// <summary>
        /// Raised by every property setter, and only when the stored value actually changed;
        /// virtual so a derived class can add behaviour around the notification.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
                if (propertyChangedHandler != null)     
                    propertyChangedHandler(this, new PropertyChangedEventArgs(propertyName));
        }
        /// <summary>
        /// True from construction until Add succeeds or a load finds a row; Save uses it to pick
        /// insert or update, and Equals and GetHashCode use it to pick key or reference identity.
        /// </summary>
        bool isNew;
        public bool IsNew()
        {
            return isNew;
        }
        /// <summary>
        /// The ignore attribute keeps this read-only mirror of isNew out of the column mapping, so
        /// it is never read or written as a table column.
        /// </summary>
        [SubSonic.SqlGeneration.Schema.SubSonicIgnore]
        public bool IsNewProperty {
            get { return isNew; }
        }        
        public void SetIsNew(bool state)
        {
            isNew = state;
        }

        /// <summary>
        /// Set by the expression constructor, the SingleOr lookups, Add and Load; a failed or empty
        /// load resets it to false.
        /// </summary>
        bool isLoaded;
        public bool IsLoaded()
        {
            return isLoaded;
        }
        public void SetIsLoaded(bool state)
        {
            isLoaded = state;
        }

        /// <summary>
        /// A record counts as dirty as soon as any mapped property setter has stored a different
        /// value, until Add clears the list.
        /// </summary>
        public bool IsDirty() {
            return dirtyColumns.Count > 0;
        }

        /// <summary>
        /// Returns the live list rather than a copy, so anything added or removed by a caller
        /// changes IsDirty and what the update writes.
        /// </summary>
        public List<IColumn> GetDirtyColumns() {
            return dirtyColumns;
        }

        public IList<IColumn> Columns
        {
          get { return tbl.Columns;}
        }

        /// <summary>
        /// Needs repo to be assigned first because the table schema comes from it; every
        /// constructor sets db and repo and only then calls Init.
        /// </summary>
        void Init() {
            dirtyColumns = new List<IColumn>();
            tbl = repo.GetTable();
            SetIsNew(true);
        }

        /// <summary>
        /// Binds the instance to the given connection; later Save, Update, Add and Delete calls
        /// without a provider use this database's provider.
        /// </summary>
        public FilterFunction(string connectionString, string providerName) {
            db = new ROTOR_DB_dboDB(connectionString, providerName);
            repo = new SubSonicRepository<FilterFunction>(db);
            Init();
        }
        public FilterFunction() {
            db = new ROTOR_DB_dboDB();
            repo = new SubSonicRepository<FilterFunction>(db);
            Init();
        }
        
        /// <summary>
        /// Chains to the parameterless constructor, so the lookup runs against the default
        /// database; when no row matches, isLoaded is false and the instance stays new.
        /// </summary>
        public FilterFunction(Expression<Func<FilterFunction, bool>> expression)
            : this() {
            SetIsLoaded(repo.Load<FilterFunction>(this, expression));
            if (isLoaded) {
                SetIsNew(false);
            }
        }
        /// <summary>
        /// An empty or null connection string selects the default database and the provider name is
        /// then not used; otherwise both values build the database object.
        /// </summary>
        internal static IRepository<FilterFunction> GetRepo(string connectionString, string providerName) {
            ROTOR_DB_dboDB db;
            if (string.IsNullOrEmpty(connectionString))
            {
                db = new ROTOR_DB_dboDB();
            }
            else {
                db = new ROTOR_DB_dboDB(connectionString, providerName);
            }
            IRepository<FilterFunction> repo = new SubSonicRepository<FilterFunction>(db);
            return repo;
        }
        /// <summary>
        /// Passes empty strings, which the overload above treats as a request for the default
        /// database.
        /// </summary>
        internal static IRepository<FilterFunction> GetRepo() {
            return GetRepo("", "");
        }
        /// <summary>
        /// Takes only the first match, so several matching rows give no error; the flags are set so
        /// a later Save on the result runs an update instead of an insert.
        /// </summary>
        static FilterFunction SingleOrDefault(IRepository<FilterFunction> repo, Expression<Func<FilterFunction, bool>> expression) { 
            var result = repo.Find(expression).FirstOrDefault();
            if (result !=null) {
            	result.SetIsLoaded(true);
            	result.SetIsNew(false);
            	return result;
            }
            return null;
        }
        public static FilterFunction SingleOrDefault(Expression<Func<FilterFunction, bool>> expression) {
            IRepository<FilterFunction> repo = GetRepo();
            return SingleOrDefault(repo, expression);
        }
        public static FilterFunction SingleOrDefault(Expression<Func<FilterFunction, bool>> expression, string connectionString, string providerName) {
            IRepository<FilterFunction> repo = GetRepo(connectionString, providerName);
            return SingleOrDefault(repo, expression);
        }
        /// <summary>
        /// Same lookup as SingleOrDefault, but returns a new unsaved instance instead of null when
        /// nothing matches.
        /// </summary>
        static FilterFunction SingleOrNew(IRepository<FilterFunction> repo, Expression<Func<FilterFunction, bool>> expression) { 
            var result = repo.Find(expression).FirstOrDefault();
            if (result !=null) {
            	result.SetIsLoaded(true);
            	result.SetIsNew(false);
            	return result;
            }else{
                // This instance comes from the parameterless constructor and is bound to the
                // default database. The overload that takes a connection string replaces it.
                result = new FilterFunction();
            	return result;
            }
        }
        public static FilterFunction SingleOrNew(Expression<Func<FilterFunction, bool>> expression) {
        	IRepository<FilterFunction> repo = GetRepo();
            return SingleOrNew(repo, expression);
        }
        /// <summary>
        /// The search runs on the given connection; a new result with a non-empty connection string
        /// is rebuilt so its own saves also target that connection.
        /// </summary>
        public static FilterFunction SingleOrNew(Expression<Func<FilterFunction, bool>> expression, string connectionString, string providerName) {
        	IRepository<FilterFunction> repo = GetRepo(connectionString, providerName);
            var result = SingleOrNew(repo, expression);
            // Example: no match and a connection string "X" gives a new instance built with "X";
            // with an empty string the default-database instance from the helper is returned
            // unchanged.
            if (result.IsNew() && !string.IsNullOrEmpty(connectionString)) {
                result = new FilterFunction(connectionString, providerName);
            }
            return result;
        }
        /// <summary>
        /// Translates the predicate into an Any over the table query, so it answers whether at
        /// least one row matches.
        /// </summary>
        public static bool Exists(Expression<Func<FilterFunction, bool>> expression, string connectionString, string providerName) {
            return All(connectionString, providerName).Any(expression);
        }
		public static bool Exists(Expression<Func<FilterFunction, bool>> expression) {
            return All().Any(expression);
        }
		/// <summary>
		/// ToList runs the query right away and returns the rows as a list; the default database is
		/// used.
		/// </summary>
		public static IList<FilterFunction> Find(Expression<Func<FilterFunction, bool>> expression) {
            IRepository<FilterFunction> repo = GetRepo();
            return repo.Find(expression).ToList();
        }
        public static IList<FilterFunction> Find(Expression<Func<FilterFunction, bool>> expression, string connectionString, string providerName) {
            IRepository<FilterFunction> repo = GetRepo(connectionString, providerName);
            return repo.Find(expression).ToList();
        }
    	/// <summary>
    	/// Returns the query unexecuted; filters and ordering added by the caller are applied
    	/// before it is enumerated.
    	/// </summary>
    	public static IQueryable<FilterFunction> All(string connectionString, string providerName) {
            return GetRepo(connectionString, providerName).GetAll();
        }

        public static IQueryable<FilterFunction> All() {
            return GetRepo().GetAll();
        }

		/// <summary>
		/// Sorting is by the column name given in sortBy; paging is done by the repository's
		/// GetPaged.
		/// </summary>
		public static PagedList<FilterFunction> GetPaged(string sortBy, int pageIndex, int pageSize, string connectionString, string providerName) {
            return GetRepo(connectionString, providerName).GetPaged(sortBy, pageIndex, pageSize);
        }
        public static PagedList<FilterFunction> GetPaged(string sortBy, int pageIndex, int pageSize) {
            return GetRepo().GetPaged(sortBy, pageIndex, pageSize);
        }
		public static PagedList<FilterFunction> GetPaged(int pageIndex, int pageSize, string connectionString, string providerName) {
            return GetRepo(connectionString, providerName).GetPaged(pageIndex, pageSize);
        }
        public static PagedList<FilterFunction> GetPaged(int pageIndex, int pageSize) {
            return GetRepo().GetPaged(pageIndex, pageSize);
        }
		/// <summary>
		/// ReferenceEquals covers two nulls and the same instance; the object casts in the next
		/// check avoid calling this operator again recursively.
		/// </summary>
		public static bool operator ==(FilterFunction a, FilterFunction b) {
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
        public static bool operator !=(FilterFunction a, FilterFunction b) {
            return !(a == b);
        }
        /// <summary>
        /// Used by SetKeyValue to find the key property through reflection, so this string must
        /// match the name of the Id property.
        /// </summary>
        public string KeyName() {
            return "Id";
        }
        public object KeyValue() {
            return this.Id;
        }
        /// <summary>
        /// Null and DBNull are ignored and leave the key as it was; any other value is converted to
        /// Int64, so an identity returned as a decimal or int still fits Id.
        /// </summary>
        public void SetKeyValue(object value) {
            if (value != null && value != DBNull.Value) {
             	    object valueToSet = value.ChangeTypeTo<System.Int64>();
                // Setting through the property runs the Id setter, which marks the Id column dirty
                // and raises PropertyChanged for it.
                GetType().GetProperty(KeyName()).SetValue(this, valueToSet, null);
            }
        }

        /// <summary>
        /// Falls back to the type's default string when Name is null.
        /// </summary>
        public override string ToString()
        {
            if (this.Name != null)
            {
                return this.Name.ToString();
            }
            return base.ToString();
        }

        /// <summary>
        /// For a record that is not new, equality is by key: two loaded records with Id 5 are equal
        /// even as separate objects; a new record compares by reference.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is FilterFunction && this.KeyValue() != null && !this.isNew)
            {
                return this.KeyValue().Equals(((FilterFunction)obj).KeyValue());
            }
            else
            {
				return base.Equals(obj);
            }
        }

        /// <summary>
        /// Uses the same conditions as Equals, so records that compare equal by key also share the
        /// key's hash code.
        /// </summary>
        public override int GetHashCode()
        {
            if (!this.isNew && this.KeyValue() != null)
            {
                return this.KeyValue().GetHashCode();
            }
            else
            {
				return base.GetHashCode();
            }
        }

        /// <summary>
        /// Same text as ToString when Name is set, but an empty string instead of the type name
        /// when it is null.
        /// </summary>
        public string DescriptorValue() {
            if (this.Name != null)
            {
                return this.Name.ToString();
            }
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
        #region ForeignKey Properties

		/// <summary>
        /// Returns the FilterFunctionParameter records of this filter function from the DB
        /// </summary>
        public IQueryable<FilterFunctionParameter> FilterFunctionParameters {
        // Builds a query for parameter rows whose IdFilterFunction equals this record's Id;
        // nothing runs until it is enumerated.
        get { 
          var repo=FilterFunctionParameter.GetRepo();
          // The lambda reads the idDbColumn field when the query is enumerated, so the query uses
          // the Id current at that time, not the one at property access.
          return repo.GetAll().Where(items => items.IdFilterFunction==idDbColumn);
        }
    }
    
		/// <summary>
        /// Returns the Methodic records of this filter function from the DB
        /// </summary>
        public IQueryable<Methodic> Methodics {
        // Same pattern as FilterFunctionParameters, filtering Methodic rows by IdFilterFunction.
        get { 
          var repo=Methodic.GetRepo();
          return repo.GetAll().Where(items => items.IdFilterFunction==idDbColumn);
        }
    }
    
		#endregion

        #region Designer Fields
                 
        /// <summary>
        /// Holds at most one entry per column name; the setters check names before adding.
        /// </summary>
        List<IColumn> dirtyColumns;

        /// <summary>
        /// Schema of the mapped table; setters search its Columns by exact name to find the column
        /// to mark dirty.
        /// </summary>
        ITable tbl;

        IRepository<FilterFunction> repo;

        long idDbColumn;
               
        string nameDbColumn;
               
        string deviceModelNameDbColumn;
               
        string descriptionDbColumn;
               
        string exePathDbColumn;
               
        string classPathDbColumn;
               
        DateTime createdOnDbColumn;
               
        string createdByDbColumn;
               
        DateTime modifiedOnDbColumn;
               
        string modifiedByDbColumn;
               
        /// <summary>
        /// Set once in the constructor; its provider is used by the command builders and by the
        /// parameterless Save, Update, Add and Delete.
        /// </summary>
        protected readonly ROTOR_DB_dboDB db;
        #endregion
        #region Props
          
        [SubSonic.SqlGeneration.Schema.SubSonicPrimaryKey]
        public long Id {
            get { return idDbColumn; }
            // All setters in this region follow one pattern: nothing happens if the value is
            // unchanged; otherwise the value is stored, the column is marked dirty once, and
            // PropertyChanged is raised.
            set {
                if (idDbColumn != value) {
                var col = tbl.Columns.SingleOrDefault(x => x.Name == "Id");
                idDbColumn = value;
                // When the schema has no column with this name, the value is still stored and the
                // event still raised, but nothing is marked dirty.
                if (col != null){
                   if(!GetDirtyColumns().Any(x=>x.Name==col.Name)){
                   GetDirtyColumns().Add(col);
                        }
                    }
                    OnPropertyChanged("Id");
                }
            }
        }
          
        [SubSonic.SqlGeneration.Schema.SubSonicStringLength(255)]
        public string Name {
            get { return nameDbColumn; }
            set {
                // Example: assigning "A" to a null Name marks Name dirty and notifies; assigning
                // "A" again does nothing at all.
                if (nameDbColumn != value) {
                var col = tbl.Columns.SingleOrDefault(x => x.Name == "Name");
                nameDbColumn = value;
                if (col != null){
                   if(!GetDirtyColumns().Any(x=>x.Name==col.Name)){
                   GetDirtyColumns().Add(col);
                        }
                    }
                    OnPropertyChanged("Name");
                }
            }
        }
          
        [SubSonic.SqlGeneration.Schema.SubSonicStringLength(255)]
        public string DeviceModelName {
            get { return deviceModelNameDbColumn; }
            set {
                if (deviceModelNameDbColumn != value) {
                var col = tbl.Columns.SingleOrDefault(x => x.Name == "DeviceModelName");
                deviceModelNameDbColumn = value;
                if (col != null){
                   if(!GetDirtyColumns().Any(x=>x.Name==col.Name)){
                   GetDirtyColumns().Add(col);
                        }
                    }
                    OnPropertyChanged("DeviceModelName");
                }
            }
        }
          
        [SubSonic.SqlGeneration.Schema.SubSonicNullString]
        [SubSonic.SqlGeneration.Schema.SubSonicStringLength(1000)]
        public string Description {
            get { return descriptionDbColumn; }
            set {
                if (descriptionDbColumn != value) {
                var col = tbl.Columns.SingleOrDefault(x => x.Name == "Description");
                descriptionDbColumn = value;
                if (col != null){
                   if(!GetDirtyColumns().Any(x=>x.Name==col.Name)){
                   GetDirtyColumns().Add(col);
                        }
                    }
                    OnPropertyChanged("Description");
                }
            }
        }
          
        [SubSonic.SqlGeneration.Schema.SubSonicNullString]
        [SubSonic.SqlGeneration.Schema.SubSonicStringLength(1000)]
        public string ExePath {
            get { return exePathDbColumn; }
            set {
                if (exePathDbColumn != value) {
                var col = tbl.Columns.SingleOrDefault(x => x.Name == "ExePath");
                exePathDbColumn = value;
                if (col != null){
                   if(!GetDirtyColumns().Any(x=>x.Name==col.Name)){
                   GetDirtyColumns().Add(col);
                        }
                    }
                    OnPropertyChanged("ExePath");
                }
            }
        }
          
        [SubSonic.SqlGeneration.Schema.SubSonicNullString]
        [SubSonic.SqlGeneration.Schema.SubSonicStringLength(255)]
        public string ClassPath {
            get { return classPathDbColumn; }
            set {
                if (classPathDbColumn != value) {
                var col = tbl.Columns.SingleOrDefault(x => x.Name == "ClassPath");
                classPathDbColumn = value;
                if (col != null){
                   if(!GetDirtyColumns().Any(x=>x.Name==col.Name)){
                   GetDirtyColumns().Add(col);
                        }
                    }
                    OnPropertyChanged("ClassPath");
                }
            }
        }
          
        /// <summary>
        /// No length attribute here, unlike the string columns; Add treats DateTime.MinValue, the
        /// default for a new instance, as not set.
        /// </summary>
        public DateTime CreatedOn {
            get { return createdOnDbColumn; }
            set {
                if (createdOnDbColumn != value) {
                var col = tbl.Columns.SingleOrDefault(x => x.Name == "CreatedOn");
                createdOnDbColumn = value;
                if (col != null){
                   if(!GetDirtyColumns().Any(x=>x.Name==col.Name)){
                   GetDirtyColumns().Add(col);
                        }
                    }
                    OnPropertyChanged("CreatedOn");
                }
            }
        }
          
        [SubSonic.SqlGeneration.Schema.SubSonicStringLength(255)]
        public string CreatedBy {
            get { return createdByDbColumn; }
            set {
                if (createdByDbColumn != value) {
                var col = tbl.Columns.SingleOrDefault(x => x.Name == "CreatedBy");
                createdByDbColumn = value;
                if (col != null){
                   if(!GetDirtyColumns().Any(x=>x.Name==col.Name)){
                   GetDirtyColumns().Add(col);
                        }
                    }
                    OnPropertyChanged("CreatedBy");
                }
            }
        }
          
        public DateTime ModifiedOn {
            get { return modifiedOnDbColumn; }
            set {
                if (modifiedOnDbColumn != value) {
                var col = tbl.Columns.SingleOrDefault(x => x.Name == "ModifiedOn");
                modifiedOnDbColumn = value;
                if (col != null){
                   if(!GetDirtyColumns().Any(x=>x.Name==col.Name)){
                   GetDirtyColumns().Add(col);
                        }
                    }
                    OnPropertyChanged("ModifiedOn");
                }
            }
        }
          
        [SubSonic.SqlGeneration.Schema.SubSonicStringLength(255)]
        public string ModifiedBy {
            get { return modifiedByDbColumn; }
            set {
                if (modifiedByDbColumn != value) {
                var col = tbl.Columns.SingleOrDefault(x => x.Name == "ModifiedBy");
                modifiedByDbColumn = value;
                if (col != null){
                   if(!GetDirtyColumns().Any(x=>x.Name==col.Name)){
                   GetDirtyColumns().Add(col);
                        }
                    }
                    OnPropertyChanged("ModifiedBy");
                }
            }
        }
        #endregion

        #region Atomic Updates
        
        /// <summary>
        /// Builds the update command without running it; the modified time is stamped only if
        /// ModifiedOn was not already changed by the caller.
        /// </summary>
        public DbCommand GetUpdateCommand() {
            //set modified time
            if(!dirtyColumns.Any(x=>x.Name.ToLower()=="modifiedon")){
                ModifiedOn = DateTime.Now;
            }
            return this.ToUpdateQuery<FilterFunction>(db.Provider).GetCommand().ToDbCommand();
        }
        
        #endregion
        #region Atomic Saves
        
        /// <summary>
        /// Builds the insert command only; unlike Add, it stamps no audit fields and does not
        /// change isNew or the dirty list.
        /// </summary>
        public DbCommand GetInsertCommand() {
            return this.ToInsertQuery<FilterFunction>(db.Provider).GetCommand().ToDbCommand();
        }
        
        public DbCommand GetDeleteCommand() {
            return this.ToDeleteQuery<FilterFunction>(db.Provider).GetCommand().ToDbCommand();
        }
        /// <summary>
        /// Updates this record using the default provider.
        /// </summary>
        public void Update() {
            this.Update(this.db.DataProvider);
        }

        /// <summary>
        /// Updates the specified records.
        /// </summary>
		public static void Update(IEnumerable<FilterFunction> collection) {
            GetRepo().Update(collection);
        }

        /// <summary>
        /// Updates this record using the specified provider.
        /// </summary>
        /// <param name="provider">The provider.</param>
        public void Update(IDataProvider provider) {
            if(string.IsNullOrEmpty(this.ModifiedBy))
                this.ModifiedBy = Environment.UserInfo;
            // Assigning a new time marks ModifiedOn dirty, so a record with no other changes is
            // still written when the time differs from the stored one.
            this.ModifiedOn = DateTime.Now;
            // When the dirty list is empty the repository is not called, so no update is sent.
            if (dirtyColumns.Count > 0) {
                repo.Update(this,provider);				
            }
		}
        
        /// <summary>
        /// Inserts an record to the database
        /// </summary>
        public void Add() {
            Add(db.DataProvider);
        }
        
        /// <summary>
        /// Updates this record using the default provider.
        /// </summary>
        /// <param name="username">The username.</param>
        public void Update(string username) {
            // The username is set before the shared update path, which therefore keeps it instead
            // of applying the default.
            this.ModifiedBy = username;
            this.Update();
        }

        /// <summary>
        /// Updates this record using the specified provider.
        /// </summary>
        /// <param name="username">The username.</param>
        /// <param name="provider">The provider.</param>
        public void Update(string username, IDataProvider provider) {
            this.ModifiedBy = username;
            this.Update(provider);
        }
        /// <summary>
        /// Inserts an record to the database
        /// </summary>
        /// <param name="provider">The provider.</param>
        public void Add(IDataProvider provider) {
            if(CreatedOn == DateTime.MinValue)
                CreatedOn = DateTime.Now;
            if(string.IsNullOrEmpty(this.CreatedBy))
                this.CreatedBy = Environment.UserInfo;
            this.ModifiedOn = DateTime.Now;
            if(string.IsNullOrEmpty(this.ModifiedBy))
                this.ModifiedBy = Environment.UserInfo;
            // The repository's insert result is taken as the new key and written into Id through
            // SetKeyValue.
            this.SetKeyValue(repo.Add(this, provider));
            // Cleared after SetKeyValue so the Id column it just marked dirty does not stay dirty;
            // the next update then holds only later changes.
            dirtyColumns.Clear();
            isNew = false;
            isLoaded = true;
        }
        /// <summary>
        /// Inserts an record to the database
        /// </summary>
        public void Add(string username) {
            this.CreatedBy = username;
            this.Add();
        }
        /// <summary>
        /// Inserts an record to the database
        /// </summary>
        /// <param name="username">The username.</param>
        /// <param name="provider">The provider.</param>
        public void Add(string username, IDataProvider provider) {
            this.CreatedBy = username;
            this.Add(provider);			
        }
        /// <summary>
        /// Saves this instance.
        /// </summary>
        public void Save() {
            Save(db.DataProvider);
        }
        /// <summary>
        /// Saves this instance.
        /// </summary>
        /// <param name="provider">The provider.</param>
        public void Save(IDataProvider provider) {
            if (isNew) {
                Add(provider);
            } else {
                this.Update(provider);
            }
        }
        /// <summary>
        /// Saves this instance.
        /// </summary>
        /// <param name="username">The username.</param>
        public void Save(string username) {
            if (isNew) {
                Add(username);
            } else {
                this.Update(username);
            }
        }
        /// <summary>
        /// Saves this instance.
        /// </summary>
        /// <param name="username">The username.</param>
        /// <param name="provider">The provider.</param>
        public void Save(string username, IDataProvider provider) {
            if (isNew) {
                Add(username, provider);
            } else {
                this.Update(username, provider);
            }
        }
        /// <summary>
        /// Deletes this record by its key.
        /// </summary>
		public int Delete(IDataProvider provider){
            var result = repo.Delete(KeyValue(), provider);
            return result;
        }		
		/// <summary>
        /// Deletes this record by its key.
        /// </summary>
        public void Delete() {
            this.Delete(this.db.DataProvider);
        }		
		/// <summary>
        /// Deletes one or many - BE VERY CAREFUL OF CALLING THIS WITHOUT A WHERE CLAUSE
        /// </summary>
        public static int Delete(Expression<Func<FilterFunction, bool>> expression) {
            var repo = GetRepo();
            return repo.DeleteMany(expression);
        }

        /// <summary>
        /// Loads this instance from an IDataReader
        /// </summary>
        public void Load(IDataReader rdr) {
            // Closes the reader after reading, as closeReader defaults to true here.
            Load(rdr, true);
        }

        /// <summary>
        /// Loads this instance from an IDataReader
        /// </summary>
        /// <param name="closeReader">if true, the reader will be closed after the Load</param>
        public void Load(IDataReader rdr, bool closeReader) {
            if (rdr.Read()) {
                try {
                    rdr.Load(this);
                    isNew = false;
                    isLoaded = true;
                } catch {
                    isLoaded = false;
                    throw;
                }
            } else {
                isLoaded = false;
            }

            // Dispose runs after both a successful load and an empty reader.
            if (closeReader)
                rdr.Dispose();
        }

        #endregion
    }
}

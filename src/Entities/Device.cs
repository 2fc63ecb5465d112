/*
 * Stores, loads and queries one device row through a SubSonic repository, in the active record
 * style. Static methods build a fresh repository for each call, on the default database or on a
 * given connection, while each instance keeps its own database and repository from its
 * constructor. Init must run before any property setter, because the setters look up their column
 * in the table schema it loads. Each setter records the changed column in a dirty list and raises
 * PropertyChanged. Save calls Add or Update depending on the IsNew flag; Add stamps the audit
 * fields, inserts the row, stores the returned key and clears the dirty list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Data;
using System.Data.Common;
using SubSonic.Schema;
using SubSonic.DataProviders;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using SubSonic.Extensions;
using SubSonic.Repository;
using SubSonic.Query;
using SubSonic.SqlGeneration.Schema;

namespace DataAccess.Entities
{
    /// <summary>
    /// This is an ActiveRecord class for a device.
    /// </summary>
    public class Device : IBasicNamedRecord, IBasicRecord, IActiveRecord, ILogRecord, INotifyPropertyChanged
    {
        #region Built-in testing
        #endregion
        #region Fields
        /// <summary>
        /// True until the record is inserted or found in the database; Save reads it to choose
        /// between insert and update, and Equals and GetHashCode use the key only once it is false.
        /// </summary>
        private bool isNew;
        /// <summary>
        /// Set when a row was read into this instance, by the expression constructor,
        /// SingleOrDefault, SingleOrNew, Load or a successful Add.
        /// </summary>
        private bool isLoaded;
        /// <summary>
        /// Database context fixed at construction; the instance methods that take no provider use
        /// its DataProvider.
        /// </summary>
        protected readonly ROTOR_DB_dboDB db;
        /// <summary>
        /// Table schema fetched in Init; the property setters search its Columns by exact name to
        /// find the column to mark dirty.
        /// </summary>
        private ITable tbl;
        /// <summary>
        /// Repository bound to db, used by the instance load, add, update and delete calls.
        /// </summary>
        private IRepository<Device> repo;
        #endregion
        #region Constructors
        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // With no subscribers the event field is null, so raising it without this check would
            // throw.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        
        /// <summary>
        /// Gets a value indicating whether this instance is new.
        /// </summary>
        public bool IsNew()
        {
            return isNew;
        }
        
        /// <summary>
        /// Keeps SubSonic from treating this property as a mapped column.
        /// </summary>
        [SubSonicIgnore]
        public bool IsNewProperty
        {
		    get { return isNew; }
        }
        
        /// <summary>
        /// Sets the IsNew to the specified state.
        /// </summary>
        /// <param name="state">if set to <c>true</c> [state].</param>
        public void SetIsNew(bool state)
        {
            isNew = state;
        }
        
        /// <summary>
        /// Determines whether this instance is loaded from the db
        /// </summary>
        public bool IsLoaded()
        {
            return isLoaded;
        }
        
        /// <summary>
        /// Sets the LoadState.
        /// </summary>
        /// <param name="state"></param>
        public void SetIsLoaded(bool state)
        {
            isLoaded = state;
        }
        
        /// <summary>
        /// Determines whether this instance is dirty.
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if this instance is dirty; otherwise, <c>false</c>.
        /// </returns>
        public bool IsDirty()
        {
            // A record counts as changed once any setter has stored a new value whose column
            // exists in the schema.
            return this.dirtyColumns.Count > 0;
        }
       
        /// <summary>
        /// List of columns that are marked as dirty based on SetColumnValue behavior
        /// </summary>
        private List<IColumn> dirtyColumns;

        /// <summary>
        /// Gets the dirty columns listing.
        /// </summary>
        public List<IColumn> GetDirtyColumns()
        {
            // Returns the live list rather than a copy, so a caller that adds or removes entries
            // changes what IsDirty reports.
            return dirtyColumns;
        }
        
        /// <summary>
        /// Gets the columns.
        /// </summary>
        public IList<IColumn> Columns { get { return tbl.Columns; } }
        #endregion
        #region Schema and Query Accessor
        void Init()
        {
            // Created before tbl is fetched so the list exists before any setter runs.
            this.dirtyColumns = new List<IColumn>();
            tbl = repo.GetTable();
            // New instances start as unsaved, so Save inserts them until a load or Add clears the
            // flag.
            SetIsNew(true);
        }
        
        public Device(string connectionString, string providerName)
        {
            // Binds the instance to an explicit connection; Save, Update, Add and Delete without a
            // provider then run against it.
            db = new ROTOR_DB_dboDB(connectionString, providerName);
            repo = new SubSonicRepository<Device>(db);
            Init();
        }
        
        public Device()
        {
            db = new ROTOR_DB_dboDB();
            repo = new SubSonicRepository<Device>(db);
            Init();
        }
        
        /// <summary>
        /// Runs the parameterless constructor first, so db, repo and tbl are ready before the load
        /// fills the properties.
        /// </summary>
        public Device(Expression<Func<Device, bool>> expression) : this()
        {
            SetIsLoaded(repo.Load(this, expression));
            // When no row matches, the instance stays new, and a later Save inserts it.
            SetIsNew(!IsLoaded());
        }
        
        internal static IRepository<Device> GetRepo(string connectionString, string providerName)
        {
            ROTOR_DB_dboDB db;
            // A null or empty connection string selects the default database, and providerName is
            // then ignored.
            if (string.IsNullOrEmpty(connectionString))
            {
                db = new ROTOR_DB_dboDB();
            }
            else
            {
                db = new ROTOR_DB_dboDB(connectionString, providerName);
            }
            IRepository<Device> repo = new SubSonicRepository<Device>(db);
            return repo;
        }
        
        internal static IRepository<Device> GetRepo()
        {
            return GetRepo("", "");
        }
        /// <summary>
        /// Returns the first match, or null when nothing matches.
        /// </summary>
        private static Device SingleOrDefault(IRepository<Device> repo, Expression<Func<Device, bool>> expression)
        {
            Device single = repo.Find(expression).FirstOrDefault();
            if (single != null)
            {
                // Marks the found record as existing so a later Save on it runs Update rather than
                // Add.
                single.SetIsLoaded(true);
                single.SetIsNew(false);
                return single;
            }
            return null;
        }
        
        public static Device SingleOrDefault(Expression<Func<Device, bool>> expression)
        {
            IRepository<Device> repo = GetRepo();
            return SingleOrDefault(repo, expression);
        }
        
        public static Device SingleOrDefault(Expression<Func<Device, bool>> expression, string connectionString, string providerName)
        {
            IRepository<Device> repo = GetRepo(connectionString, providerName);
            return SingleOrDefault(repo, expression);
        }
        
        private static Device SingleOrNew(IRepository<Device> repo, Expression<Func<Device, bool>> expression)
        {
            // Same search as SingleOrDefault; only the no-match case differs.
            Device single = repo.Find(expression).FirstOrDefault();
            if (single != null)
            {
                single.SetIsLoaded(true);
                single.SetIsNew(false);
                return single;
            }
            // The fallback record is built with the default connection, not with the connection
            // used for the search.
            // The overload that takes a connection string rebinds it to that database.
            single = new Device();
            return single;
        }
        
        public static Device SingleOrNew(Expression<Func<Device, bool>> expression)
        {
            IRepository<Device> repo = GetRepo();
            return SingleOrNew(repo, expression);
        }
        
        public static Device SingleOrNew(Expression<Func<Device, bool>> expression, string connectionString, string providerName)
        {
            IRepository<Device> repo = GetRepo(connectionString, providerName);
            Device single = SingleOrNew(repo, expression);
            // A record that was found is returned unchanged; only a new fallback is replaced, and
            // only when a connection string was actually given.
            if (single.IsNew() && !String.IsNullOrEmpty(connectionString))
                single = new Device(connectionString, providerName);
            return single;
        }
        public static bool Exists(Expression<Func<Device, bool>> expression, string connectionString, string providerName)
        {
            // Builds the full table query and asks it whether any row satisfies the expression.
            return (All(connectionString, providerName)).Any(expression);
        }
        
        public static bool Exists(Expression<Func<Device, bool>> expression)
        {
            return (All()).Any(expression);
        }
        
        /// <summary>
        /// ToList runs the query at once on the default database. Unlike SingleOrDefault, this
        /// method does not set the IsNew or IsLoaded flags of the records it returns.
        /// </summary>
        public static IList<Device> Find(Expression<Func<Device, bool>> expression)
        {
            IRepository<Device> repo = GetRepo();
            return repo.Find(expression).ToList();
        }
        
        public static IList<Device> Find(Expression<Func<Device, bool>> expression, string connectionString, string providerName)
        {
            IRepository<Device> repo = GetRepo(connectionString, providerName);
            return repo.Find(expression).ToList();
        }
        
        /// <summary>
        /// Returns a query that is not yet run, so callers can add filters before it reaches the
        /// database.
        /// </summary>
        public static IQueryable<Device> All(string connectionString, string providerName)
        {
            return GetRepo(connectionString, providerName).GetAll();
        }
        
        public static IQueryable<Device> All()
        {
            return GetRepo().GetAll();
        }
        
        /// <summary>
        /// sortBy, pageIndex and pageSize are passed straight to the repository's GetPaged.
        /// </summary>
        public static PagedList<Device> GetPaged(string sortBy, int pageIndex, int pageSize, string connectionString, string providerName)
        {
            return GetRepo(connectionString, providerName).GetPaged(sortBy, pageIndex, pageSize);
        }
        
        public static PagedList<Device> GetPaged(string sortBy, int pageIndex, int pageSize)
        {
            return GetRepo().GetPaged(sortBy, pageIndex, pageSize);
        }
        
        public static PagedList<Device> GetPaged(int pageIndex, int pageSize, string connectionString, string providerName)
        {
            return GetRepo(connectionString, providerName).GetPaged(pageIndex, pageSize);
        }
        
        public static PagedList<Device> GetPaged(int pageIndex, int pageSize)
        {
            return GetRepo().GetPaged(pageIndex, pageSize);
        }
        #endregion
        #region Comparison overrides
        
        public static bool operator ==(Device a, Device b)
        {
            // Also covers both operands being null, which then compare equal.
            if (object.ReferenceEquals(a, b))
            {
                return true;
            }

            // Return false if either of the operands is null 
            if (((object)a == null) || ((object)b == null))
            {
                return false;
            }
            // Defers to Equals, so two loaded records with the same Id compare equal even when
            // they are different objects.
            return a.Equals(b);
        }
        
        public static bool operator !=(Device a, Device b)
        {
            return !(a == b);
        }
        #endregion
        #region Key methods
        public string KeyName()
        {
            // Must match the key property's name exactly, because SetKeyValue finds the property
            // by this string through reflection.
            return "Id";
        }
        
        public object KeyValue()
        {
            // Boxes the long Id; a new record that has not been assigned a key returns 0.
            return this.Id;
        }
        
        public void SetKeyValue(object value)
        {
            // Null and DBNull are skipped, which leaves the current Id unchanged.
            if (value != null && value != DBNull.Value)
            {
                // Converts whatever type the database returned to long; for example a decimal 42
                // becomes 42L before it is assigned.
                object settable = value.ChangeTypeTo<long>();
                // Assigning through the Id property runs its setter, so Id is marked dirty and
                // PropertyChanged fires.
                this.GetType().GetProperty(this.KeyName()).SetValue(this, settable, null);
            }
        }
        #endregion
        #region ToString
        /// <summary>
        /// Return the value of the Name property as a string.
        /// </summary>
        public override string ToString()
        {
            // A device with no name falls back to the default object text, the type name.
            if (this.Name != null)
            {
                return this.Name.ToString();
            }
            return base.ToString();
        }
        #endregion
        #region Equality
        public override bool Equals(object obj)
        {
            // Only a saved or loaded record is compared by key: with Ids 7 and 7 the result is
            // true. A new record falls back to reference identity.
            if (obj is Device && this.KeyValue() != null && !isNew)
            {
                return this.KeyValue().Equals(((Device)obj).KeyValue());
            }
            return base.Equals(obj);
        }
        
        public override int GetHashCode()
        {
            // Follows the same rule as Equals, so equal records hash alike. The hash of a record
            // changes when Add or a load clears isNew.
            if (!isNew && this.KeyValue() != null)
            {
                return this.KeyValue().GetHashCode();
            }
            return base.GetHashCode();
        }
        #endregion
        #region IBasicRecord methods

        public string DescriptorValue()
        {
            if (this.Name != null)
            {
                return this.Name.ToString();
            }
            // Unlike ToString, an unnamed device yields an empty string here.
            return string.Empty;
        }
        
        public string DescriptorColumn()
        {
            return "Name";
        }
        
        /// <summary>
        /// Static form of KeyName, for callers that have no instance.
        /// </summary>
        public static string GetKeyColumn()
        {
            return "Id";
        }
        
        public static string GetDescriptorColumn()
        {
            return "Name";
        }
        #endregion
        #region Foreign Keys
        /// <summary>
        /// Cache behind the Model property; it is refilled whenever its Id no longer matches
        /// IdModel.
        /// </summary>
        private DeviceModel modelDbColumn = null;
        public IQueryable<ArchivedDeviceTask> ArchivedDeviceTasks
        {
            // Each read builds a new query on the default database, whatever connection this
            // instance uses.
            get
            {
                IRepository<ArchivedDeviceTask> repo = ArchivedDeviceTask.GetRepo();
                // The lambda captures this instance, so the Id filter reads idDbColumn when the
                // query runs, not when the property is read.
                return repo.GetAll().Where(items => items.IdDevice == idDbColumn);
            }
        }
        public IQueryable<CalibrationTaskMethodic> CalibrationTaskMethodics
        {
            get
            {
                IRepository<CalibrationTaskMethodic> repo = CalibrationTaskMethodic.GetRepo();
                // Same pattern as ArchivedDeviceTasks: a fresh query on the default database,
                // filtered by this device's Id.
                return repo.GetAll().Where(items => items.IdDevice == idDbColumn);
            }
        }
        
        public DeviceModel Model
        {
            get
            {
                // Refetches after IdModel changes. When no model matches, the cache stays null and
                // every read queries again.
                if (modelDbColumn == null || modelDbColumn.Id != idModelDbColumn)
                {
                    // Looks up the model on the default database.
                    modelDbColumn = DeviceModel.SingleOrDefault(x => x.Id == idModelDbColumn);
                }
                return modelDbColumn;
            }
            set
            {
                if (value == null)
                {    
                    // Setting null stores -1 in IdModel, which also marks IdModel dirty.
                    IdModel = -1;
                    modelDbColumn = null;
                }
                else
                {
                    // Goes through the IdModel setter so the foreign key column is marked dirty,
                    // then caches the given object so the next get does not query.
                    IdModel = value.Id;
                    modelDbColumn = value;
                }
            }
        }
        
        public IQueryable<DeviceTask> DeviceTasks
        {
            get
            {
                // A fresh query on the default database each time it is read, filtered by this
                // device's Id.
                IRepository<DeviceTask> repo = DeviceTask.GetRepo();
                return repo.GetAll().Where(items => items.IdDevice == idDbColumn);
            }
        }
        #endregion
        #region Props
        
        /// <summary>
        /// Backing fields for the mapped columns. Only the property setters do change tracking, so
        /// code that writes these fields directly skips the dirty list and PropertyChanged.
        /// </summary>
        private long idDbColumn;
        private string nameDbColumn;
        private long idModelDbColumn;
        private int statusDbColumn;
        private DateTime createdOnDbColumn;
        private DateTime modifiedOnDbColumn;
        private string createdByDbColumn;
        private string modifiedByDbColumn;
          
        [SubSonicPrimaryKey]
        public long Id
        {
            get
            {
                return this.idDbColumn;
            }
            set
            {
                // Assigning the same value does nothing: the column is not marked dirty and no
                // event is raised.
                if (this.idDbColumn != value)
                {
                    // If the schema has no column named Id, the value is still stored, but the
                    // change is not tracked.
                    IColumn col = this.tbl.Columns.SingleOrDefault(x => x.Name == "Id");
                    // Checked by name so that repeated changes add the column only once.
                    if (col != null && !this.GetDirtyColumns().Any(x => x.Name == col.Name))
                        this.GetDirtyColumns().Add(col);
                    this.idDbColumn = value;
                    this.OnPropertyChanged("Id");
                }
            }
        }
          
        [SubSonicStringLength(255)]
        public string Name
        {
            get
            {
                return this.nameDbColumn;
            }
            set
            {
                // String comparison here is by value, so setting an equal string does not mark
                // Name dirty.
                if (this.nameDbColumn != value)
                {
                    IColumn col = this.tbl.Columns.SingleOrDefault(x => x.Name == "Name");
                    if (col != null && !this.GetDirtyColumns().Any(x => x.Name == col.Name))
                        this.GetDirtyColumns().Add(col);
                    this.nameDbColumn = value;
                    this.OnPropertyChanged("Name");
                }
            }
        }
          
        public long IdModel
        {
            get
            {
                return this.idModelDbColumn;
            }
            set
            {
                if (this.idModelDbColumn != value)
                {
                    // Same tracking steps as Id: find the column, add it once, store the value,
                    // raise the event.
                    IColumn col = this.tbl.Columns.SingleOrDefault(x => x.Name == "IdModel");
                    if (col != null && !this.GetDirtyColumns().Any(x => x.Name == col.Name))
                        this.GetDirtyColumns().Add(col);
                    this.idModelDbColumn = value;
                    this.OnPropertyChanged("IdModel");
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
                    // Same tracking steps as Id, applied to the Status column.
                    IColumn col = this.tbl.Columns.SingleOrDefault(x => x.Name == "Status");
                    if (col != null && !this.GetDirtyColumns().Any(x => x.Name == col.Name))
                        this.GetDirtyColumns().Add(col);
                    this.statusDbColumn = value;
                    this.OnPropertyChanged("Status");
                }
            }
        }
          
        public DateTime CreatedOn
        {
            get
            {
                return this.createdOnDbColumn;
            }
            set
            {
                // A default CreatedOn is DateTime.MinValue; Add reads that value as unset.
                if (this.createdOnDbColumn != value)
                {
                    IColumn col = this.tbl.Columns.SingleOrDefault(x => x.Name == "CreatedOn");
                    if (col != null && !this.GetDirtyColumns().Any(x => x.Name == col.Name))
                        this.GetDirtyColumns().Add(col);
                    this.createdOnDbColumn = value;
                    this.OnPropertyChanged("CreatedOn");
                }
            }
        }
          
        public DateTime ModifiedOn
        {
            get
            {
                return this.modifiedOnDbColumn;
            }
            set
            {
                if (this.modifiedOnDbColumn != value)
                {
                    // Update and Add overwrite this field with the current time, which usually
                    // marks it dirty on every save.
                    IColumn col = this.tbl.Columns.SingleOrDefault(x => x.Name == "ModifiedOn");
                    if (col != null && !this.GetDirtyColumns().Any(x => x.Name == col.Name))
                        this.GetDirtyColumns().Add(col);
                    this.modifiedOnDbColumn = value;
                    this.OnPropertyChanged("ModifiedOn");
                }
            }
        }
          
        [SubSonicStringLength(255)]
        public string CreatedBy
        {
            get
            {
                return this.createdByDbColumn;
            }
            set
            {
                if (this.createdByDbColumn != value)
                {
                    // Add fills this from Environment.UserInfo only when it is null or empty.
                    IColumn col = this.tbl.Columns.SingleOrDefault(x => x.Name == "CreatedBy");
                    if (col != null && !this.GetDirtyColumns().Any(x => x.Name == col.Name))
                        this.GetDirtyColumns().Add(col);
                    this.createdByDbColumn = value;
                    this.OnPropertyChanged("CreatedBy");
                }
            }
        }
          
        [SubSonicStringLength(255)]
        public string ModifiedBy
        {
            get
            {
                return this.modifiedByDbColumn;
            }
            set
            {
                if (this.modifiedByDbColumn != value)
                {
                    // Update and Add fill this from Environment.UserInfo only when it is null or
                    // empty, so a name set earlier is kept.
                    IColumn col = this.tbl.Columns.SingleOrDefault(x => x.Name == "ModifiedBy");
                    if (col != null && !this.GetDirtyColumns().Any(x => x.Name == col.Name))
                        this.GetDirtyColumns().Add(col);
                    this.modifiedByDbColumn = value;
                    this.OnPropertyChanged("ModifiedBy");
                }
            }
        }
        #endregion
        #region Typed Columns
        #endregion
        #region ActiveRecord methods

        #region Update methods

        /// <summary>
        /// Returns an Update DbCommand (useful for Async calls).
        /// </summary>
        public DbCommand GetUpdateCommand()
        {
            // Compared in lower case so any casing of the column name counts. A ModifiedOn the
            // caller has already set is left alone; otherwise it is stamped first so the command
            // carries it.
            if (!dirtyColumns.Any(x => x.Name.ToLower() == "modifiedon"))
            {
                this.ModifiedOn = DateTime.Now;
            }
            return this.ToUpdateQuery(db.Provider).GetCommand().ToDbCommand();
        }

        /// <summary>
        /// Returns an Insert DbCommand (useful for Async calls).
        /// </summary>
        public DbCommand GetInsertCommand()
        {
            // Builds the insert command without the audit stamping that Add performs.
            return this.ToInsertQuery(db.Provider).GetCommand().ToDbCommand();
        }
        
        /// <summary>
        /// Returns a Delete DbCommand (useful for Async calls).
        /// </summary>
        public DbCommand GetDeleteCommand()
        {
            // The delete command is built against the provider of this instance's own db.
            return this.ToDeleteQuery(db.Provider).GetCommand().ToDbCommand();
        }
        
        /// <summary>
        /// Updates the current instance.
        /// </summary>
        public void Update()
        {
            // Uses the provider of this instance's own database context.
            Update(db.DataProvider);
        }
        
        /// <summary>
        /// Updates the specified items.
        /// </summary>
        /// <param name="collection">The items.</param>
        public static void Update(IEnumerable<Device> collection)
        {
            // Writes the whole collection through a repository on the default database, regardless
            // of each item's own connection. The audit stamping done in the instance Update does
            // not happen here.
            GetRepo().Update(collection);
        }
        
        /// <summary>
        /// Updates the current instance.
        /// </summary>
        /// <param name="provider">The provider.</param>
        public void Update(IDataProvider provider)
        {
            // Keeps a modifier name that was set before, for example by Update(username).
            if (string.IsNullOrEmpty(this.ModifiedBy)) this.ModifiedBy = Environment.UserInfo;
            // Stamping the time changes ModifiedOn, which usually adds it to the dirty list and so
            // lets the check below pass.
            this.ModifiedOn = System.DateTime.Now;
            if (dirtyColumns.Count > 0)
            {
                repo.Update(this, provider);
            }
        }

        /// <summary>
        /// Adds the current instance.
        /// </summary>
        public void Add()
        {
            // Inserts through this instance's own database context.
            Add(db.DataProvider);
        }
        
        /// <summary>
        /// Updates the current instance.
        /// </summary>
        /// <param name="username">The username.</param>
        public void Update(string username)
        {
            // Set first so the non-empty name stops Update from replacing it with
            // Environment.UserInfo.
            this.ModifiedBy = username;
            Update();
        }
        
        /// <summary>
        /// Updates the current instance.
        /// </summary>
        /// <param name="username">The username.</param>
        /// <param name="provider">The provider.</param>
        public void Update(string username, IDataProvider provider)
        {
            this.ModifiedBy = username;
            Update(provider);
        }

        #endregion
        #region Add methods

        /// <summary>
        /// Adds the current instance.
        /// </summary>
        /// <param name="provider">The provider.</param>
        public void Add(IDataProvider provider)
        {
            // Only a CreatedOn still at its default is stamped, so a creation time set by the
            // caller is kept.
            if (this.CreatedOn == DateTime.MinValue) this.CreatedOn = System.DateTime.Now;
            if (string.IsNullOrEmpty(this.CreatedBy)) this.CreatedBy = Environment.UserInfo;
            this.ModifiedOn = System.DateTime.Now;
            if (string.IsNullOrEmpty(this.ModifiedBy)) this.ModifiedBy = Environment.UserInfo;
            // The repository returns the new key; SetKeyValue stores it through the Id setter,
            // which briefly marks Id dirty.
            SetKeyValue(repo.Add(this, provider));
            // Must come after SetKeyValue so the Id mark it adds is cleared too and the record
            // ends up clean.
            dirtyColumns.Clear();
            // After this, Save on the same instance runs Update instead of inserting a second row.
            isNew = false;
            isLoaded = true;
        }
        
        /// <summary>
        /// Adds the current instance.
        /// </summary>
        /// <param name="username">The username.</param>
        public void Add(string username)
        {
            // CreatedBy is set before Add, so Add keeps it rather than filling it from
            // Environment.UserInfo.
            this.CreatedBy = username;
            Add();
        }
        
        /// <summary>
        /// Adds the current instance.
        /// </summary>
        /// <param name="username">The username.</param>
        /// <param name="provider">The provider.</param>
        public void Add(string username, IDataProvider provider)
        {
            this.CreatedBy = username;
            Add(provider);
        }

        #endregion
        #region Save methods
        /// <summary>
        /// Saves the current instance.
        /// </summary>
        public void Save()
        {
            Save(db.DataProvider);
        }
        
        /// <summary>
        /// Saves the current instance.
        /// </summary>
        /// <param name="provider">The provider.</param>
        public void Save(IDataProvider provider)
        {
            // The flag alone decides the path: a record built with new and never loaded is
            // inserted, one that was found or added is updated.
            if (isNew)
            {
                this.Add(provider);
            }
            else
            {
                this.Update(provider);
            }
        }
        
        /// <summary>
        /// Saves the current instance.
        /// </summary>
        /// <param name="username">The username.</param>
        public void Save(string username)
        {
            // Same dispatch as Save(provider), on this instance's own provider, with the name
            // recorded as CreatedBy or ModifiedBy.
            if (isNew)
            {
                Add(username);
            }
            else
            {
                Update(username);
            }
        }
        
        /// <summary>
        /// Saves the current instance.
        /// </summary>
        /// <param name="username">The username.</param>
        /// <param name="provider">The provider.</param>
        public void Save(string username, IDataProvider provider)
        {
            // Same dispatch with both an explicit name and an explicit provider.
            if (isNew)
            {
                Add(username, provider);
            }
            else
            {
                Update(username, provider);
            }
        }

        #endregion
        #region Delete methods
        /// <summary>
        /// Deletes the current instance.
        /// </summary>
        /// <param name="provider">The provider.</param>
        public int Delete(IDataProvider provider)
        {
            // Deletes by the current key value; the isNew and isLoaded flags are left as they are.
            int rowsAfected = repo.Delete(KeyValue(), provider);
            
            return rowsAfected;
        }        
        
        /// <summary>
        /// Deletes the current instance.
        /// </summary>
        public void Delete()
        {
             // The row count returned by Delete(provider) is discarded.
             this.Delete(db.DataProvider);
        }
        
        /// <summary>
        /// Deletes all records matching the specified expression.
        /// </summary>
        /// <param name="expression">The expression.</param>
        public static int Delete(Expression<Func<Device, bool>> expression)
        {
            // Runs on the default database and returns the repository's count of deleted rows.
            IRepository<Device> repo = GetRepo();
            return repo.DeleteMany(expression);
        }
        
        #endregion
        /// <summary>
        /// Loads the current instance from the reader.
        /// </summary>
        public void Load(IDataReader rdr)
        {
            // This overload always disposes the reader after reading.
            Load(rdr, true);
        }
        
        /// <summary>
        /// Loads the current instance from the reader.
        /// </summary>
        public void Load(IDataReader rdr, bool closeReader)
        {
            // Reads at most one row; any further rows are left unread.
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
                    // On a failed read the record is marked unloaded and the error propagates
                    // before the dispose step, so the caller must dispose the reader in that case.
                    isLoaded = false;
                    throw;
                }
            }
            else
            {
                // With no row, isNew is left as it was, so a new record stays new.
                isLoaded = false;
            }
            // With closeReader false, the caller owns the reader and must dispose it.
            if (closeReader) rdr.Dispose();
        }
        #endregion
    }
}

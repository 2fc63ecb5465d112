using System;
using System.Data;
using SubSonic.Schema;
using SubSonic.DataProviders;
using SubSonic.Extensions;
using System.ComponentModel;
using System.Data.Common;
using System.Linq.Expressions;
using System.Linq;
using System.Collections.Generic;
using SubSonic.SqlGeneration.Schema;
using SubSonic.Repository;
using SubSonic.Query;

namespace DataAccess.Entities {

        public class DBVersion : IBasicRecord, IActiveRecord, INotifyPropertyChanged, Update2VersionBase.IVersionsHolder {

        #region INPC

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName) {
            // Copying the delegate to a local means a handler removed between the null check and
            // the call cannot cause a null reference.
            var changed = PropertyChanged;
            if (changed != null)
                changed(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion

        #region propertyValues
        private bool isNew;
        /// <summary>
        /// Returns true if this object has never been persisted.
        /// </summary>
        public bool IsNew() { return isNew; }

        /// <summary>
        /// Returns true or false depending if the object has been persisted.
        /// This is specifically for databindings, not for typical SubSonic usage.
        /// </summary>
        [SubSonicIgnore()]
        public bool IsNewProperty { get { return isNew; } }

        public void SetIsNew(bool state) {
            isNew = state;
        }
        private bool isLoaded;
        /// <summary>
        /// Returns true if this object has been fetched from the database.
        /// </summary>
        public bool IsLoaded() { return isLoaded; }

        public void SetIsLoaded(bool state) {
            isLoaded = state;
        }

        private List<IColumn> dirtyColumns;
        /// <summary>
        /// Returns true if any properties were changed
        /// </summary>
        public bool IsDirty() { return dirtyColumns.Count > 0; }
        public List<IColumn> GetDirtyColumns() { return dirtyColumns; }

        #endregion

        protected readonly ROTOR_DB_dboDB db;
        private ITable tbl;
        private IRepository<DBVersion> repo;

        #region Columns Struct

        public IList<IColumn> Columns {
            get { return tbl.Columns; }
        }

        #endregion

        /// <summary>
        /// Init reads repo, so every constructor must assign repo before calling it. It also
        /// creates the dirty list that IsDirty and the property setters depend on.
        /// </summary>
        void Init() {
            dirtyColumns = new List<IColumn>();
       
            tbl = repo.GetTable();
        
            SetIsNew(true);
        }

        /// <summary>
        /// Constructor with connection string and provider name
        /// </summary>
        public DBVersion(string connectionString, string providerName) {
            db = new ROTOR_DB_dboDB(connectionString, providerName);

            repo = new SubSonicRepository<DBVersion>(db);

            Init();
        }

        /// <summary>
        /// Default constructor for use with Linq and OpenAccess
        /// </summary>
        public DBVersion() {
            db = new ROTOR_DB_dboDB();
        
            repo = new SubSonicRepository<DBVersion>(db);
            
            Init();
        }

        /// <summary>
        /// Constructor with expression
        /// </summary>
        public DBVersion(Expression<Func<DBVersion, bool>> expression)
            : this() {
            // Only the loaded flag comes from the load result. isNew keeps the value Init gave it.
            SetIsLoaded(repo.Load(this, expression));
        }

        #region Repository and Query Accessors
        internal static IRepository<DBVersion> GetRepo(string connectionString, string providerName) {
            ROTOR_DB_dboDB db;
            // A null or empty connection string uses the default database constructor, and
            // providerName is then ignored. For example, GetRepo("", "x") behaves like GetRepo().
            if (string.IsNullOrEmpty(connectionString)) {
                db = new ROTOR_DB_dboDB();
            } else {
                db = new ROTOR_DB_dboDB(connectionString, providerName);
            }
            IRepository<DBVersion> _repo= new SubSonicRepository<DBVersion>(db);
            return _repo;
            
        }
        internal static IRepository<DBVersion> GetRepo() {
            // Empty strings route to the default connection branch above.
            return GetRepo("", "");
        }

        static DBVersion SingleOrDefault(IRepository<DBVersion> repo, Expression<Func<DBVersion, bool>> expression) {
            // Only the first match is used, and extra matches are not reported. The flags are set
            // so that Equals, GetHashCode and Save treat the result as persisted.
            var result = repo.Find(expression).FirstOrDefault();
            if (result != null) {
                result.SetIsLoaded(true);
                result.SetIsNew(false);
                        
                return result;
            }
            return null;
        }
        public static DBVersion SingleOrDefault(Expression<Func<DBVersion, bool>> expression) {

            IRepository<DBVersion> repo = GetRepo();
            return SingleOrDefault(repo, expression);
        }
        public static DBVersion SingleOrDefault(Expression<Func<DBVersion, bool>> expression, string connectionString, string providerName) {
            IRepository<DBVersion> repo = GetRepo(connectionString, providerName);
                    return SingleOrDefault(repo, expression);
        }
        static DBVersion SingleOrNew(IRepository<DBVersion> repo, Expression<Func<DBVersion, bool>> expression) {
            var result = repo.Find(expression).FirstOrDefault();
            if (result != null) {
                result.SetIsLoaded(true);
                result.SetIsNew(false);
                return result;
            }

            // No match gives a fresh object with default values. The expression's values are not
            // copied into it.
            result = new DBVersion();
            return result;
        }

        public static DBVersion SingleOrNew(Expression<Func<DBVersion, bool>> expression) {
            IRepository<DBVersion> repo=GetRepo();
            return SingleOrNew(repo,expression);;
        }
        public static DBVersion SingleOrNew(Expression<Func<DBVersion, bool>> expression, string connectionString, string providerName) {
            IRepository<DBVersion> repo = GetRepo(connectionString, providerName);
            DBVersion single = SingleOrNew(repo, expression);
            if (single.IsNew() && !String.IsNullOrEmpty(connectionString))
                single = new DBVersion(connectionString, providerName);
            return single;;
        }
        public static bool Exists(Expression<Func<DBVersion, bool>> expression, string connectionString, string providerName) {
            return All(connectionString, providerName).Any(expression);
        }
        public static bool Exists(Expression<Func<DBVersion, bool>> expression) {
            return All().Any(expression);
        }
        public static IList<DBVersion> Find(Expression<Func<DBVersion, bool>> expression) {
            var repo = GetRepo();
            // ToList runs the query immediately, so the returned list does not reflect later
            // changes in the table.
            return (IList<DBVersion>)repo.Find(expression).ToList();
        }
        public static IList<DBVersion> Find(Expression<Func<DBVersion, bool>> expression, string connectionString, string providerName) {
            var repo = GetRepo(connectionString, providerName);
            return (IList<DBVersion>)repo.Find(expression).ToList();
        }

        public static IQueryable<DBVersion> All(string connectionString, string providerName) {
            return GetRepo(connectionString, providerName).GetAll();
        }
        public static IQueryable<DBVersion> All() {
            return GetRepo().GetAll();
        }
        #endregion

        #region Paging Shortcuts

        /// <summary>
        /// Returns a Paged list of DBVersion
        /// </summary>
        /// <param name="sortBy">The sort by.</param>
        /// <param name="pageIndex">Index of the page.</param>
        /// <param name="pageSize">Size of the page.</param>
        /// <param name="connectionString">The connection string.</param>
        /// <param name="providerName">Name of the provider.</param>
        /// <returns></returns>
        public static PagedList<DBVersion> GetPaged(string sortBy, int pageIndex, int pageSize, string connectionString, string providerName) {
            return GetRepo(connectionString, providerName).GetPaged(sortBy, pageIndex, pageSize);
        }
        
        /// <summary>
        /// Returns a Paged list of DBVersion
        /// </summary>
        /// <param name="sortBy">The sort by.</param>
        /// <param name="pageIndex">Index of the page.</param>
        /// <param name="pageSize">Size of the page.</param>
        /// <returns></returns>
        public static PagedList<DBVersion> GetPaged(string sortBy, int pageIndex, int pageSize){ 
            return GetRepo().GetPaged(sortBy, pageIndex, pageSize);
        }
        
        /// <summary>
        /// Returns a Paged list of DBVersion
        /// </summary>
        /// <param name="pageIndex">Index of the page.</param>
        /// <param name="pageSize">Size of the page.</param>
        /// <param name="connectionString">The connection string.</param>
        /// <param name="providerName">Name of the provider.</param>
        /// <returns></returns>
        public static PagedList<DBVersion> GetPaged(int pageIndex, int pageSize, string connectionString, string providerName) {
            return GetRepo(connectionString, providerName).GetPaged(pageIndex, pageSize);
        }
        
        /// <summary>
        /// Returns a Paged list of DBVersion
        /// </summary>
        /// <param name="pageIndex">Index of the page.</param>
        /// <param name="pageSize">Size of the page.</param>
        /// <returns></returns>
        public static PagedList<DBVersion> GetPaged(int pageIndex, int pageSize){ 
            return GetRepo().GetPaged(pageIndex, pageSize);
        }
        
        #endregion
        #region Operator overloads
        public static bool operator ==(DBVersion a, DBVersion b) {
            if (ReferenceEquals(a, b))
                return true;

            // The casts to object keep these null tests from calling this operator again and
            // recursing.
            if ((object)a == null || (object)b == null)
                return false;

            return a.Equals(b);
        }

        public static bool operator !=(DBVersion a, DBVersion b) {
            return !(a == b);
        }
        #endregion

        #region Object overrides

        /// <summary>
        /// Must match the Id property name, because SetKeyValue looks the property up by this
        /// string.
        /// </summary>
        public string KeyName(){return "Id";}

        public object KeyValue() {
            return this.Id;
        }

        public void SetKeyValue(object value) {
			// Null and DBNull leave the key untouched. Any other value is converted to long before
			// the reflective set, since Id is a long. The set goes through the Id property, so it
			// can mark Id dirty and raise PropertyChanged.
			if (value != null && value != DBNull.Value)
			{
				object v2 = value.ChangeTypeTo<long>();
				this.GetType().GetProperty(this.KeyName()).SetValue(this, v2, null);
			}
        }
        public override string ToString() {
            // Version starts as "", so the base ToString is used only after Version has been set
            // to null.
            if (this.Version != null)
                return this.Version.ToString();
            else
                return base.ToString();
        }

        /// <summary>
        /// A new object, or one with no key, falls back to reference equality. Otherwise two
        /// instances with the same Id are equal even if other columns differ. Id is a long, so
        /// KeyValue() returns a boxed value and the null check never fails.
        /// </summary>
        public override bool Equals(object obj) {
            if (obj is DBVersion && this.KeyValue() != null && !isNew) {
                return this.KeyValue().Equals(((DBVersion)obj).KeyValue());
            }
            return base.Equals(obj);
        }

        /// <summary>
        /// Follows the same rule as Equals, so an object's hash code changes once Add or a load
        /// clears isNew. A new object stored in a hash-based collection will not be found there
        /// after it is saved.
        /// </summary>
        public override int GetHashCode() {
            if (!isNew && this.KeyValue() != null) {
                return this.KeyValue().GetHashCode();
            }
            return base.GetHashCode();
        }
        
        /// <summary>
        /// Returns the value of this object based on the DescriptorColumn() property
        /// </summary>
        /// <returns>A <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.</returns>
        public string DescriptorValue() {
            if (this.Version != null)
                return this.Version.ToString();
            else
                return string.Empty;
        }

        /// <summary>
        /// Returns the Column name for the Descriptor property
        /// </summary>
        /// <returns>A <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.</returns>
        public string DescriptorColumn() {
            return "Version";
        }

        /// <summary>
        /// Returns the Column name for the Primary Key property
        /// </summary>
        /// <returns>A <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.</returns>
        public static string GetKeyColumn() {
            return "Id";
        }

        /// <summary>
        /// Returns the Column name for the Descriptor property
        /// </summary>
        /// <returns>A <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.</returns>
        public static string GetDescriptorColumn() {
            return "Version";
        }

        #endregion

        #region Typed Columns

        /// <summary>
        /// An empty string default means ToString and DescriptorValue return "" rather than null on
        /// a fresh object.
        /// </summary>
        private string versionDbColumn = "";
        private string commentsDbColumn;
        private long idDbColumn;
        private int updateTypeDbColumn = 0;

        /// <summary>
        /// The declared column length is 20 characters.
        /// </summary>
        [SubSonicStringLength(20)]
        public string Version {
            get {
                return versionDbColumn;
            }
            set {
                // Assigning the current value changes nothing: the column is not marked dirty and
                // no event is raised.
                if (versionDbColumn != value) {
                    // If no column named "Version" is in the table schema, the value still changes
                    // but Update will not see it as dirty.
                    var col = tbl.Columns.SingleOrDefault(x => x.Name == "Version");
                    if (col != null) {
                       // Each column is added to the dirty list at most once, however many times
                       // it is set.
                       if (!GetDirtyColumns().Any(x => x.Name == col.Name)) {
                            GetDirtyColumns().Add(col);
                        }
                    }
                    versionDbColumn = value;
                    OnPropertyChanged("Version");
                }
            }
        }
        [SubSonicLongString]
        public string Comments {
            get {
                return commentsDbColumn;
            }
            set {
                if (commentsDbColumn != value) {
                    var col = tbl.Columns.SingleOrDefault(x => x.Name == "Comments");
                    if (col != null) {
                       if (!GetDirtyColumns().Any(x => x.Name == col.Name)) {
                            GetDirtyColumns().Add(col);
                        }
                    }
                    commentsDbColumn = value;
                    OnPropertyChanged("Comments");
                }
            }
        }

        [SubSonicPrimaryKey]
        public long Id {
            get {
                return idDbColumn;
            }
            set {
                if (idDbColumn != value) {
                    // Id goes through the same dirty tracking as the other columns, so SetKeyValue
                    // after an insert marks it dirty.
                    var col = tbl.Columns.SingleOrDefault(x => x.Name == "Id");
                    if (col != null) {
                       if (!GetDirtyColumns().Any(x => x.Name == col.Name)) {
                            GetDirtyColumns().Add(col);
                        }
                    }
                    idDbColumn = value;
                    OnPropertyChanged("Id");
                }
            }
        }
        public int UpdateType {
            get {
                return updateTypeDbColumn;
            }
            set {
                if (updateTypeDbColumn != value) {
                    var col = tbl.Columns.SingleOrDefault(x => x.Name == "UpdateType");
                    if (col != null) {
                       if (!GetDirtyColumns().Any(x => x.Name == col.Name)) {
                            GetDirtyColumns().Add(col);
                        }
                    }
                    updateTypeDbColumn = value;
                    OnPropertyChanged("UpdateType");
                }
            }
        }

        #endregion

        #region Query Accessors

        public DbCommand GetUpdateCommand() {
            return this.ToUpdateQuery(db.Provider).GetCommand().ToDbCommand();
        }

        public DbCommand GetInsertCommand() {
            return this.ToInsertQuery(db.Provider).GetCommand().ToDbCommand();
        }

        public DbCommand GetDeleteCommand() {
            return this.ToDeleteQuery(db.Provider).GetCommand().ToDbCommand();
        }
        #endregion
        #region Saving & Deleting

        /// <summary>
        /// Updates the record in the database if any columns were changed
        /// </summary>
        public void Update() {
            this.Update(db.DataProvider);
        }

        /// <summary>
        /// Updates a collection of DBVersion.
        /// </summary>
		/// <param name="collection">The collection.</param>
        public static void Update(IEnumerable<DBVersion> collection) {
            // This always uses the default connection, whatever connection the items were loaded
            // with.
            GetRepo().Update(collection);
        }

        /// <summary>
        /// Updates the record in the database if any columns were changed
        /// </summary>
        /// <param name="provider">The provider</param>
        public void Update(IDataProvider provider) {
            // With no dirty columns, no command is sent.
            if (dirtyColumns.Count > 0) {
                repo.Update(this,provider);
            }
        }

        /// <summary>
        /// Adds a record to the database and synchs the primary key with the newly saved row.
        /// </summary>
        public void Add() {
            this.Add(db.DataProvider);
        }

        /// <summary>
        /// Adds a record to the data store.
        /// </summary>
        public void Add(IDataProvider provider) {
            // The key returned by the repository is copied into Id first. Only then is the object
            // flagged as persisted, so later Save calls go to Update.
            this.SetKeyValue(repo.Add(this,provider));
            dirtyColumns.Clear();
            isNew = false;
            isLoaded = true;
            
        }

        /// <summary>
        /// Saves the object to the database, adding it if new and updating it otherwise.
        /// </summary>
        public void Save() {
            Save(db.DataProvider);
        }

        /// <summary>
        /// Saves the object to the database, adding it if new and updating it otherwise.
        /// </summary>
        public void Save(IDataProvider provider) {
            // Only isNew decides between insert and update. An object returned by the SingleOrNew
            // fallback is still new, so saving it inserts a row.
            if (isNew) {
                this.Add(provider);
            } else {
                this.Update(provider);
            }
        }


        /// <summary>
        /// Deletes the record with this object's primary key.
        /// </summary>
        public int Delete(IDataProvider provider) {
            int result =repo.Delete(this.KeyValue(), provider);
            return result;
    }

        /// <summary>
        /// Deletes the record with this object's primary key.
        /// </summary>
        public void Delete() {
            this.Delete(db.DataProvider);
        }

        public static int Delete(Expression<Func<DBVersion, bool>> expression) {
            IRepository<DBVersion> repo = GetRepo();
            // Removes every row matching the expression through the default connection, and
            // returns the count from the repository.
            return repo.DeleteMany(expression);
        }

        /// <summary>
        /// Loads the current record in the IDataReader object into this instance of DBVersion. Note that the reader is closed when complete.
        /// </summary>
        /// <param name="rdr">The RDR.</param>
        /// <returns></returns>
        public void Load(IDataReader rdr) {
            Load(rdr, true);
        }

        /// <summary>
        /// Loads the current record in the IDataReader object into this instance of DBVersion.
        /// </summary>
        /// <param name="rdr">The RDR.</param>
        /// <param name="closeReader">if set to <c>true</c> [close reader].</param>
        /// <returns></returns>
        public void Load(IDataReader rdr, bool closeReader) {
            // Only the first row of the reader is consumed. With an empty reader isLoaded becomes
            // false and isNew is left unchanged.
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

            // The reader is disposed only when closeReader is true. The one-argument overload
            // always passes true.
            if (closeReader)
                rdr.Dispose();
        }
        #endregion
    }
}

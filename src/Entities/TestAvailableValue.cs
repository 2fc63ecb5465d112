using System.Linq;
using SubSonic.Extensions;

namespace DataAccess.Entities
{
    /// <summary>
    /// One row linking a test (IdTest) to a selectable value (IdEnumerableValue). Each instance
    /// owns its own db and repo. Static members build a new repo on every call.
    /// </summary>
    public class TestAvailableValue: IBasicRecord,SubSonic.Schema.IActiveRecord,System.ComponentModel.INotifyPropertyChanged
    {
        protected readonly ROTOR_DB_dboDB db;
        private SubSonic.Schema.ITable tbl;
        private SubSonic.Repository.IRepository<TestAvailableValue> repo;

        #region INotifyPropertyChanged
        /// <summary>
        /// Delegates to getHashCode so the hash keeps the same key-or-reference rule that Equals
        /// uses.
        /// </summary>
        public override int GetHashCode()
        {
            return getHashCode();
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the <see cref="PropertyChanged" /> event.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // The handler is copied first so that a listener removed between the null check and
            // the call cannot cause a null invocation.
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
        #endregion
        #region IActiveRecord members

        private bool isNew;

        /// <summary>
        /// Determines whether this instance is new.
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if this instance is new; otherwise, <c>false</c>.
        /// </returns>
        public bool IsNew()
        {
            return isNew;
        }

        /// <summary>
        /// Gets a value indicating whether this instance is new.
        /// </summary>
        /// <value><c>true</c> if this instance is new; otherwise, <c>false</c>.</value>
        [SubSonic.SqlGeneration.Schema.SubSonicIgnore]
        public bool IsNewProperty { get { return isNew; } }

        /// <summary>
        /// Sets the type of the is new.
        /// </summary>
        /// <param name="state">if set to <c>true</c> [state].</param>
        public void SetIsNew(bool state)
        {
            isNew = state;
        }

        private bool isLoaded;

        /// <summary>
        /// Determines whether this instance is loaded.
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if this instance is loaded; otherwise, <c>false</c>.
        /// </returns>
        public bool IsLoaded()
        {
            return isLoaded;
        }

        /// <summary>
        /// Sets the IsLoaded state of the object. This is used by lazy loading.
        /// </summary>
        /// <param name="state">if set to <c>true</c> [state].</param>
        public void SetIsLoaded(bool state)
        {
            isLoaded = state;
        }

        private System.Collections.Generic.List<SubSonic.Schema.IColumn> dirtyColumns;

        /// <summary>
        /// Determines whether this instance has dirty columns.
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if any column is dirty; otherwise, <c>false</c>.
        /// </returns>
        public bool IsDirty()
        {
            // When this is false, Update does nothing.
            return dirtyColumns.Count > 0;
        }

        /// <summary>
        /// Gets the dirty columns.
        /// </summary>
        /// <returns></returns>
        public System.Collections.Generic.List<SubSonic.Schema.IColumn> GetDirtyColumns()
        {
            return dirtyColumns;
        }

        /// <summary>
        /// Gets the columns of the table schema.
        /// </summary>
        /// <returns></returns>
        public System.Collections.Generic.IList<SubSonic.Schema.IColumn> Columns { get { return tbl.Columns; } }
        #endregion

        /// <summary>
        /// Initializes the object's internal structure and bookkeeping
        /// </summary>
        private void Init()
        {
            // Order matters: every property setter reads tbl.Columns and writes dirtyColumns, so
            // both must exist before any property is assigned. Init itself needs repo, which is
            // why each constructor sets db and repo first.
            dirtyColumns = new System.Collections.Generic.List<SubSonic.Schema.IColumn>();
            tbl = repo.GetTable();
            SetIsNew(true);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TestAvailableValue"/> class.
        /// </summary>
        public TestAvailableValue(string connectionString, string providerName)
        {
            db = new ROTOR_DB_dboDB(connectionString, providerName);
            repo = new SubSonic.Repository.SubSonicRepository<TestAvailableValue>(db);
            Init();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TestAvailableValue"/> class
        /// using the default connection.
        /// </summary>
        public TestAvailableValue()
        {
            db = new ROTOR_DB_dboDB();
            repo = new SubSonic.Repository.SubSonicRepository<TestAvailableValue>(db);
            Init();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TestAvailableValue"/> class.
        /// </summary>
        public TestAvailableValue(System.Linq.Expressions.Expression<System.Func<TestAvailableValue, bool>> expression): this()
        {
            // The chained this() runs first, so repo and tbl are ready before Load fills the
            // properties. IsLoaded reports whether a matching row was found.
            SetIsLoaded(repo.Load(this, expression));
        }


        /// <summary>
        /// Gets the repo.
        /// </summary>
        /// <returns></returns>
        internal static SubSonic.Repository.IRepository<TestAvailableValue> GetRepo(string connectionString, string providerName)
        {
            ROTOR_DB_dboDB db;
            // A null or empty connection string selects the default connection, and providerName
            // is then ignored. The parameterless GetRepo relies on this by passing "".
            if (string.IsNullOrEmpty(connectionString))
                db = new ROTOR_DB_dboDB();
            else
                db = new ROTOR_DB_dboDB(connectionString, providerName);
            
            SubSonic.Repository.IRepository<TestAvailableValue> repo = new SubSonic.Repository.SubSonicRepository<TestAvailableValue>(db);
            return repo;
        }

        /// <summary>
        /// Gets the repo.
        /// </summary>
        /// <returns></returns>
        internal static SubSonic.Repository.IRepository<TestAvailableValue> GetRepo()
        {
            return GetRepo("", "");
        }

        /// <summary>
        /// Returns the first TestAvailableValue matching the expression, or null.
        /// </summary>
        private static TestAvailableValue SingleOrDefault(SubSonic.Repository.IRepository<TestAvailableValue> repo, System.Linq.Expressions.Expression<System.Func<TestAvailableValue, bool>> expression)
        {
            // FirstOrDefault takes the first match when several rows match, rather than failing.
            // The flags are set so that a later Save updates instead of inserting.
            var result = repo.Find(expression).FirstOrDefault();
            if(result != null)
            {
                result.SetIsLoaded(true);
                result.SetIsNew(false);
                return result;
            }
            return null;
        }
        /// <summary>
        /// Returns the first TestAvailableValue matching the expression, or null.
        /// </summary>
        public static TestAvailableValue SingleOrDefault(System.Linq.Expressions.Expression<System.Func<TestAvailableValue, bool>> expression)
        {
            var repo = GetRepo();
            return SingleOrDefault(repo, expression);
        }
        /// <summary>
        /// Returns the first TestAvailableValue matching the expression, or null.
        /// </summary>
        public static TestAvailableValue SingleOrDefault(System.Linq.Expressions.Expression<System.Func<TestAvailableValue, bool>> expression, string connectionString, string providerName)
        {
            var repo = GetRepo(connectionString, providerName);
            return SingleOrDefault(repo, expression);
        }

        private static TestAvailableValue SingleOrNew(SubSonic.Repository.IRepository<TestAvailableValue> repo, System.Linq.Expressions.Expression<System.Func<TestAvailableValue, bool>> expression)
        {
            TestAvailableValue item = repo.Find(expression).FirstOrDefault();

            if(item != null)
            {
                item.SetIsLoaded(true);
                item.SetIsNew(false);
                return item;
            }

            // The returned record is new and empty. Values named in the expression are not copied
            // onto it.
            item = new TestAvailableValue();
            return item;
        }
        /// <summary>
        /// Returns the first TestAvailableValue matching the expression, or a new one.
        /// </summary>
        public static TestAvailableValue SingleOrNew(System.Linq.Expressions.Expression<System.Func<TestAvailableValue, bool>> expression)
        {
            var repo = GetRepo();
            return SingleOrNew(repo, expression);
        }
        /// <summary>
        /// Returns the first TestAvailableValue matching the expression, or a new one.
        /// </summary>
        public static TestAvailableValue SingleOrNew(System.Linq.Expressions.Expression<System.Func<TestAvailableValue, bool>> expression, string connectionString, string providerName)
        {
            var repo = GetRepo(connectionString, providerName);
            return SingleOrNew(repo, expression);
        }
        
        /// <summary>
        /// Exists the specified expression.
        /// </summary>
        /// <param name="expression">The expression.</param>
        /// <param name="connectionString">The connection string.</param>
        /// <param name="providerName">Name of the provider.</param>
        /// <returns></returns>
        public static bool Exists(System.Linq.Expressions.Expression<System.Func<TestAvailableValue, bool>> expression, string connectionString, string providerName)
        {
            // Any is applied to the query, so only existence is checked and no records are
            // materialised.
            return All(connectionString, providerName).Any(expression);
        }
        /// <summary>
        /// Exists the specified expression.
        /// </summary>
        /// <param name="expression">The expression.</param>
        /// <returns></returns>
        public static bool Exists(System.Linq.Expressions.Expression<System.Func<TestAvailableValue, bool>> expression)
        {
            return All().Any(expression);
        }

        /// <summary>
        /// Finds the many by a where expression
        /// </summary>
        public static System.Collections.Generic.IList<TestAvailableValue> Find(System.Linq.Expressions.Expression<System.Func<TestAvailableValue, bool>> expression)
        {
            var repo = GetRepo();
            // ToList runs the query immediately. Later changes in the database are not reflected
            // in the list.
            return repo.Find(expression).ToList();
        }

        /// <summary>
        /// Finds the many by a where expression
        /// </summary>
        public static System.Collections.Generic.IList<TestAvailableValue> Find(System.Linq.Expressions.Expression<System.Func<TestAvailableValue, bool>> expression, string connectionString, string providerName)
        {
            var repo = GetRepo(connectionString, providerName);
            return repo.Find(expression).ToList();
        }

        /// <summary>
        /// All items as an IQueryable for paging, ordering
        /// </summary>
        public static System.Linq.IQueryable<TestAvailableValue> All(string connectionString, string providerName)
        {
            // The query is deferred: nothing runs until it is enumerated, so callers can add
            // Where, OrderBy, Skip and Take first.
            var repo = GetRepo(connectionString, providerName);
            return repo.GetAll();
        }

        /// <summary>
        /// All items as an IQueryable for paging, ordering
        /// </summary>
        public static System.Linq.IQueryable<TestAvailableValue> All()
        {
            var repo = GetRepo();
            return repo.GetAll();
        }

        /// <summary>
        /// Gets the paged records as a PagedList object.
        /// </summary>
        /// <param name="sortBy">The sort by.</param>
        /// <param name="pageIndex">Index of the page.</param>
        /// <param name="pageSize">Size of the page.</param>
        /// <param name="connectionString">The connection string.</param>
        /// <param name="providerName">Name of the provider.</param>
        /// <returns></returns>
        public static SubSonic.Schema.PagedList<TestAvailableValue> GetPaged(string sortBy, int pageIndex, int pageSize, string connectionString, string providerName)
        {
            var repo = GetRepo(connectionString, providerName);
            return repo.GetPaged(sortBy, pageIndex, pageSize);
        }
        /// <summary>
        /// Gets the paged records as a PagedList object.
        /// </summary>
        /// <param name="sortBy">The sort by.</param>
        /// <param name="pageIndex">Index of the page.</param>
        /// <param name="pageSize">Size of the page.</param>
        /// <returns></returns>
        public static SubSonic.Schema.PagedList<TestAvailableValue> GetPaged(string sortBy, int pageIndex, int pageSize)
        {
            var repo = GetRepo();
            return repo.GetPaged(sortBy, pageIndex, pageSize);
        }

        /// <summary>
        /// Gets the paged records as a PagedList object.
        /// </summary>
        /// <param name="pageIndex">Index of the page.</param>
        /// <param name="pageSize">Size of the page.</param>
        /// <param name="connectionString">The connection string.</param>
        /// <param name="providerName">Name of the provider.</param>
        /// <returns></returns>
        public static SubSonic.Schema.PagedList<TestAvailableValue> GetPaged(int pageIndex, int pageSize, string connectionString, string providerName)
        {
            var repo = GetRepo(connectionString, providerName);
            return repo.GetPaged(pageIndex, pageSize);
        }
        /// <summary>
        /// Gets the paged records as a PagedList object.
        /// </summary>
        /// <param name="pageIndex">Index of the page.</param>
        /// <param name="pageSize">Size of the page.</param>
        /// <returns></returns>
        public static SubSonic.Schema.PagedList<TestAvailableValue> GetPaged(int pageIndex, int pageSize)
        {
            var repo = GetRepo();
            return repo.GetPaged(pageIndex, pageSize);
        }

        /// <summary>
        /// Determines whether the specified TestAvailableValue is equal to the current TestAvailableValue.
        /// </summary>
        /// <param name="a">The objA.</param>
        /// <param name="b">The objB.</param>
        /// <returns>
        ///     <c>true</c> if the specified TestAvailableValue is equal to the current TestAvailableValue; otherwise, <c>false</c>.
        /// </returns>
        public static bool operator ==(TestAvailableValue a, TestAvailableValue b)
        {
            // Also covers both operands being null, which gives true.
            if(System.Object.ReferenceEquals(a, b))
            {
                return true;
            }

            // Casting to object keeps this null check from calling this operator again.
            if (a as object == null || b as object == null)
            {
                return false;
            }

            // Defers to Equals, so saved records compare by key.
            return a.Equals(b);
        }

        /// <summary>
        /// Determines whether the specified TestAvailableValue is not equal to the current TestAvailableValue.
        /// </summary>
        /// <param name="a">The objA.</param>
        /// <param name="b">The objB.</param>
        /// <returns>
        ///   	<c>true</c> if the specified TestAvailableValue is not equal to the current TestAvailableValue; otherwise, <c>false</c>.
        /// </returns>
        public static bool operator !=(TestAvailableValue a, TestAvailableValue b)
        {
            // Defined as the negation of == so the two operators cannot disagree.
            return !(a == b);
        }

        /// <summary>
        /// Gets the primary key name
        /// </summary>
        public string KeyName() { return "Id"; }

        /// <summary>
        /// Gets the primary key value
        /// </summary>
        public object KeyValue() { return Id; }

        /// <summary>
        /// Sets the primary key value
        /// </summary>
        public void SetKeyValue(object value)
        {
            // Null and DBNull are ignored, so the existing key is kept. Other values are converted
            // to long; for example, an int or decimal 42 becomes 42L. The reflection call goes
            // through the Id setter, so the Id column is marked dirty and PropertyChanged is
            // raised.
            if(value != null && value != System.DBNull.Value)
            {
                var v = value.ChangeTypeTo<long>();
                GetType().GetProperty(this.KeyName()).SetValue(this, v, null);
            }
        }

        /// <summary>
        /// Returns a <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
        /// </returns>
        public override string ToString()
        {
            // Shows IdTest, not the primary key. For example, IdTest 7 gives "7".
            return IdTest.ToString();
        }

        /// <summary>
        /// Determines whether the specified <see cref="T:System.Object"/> is equal to the current <see cref="T:System.Object"/>.
        /// </summary>
        /// <param name="obj">The <see cref="T:System.Object"/> to compare with the current <see cref="T:System.Object"/>.</param>
        /// <returns>
        /// true if the specified <see cref="T:System.Object"/> is equal to the current <see cref="T:System.Object"/>; otherwise, false.
        /// </returns>
        public override bool Equals(object obj)
        {
            // New records compare by reference, because their key is not yet assigned. Once saved,
            // two instances with the same Id are equal even if IdTest or IdEnumerableValue differ.
            // KeyValue() boxes a long, so it is never null here.
            if(obj as TestAvailableValue != null && KeyValue() != null && !isNew)
            {
                return this.KeyValue().Equals(((TestAvailableValue)obj).KeyValue());
            }
            return base.Equals(obj);
        }

        /// <summary>
        /// Gets the hash code.
        /// </summary>
        /// <returns></returns>
        private int getHashCode()
        {
            // The hash follows the key only after the record stops being new, matching Equals. Add
            // flips isNew, so an instance placed in a hashed collection before Add will hash
            // differently after it.
            if(!isNew && KeyValue() != null)
            {
                return KeyValue().GetHashCode();
            }
            return base.GetHashCode();
        }


        public string DescriptorValue()
        {
            // Same value as ToString, taken from the IdTest column named by DescriptorColumn.
            return IdTest.ToString();
        }

        public string DescriptorColumn() { return "IdTest"; }
        public static string GetKeyColumn() { return "Id"; }
        public static string GetDescriptorColumn() { return "IdTest"; }

        #region ' Foreign Keys '

        private DataAccess.Entities.EnumerableValue enumerableValueDbColumn;

        /// <summary>
        /// Returns a EnumerableValue ActiveRecord object related to this TestAvailableValue
        /// </summary>
        public DataAccess.Entities.EnumerableValue EnumerableValue
        {
            
            get 
            {
                // The cached record is reloaded when it is missing or its Id no longer matches the
                // foreign key. A lookup that finds nothing leaves the cache null, so every get
                // queries again.
                if(enumerableValueDbColumn == null || enumerableValueDbColumn.Id != idEnumerableValueDbColumn)
                    enumerableValueDbColumn = DataAccess.Entities.EnumerableValue.SingleOrDefault(x => x.Id == this.idEnumerableValueDbColumn);
                    
                return enumerableValueDbColumn; 
            }
            set 
            { 
                if(value == null)
                {
                    // Clearing the relation stores -1 in the foreign key and marks that column
                    // dirty. A later get will look up Id -1.
                    this.IdEnumerableValue = -1;
                    enumerableValueDbColumn = null;
                }
                else
                {
                    // The key is set before the cache, so the next get sees a matching Id and
                    // skips the query.
                    this.IdEnumerableValue = value.Id;
                    enumerableValueDbColumn = value;
                }
            }
             
        }

        private DataAccess.Entities.Test testDbColumn;

        /// <summary>
        /// Returns a Test ActiveRecord object related to this TestAvailableValue
        /// </summary>
        public DataAccess.Entities.Test Test
        {
            
            get 
            {
                // Same rule as EnumerableValue: the query runs again whenever the cache is null or
                // its Id differs from IdTest.
                if(testDbColumn == null || testDbColumn.Id != idTestDbColumn)
                    testDbColumn = DataAccess.Entities.Test.SingleOrDefault(x => x.Id == this.idTestDbColumn);
                    
                return testDbColumn; 
            }
            set 
            { 
                if(value == null)
                {
                    // Clearing the relation stores -1 in IdTest and marks it dirty.
                    this.IdTest = -1;
                    testDbColumn = null;
                }
                else
                {
                    this.IdTest = value.Id;
                    testDbColumn = value;
                }
            }
             
        }




        #endregion

        private long idDbColumn;
        
        [SubSonic.SqlGeneration.Schema.SubSonicPrimaryKey]
        public long Id
        {
            get
            {
                return idDbColumn;
            }
            set
            {
                // Only a real change marks the column dirty and raises the event. The column is
                // added at most once. If the schema has no such column, the value still changes
                // and the event still fires, but the column is not marked dirty.
                if(idDbColumn != value)
                {
                    var col = tbl.Columns.SingleOrDefault(x => x.Name == "Id");
                    idDbColumn = value;
                    if(col != null && !dirtyColumns.Any(x => x.Name == col.Name))
                    {
                        dirtyColumns.Add(col);
                    }
                    OnPropertyChanged("Id");
                }
            }
        }

        private long idTestDbColumn;
        
        public long IdTest
        {
            get
            {
                return idTestDbColumn;
            }
            set
            {
                if(idTestDbColumn != value)
                {
                    var col = tbl.Columns.SingleOrDefault(x => x.Name == "IdTest");
                    idTestDbColumn = value;
                    if(col != null && !dirtyColumns.Any(x => x.Name == col.Name))
                    {
                        dirtyColumns.Add(col);
                    }
                    OnPropertyChanged("IdTest");
                }
            }
        }

        private long idEnumerableValueDbColumn;
        
        public long IdEnumerableValue
        {
            get
            {
                return idEnumerableValueDbColumn;
            }
            set
            {
                if(idEnumerableValueDbColumn != value)
                {
                    var col = tbl.Columns.SingleOrDefault(x => x.Name == "IdEnumerableValue");
                    idEnumerableValueDbColumn = value;
                    if(col != null && !dirtyColumns.Any(x => x.Name == col.Name))
                    {
                        dirtyColumns.Add(col);
                    }
                    OnPropertyChanged("IdEnumerableValue");
                }
            }
        }

        #region Update/Insert/Delete Commands

        /// <summary>
        /// Gets the update command.
        /// </summary>
        /// <returns>A <see cref="DbCommand"/></returns>
        public System.Data.Common.DbCommand GetUpdateCommand() 
        {
            // The command is built from the current field values through db.Provider.
            return this.ToUpdateQuery(db.Provider).GetCommand().ToDbCommand();
        }
        
        /// <summary>
        /// Gets the insert command.
        /// </summary>
        /// <returns>A <see cref="DbCommand"/></returns>
        public System.Data.Common.DbCommand GetInsertCommand() 
        {
            return this.ToInsertQuery(db.Provider).GetCommand().ToDbCommand();
        }

        /// <summary>
        /// Gets the delete command.
        /// </summary>
        /// <returns>A <see cref="DbCommand"/></returns>
        public System.Data.Common.DbCommand GetDeleteCommand() 
        {
            return this.ToDeleteQuery(db.Provider).GetCommand().ToDbCommand();
        }
        
        /// <summary>
        /// Update the record.
        /// </summary>
        public void Update()
        {
            Update(db.DataProvider);
        }

        /// <summary>
        /// Updates the specified collection.
        /// </summary>
        /// <param name="collection">The collection.</param>
        public static void Update(System.Collections.Generic.IEnumerable<TestAvailableValue> collection)
        {
            GetRepo().Update(collection);
        }

        /// <summary>
        /// Update the record using the specified provider.
        /// </summary>
        /// <param name="provider">The provider.</param>
        public void Update(SubSonic.DataProviders.IDataProvider provider)
        {
            // With no dirty columns, no statement is sent. A loaded record that was never modified
            // therefore costs no round trip.
            if(dirtyColumns.Count > 0)
            {
                repo.Update(this, provider);
            }
        }

        /// <summary>
        /// Adds the record.
        /// </summary>
        public void Add()
        {
            Add(db.DataProvider);
        }

        /// <summary>
        /// Adds the record using the specified provider.
        /// </summary>
        /// <param name="provider">The provider.</param>
        public void Add(SubSonic.DataProviders.IDataProvider provider)
        {
            // repo.Add returns the generated key. The key is set while isNew is still true, so the
            // hash stays reference-based until SetIsNew(false) runs.
            SetKeyValue(repo.Add(this, provider));
            dirtyColumns.Clear();
            SetIsNew(false);
            SetIsLoaded(true);
        }

        /// <summary>
        /// Saves the record.
        /// </summary>
        public void Save()
        {
            Save(db.DataProvider);
        }

        /// <summary>
        /// Saves the record using the specified provider.
        /// </summary>
        /// <param name="provider">The provider.</param>
        public void Save(SubSonic.DataProviders.IDataProvider provider)
        {
            // isNew alone chooses between insert and update. A constructed instance always
            // inserts. Records returned by SingleOrDefault, SingleOrNew (when found) or Load
            // update.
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
        /// Deletes the record by its primary key.
        /// </summary>
        /// <param name="provider">The provider.</param>
        public int Delete(SubSonic.DataProviders.IDataProvider provider)
        {
            // Deletes by primary key and returns the affected row count, which is 0 when no row
            // has this Id.
            return repo.Delete(KeyValue());
        }
        
        /// <summary>
        /// Deletes the record.
        /// </summary>
        public void Delete()
        {
            Delete(db.DataProvider);
        }

        /// <summary>
        /// Deletes the records that match the specified criteria.
        /// </summary>
        public static int Delete(System.Linq.Expressions.Expression<System.Func<TestAvailableValue, bool>> expression)
        {
            var repo = GetRepo();
            // Returns the number of rows removed. An expression matching nothing returns 0.
            return repo.DeleteMany(expression);
        }
        #endregion

        /// <summary>
        /// Loads the record from the specified reader and disposes the reader.
        /// </summary>
        /// <param name="rdr">The reader.</param>
        public void Load(System.Data.IDataReader rdr)
        {
            Load(rdr, true);
        }

        /// <summary>
        /// Loads the record from the specified reader.
        /// </summary>
        /// <param name="rdr">The reader.</param>
        /// <param name="closeReader">if set to <c>true</c> the reader is disposed afterwards.</param>
        public void Load(System.Data.IDataReader rdr, bool closeReader)
        {
            // Only the current row is read, and the reader advances by one. When there is no row,
            // IsLoaded becomes false and isNew is left as it was.
            if(rdr.Read())
            {
                try
                {
                    SubSonic.Extensions.Database.Load(rdr, this);
                    SetIsNew(false);
                    SetIsLoaded(true);
                }
                catch
                {
                    // Fields may already be partly filled. IsLoaded is cleared and the original
                    // exception propagates.
                    SetIsLoaded(false);
                    throw;
                }
            }
            else
            {
                SetIsLoaded(false);
            }

            // The reader is disposed only when closeReader is true, and only when loading got this
            // far.
            if(closeReader)
                rdr.Dispose();
        }
    }
}

/*
 * Maps one row of the ArchivedSampleOrder table to an object and keeps the record's state: whether
 * it is new, whether it was loaded, and which columns have changed since the last insert. Each
 * instance builds its own ROTOR_DB_dboDB and SubSonicRepository, and Init must run before any
 * property setter, because the setters look columns up in the table that Init fetches from the
 * repository. Static finders build a short-lived repository per call, on the default connection or
 * on a given one, and mark what they return as loaded and not new. Save then inserts or updates
 * depending on that flag, and the navigation properties fetch related records lazily by foreign
 * key.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using SubSonic.Schema;
using SubSonic.DataProviders;
using SubSonic.Repository;
using System.Data.Common;
using SubSonic.Extensions;
using SubSonic.SqlGeneration.Schema;

namespace DataAccess.Entities
{
    /// <summary>
    /// Table: ArchivedSampleOrder
    /// Primary Key: Id
    /// </summary>

    public class ArchivedSampleOrder : IBasicRecord, IActiveRecord, INotifyPropertyChanged
    {
        #region Event Handlers
        
        /// <summary>
        /// Backing delegate for PropertyChanged, so the event can have custom accessors and
        /// OnPropertyChanged can invoke it directly.
        /// </summary>
        private PropertyChangedEventHandler propertyChangedHandler;
        public event PropertyChangedEventHandler PropertyChanged
        {
            // Synchronized add and remove lock on this instance, so subscribing and unsubscribing
            // from several threads cannot lose a handler.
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
        
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // With no subscribers the field is null and nothing is raised.
            if (propertyChangedHandler != null) propertyChangedHandler(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
        #region Init

        /// <summary>
        /// Decides whether Save inserts or updates. Init sets it to true; a successful load, lookup
        /// or Add sets it to false.
        /// </summary>
        private Boolean isNew = false;
        public Boolean IsNew()
        {
            return isNew;
        }

        [SubSonicIgnore]
        public Boolean IsNewProperty => isNew;

        public void SetIsNew(Boolean state)
        {
            isNew = state;
        }

        private Boolean isLoaded = false;
        public Boolean IsLoaded()
        {
            return isLoaded;
        }
        public void SetIsLoaded(Boolean state)
        {
            isLoaded = state;
        }

        /// <summary>
        /// Names of changed columns, each at most once, filled by the property setters. The list is
        /// null until Init creates it, so IsDirty and Update need a constructed instance.
        /// </summary>
        private List<IColumn> dirtyColumns = null;
        public Boolean IsDirty()
        {
            return dirtyColumns.Count > 0;
        }

        public List<IColumn> GetDirtyColumns()
        {
            return dirtyColumns;
        }

        /// <summary>
        /// Connection wrapper whose provider is used by the parameterless Update, Add, Save and
        /// Delete and by the Get...Command builders.
        /// </summary>
        protected readonly ROTOR_DB_dboDB db = null;
        private ITable tbl = null;
        public IList<IColumn> Columns => tbl.Columns;

        private IRepository<ArchivedSampleOrder> repo = null;

        /// <summary>
        /// Must run after repo is assigned, since tbl comes from repo.GetTable(); every column
        /// setter reads tbl.Columns and would fail if Init had not run.
        /// </summary>
        private void Init()
        {
            dirtyColumns = new List<IColumn>();
            tbl = repo.GetTable();
            SetIsNew(true);
        }

        public ArchivedSampleOrder(string connectionString, string providerName)
        {
            // The repository is bound to this instance's own db, so later saves go to the same
            // connection string and provider.
            db = new ROTOR_DB_dboDB(connectionString, providerName);
            repo = new SubSonicRepository<ArchivedSampleOrder>(db);
            Init();
        }

        public ArchivedSampleOrder()
        {
            db = new ROTOR_DB_dboDB();
            repo = new SubSonicRepository<ArchivedSampleOrder>(db);
            Init();
        }

        /// <summary>
        /// IsLoaded comes from the load result. A loaded order is no longer new, so Save updates it.
        /// </summary>
        public ArchivedSampleOrder(Expression<Func<ArchivedSampleOrder, bool>> expression) : this()
        {
            // this() has already created repo and tbl, so Load can fill this instance. If no row
            // matches, IsLoaded is false and IsNew stays true, so a later Save inserts.
            SetIsLoaded(repo.Load(this, expression));
            SetIsNew(!isLoaded);
        }
        
        internal static IRepository<ArchivedSampleOrder> GetRepo(string connectionString, string providerName)
        {
            ROTOR_DB_dboDB db;
            // An empty or null connection string falls back to the parameterless ROTOR_DB_dboDB,
            // and providerName is then ignored.
            if (string.IsNullOrEmpty(connectionString))
            {
                db = new ROTOR_DB_dboDB();
            }
            else
            {
                db = new ROTOR_DB_dboDB(connectionString, providerName);
            }
            IRepository<ArchivedSampleOrder> repo = new SubSonicRepository<ArchivedSampleOrder>(db);
            return repo;
        }

        internal static IRepository<ArchivedSampleOrder> GetRepo()
        {
            // Passing empty strings sends this overload down the default-connection branch.
            return GetRepo("", "");
        }
        
        private static ArchivedSampleOrder SingleOrDefault(IRepository<ArchivedSampleOrder> repo, Expression<Func<ArchivedSampleOrder, bool>> expression)
        {
            // Only the first match is used; any further matches are ignored. Null comes back when
            // nothing matches.
            ArchivedSampleOrder single = repo.Find(expression).FirstOrDefault();
            if (single != null)
            {
                // Marking the result loaded and not new makes a later Save update the row instead
                // of inserting it.
                single.SetIsLoaded(true);
                single.SetIsNew(false);
                return single;
            }
            return null;
        }
        public static ArchivedSampleOrder SingleOrDefault(Expression<Func<ArchivedSampleOrder, bool>> expression)
        {
            IRepository<ArchivedSampleOrder> repo = GetRepo();
            return SingleOrDefault(repo, expression);
        }
        public static ArchivedSampleOrder SingleOrDefault(Expression<Func<ArchivedSampleOrder, bool>> expression, string connectionString, string providerName)
        {
            IRepository<ArchivedSampleOrder> repo = GetRepo(connectionString, providerName);
            return SingleOrDefault(repo, expression);
        }
        private static ArchivedSampleOrder SingleOrNew(IRepository<ArchivedSampleOrder> repo, Expression<Func<ArchivedSampleOrder, bool>> expression)
        {
            ArchivedSampleOrder single = repo.Find(expression).FirstOrDefault();
            if (single != null)
            {
                single.SetIsLoaded(true);
                single.SetIsNew(false);
                return single;
            }
            
            // No match: a fresh, unsaved instance on the default connection, with IsNew true from
            // Init.
            single = new ArchivedSampleOrder();
            return single;
        }
        public static ArchivedSampleOrder SingleOrNew(Expression<Func<ArchivedSampleOrder, bool>> expression)
        {
            IRepository<ArchivedSampleOrder> repo = GetRepo();
            return SingleOrNew(repo, expression);
        }
        public static ArchivedSampleOrder SingleOrNew(Expression<Func<ArchivedSampleOrder, bool>> expression, string connectionString, string providerName)
        {
            IRepository<ArchivedSampleOrder> repo = GetRepo(connectionString, providerName);
            ArchivedSampleOrder single = SingleOrNew(repo, expression);
            // The fallback from the private overload uses the default connection. When a
            // connection string was given, it is replaced by a new instance bound to that
            // connection, so saving it goes to the same database that was searched.
            if (single.IsNew() && !String.IsNullOrEmpty(connectionString))
                single = new ArchivedSampleOrder(connectionString, providerName);
            return single;
        }
        
        public static bool Exists(Expression<Func<ArchivedSampleOrder, bool>> expression, string connectionString, string providerName)
        {
            // Any is applied to the repository's queryable, so no list of records is built here.
            return ArchivedSampleOrder.All(connectionString, providerName).Any(expression);
        }
        public static bool Exists(Expression<Func<ArchivedSampleOrder, bool>> expression)
        {
            return ArchivedSampleOrder.All().Any(expression);
        }
        
        public static IList<ArchivedSampleOrder> Find(Expression<Func<ArchivedSampleOrder, bool>> expression)
        {
            IRepository<ArchivedSampleOrder> repo = GetRepo();
            // ToList runs the query at once and returns a list, while All returns a deferred
            // IQueryable.
            return repo.Find(expression).ToList();
        }
        public static IList<ArchivedSampleOrder> Find(Expression<Func<ArchivedSampleOrder, bool>> expression, string connectionString, string providerName)
        {
            IRepository<ArchivedSampleOrder> repo = GetRepo(connectionString, providerName);
            return repo.Find(expression).ToList();
        }
        public static IQueryable<ArchivedSampleOrder> All(string connectionString, string providerName)
        {
            return GetRepo(connectionString, providerName).GetAll();
        }
        public static IQueryable<ArchivedSampleOrder> All()
        {
            return GetRepo().GetAll();
        }
        
        public static PagedList<ArchivedSampleOrder> GetPaged(string sortBy, int pageIndex, int pageSize, string connectionString, string providerName)
        {
            // Paging and sorting are left to the repository's GetPaged; this class passes the
            // arguments through unchanged.
            return GetRepo(connectionString, providerName).GetPaged(sortBy, pageIndex, pageSize);   
        }
        public static PagedList<ArchivedSampleOrder> GetPaged(string sortBy, int pageIndex, int pageSize)
        {
            return GetRepo().GetPaged(sortBy, pageIndex, pageSize);
        }
        
        public static PagedList<ArchivedSampleOrder> GetPaged(int pageIndex, int pageSize, string connectionString, string providerName)
        {
            return GetRepo(connectionString, providerName).GetPaged(pageIndex, pageSize);
        }
        public static PagedList<ArchivedSampleOrder> GetPaged(int pageIndex, int pageSize)
        {
            return GetRepo().GetPaged(pageIndex, pageSize);
        }
        
        public static bool operator ==(ArchivedSampleOrder a, ArchivedSampleOrder b)
        {
            // The same reference, or both null, is equal.
            if (ReferenceEquals(a, b))
            {
                return true;
            }

            // If one is null, but not both, return false.
            if (((object)a == null) || ((object)b == null))
            {
                return false;
            }
        
            // Otherwise Equals decides, so two saved orders with the same Id compare equal even if
            // their other fields differ.
            return a.Equals(b);
        }
        
        public static bool operator !=(ArchivedSampleOrder a, ArchivedSampleOrder b)
        {
            return !(a == b);
        }
        
        public string KeyName()
        {
            return "Id";
        }
        /// <summary>
        /// Id is a long, so the boxed result is never null.
        /// </summary>
        public object KeyValue()
        {
            return Id;
        }
        public void SetKeyValue(object value)
        {
            // Null and DBNull are ignored, so an insert that returns no key leaves Id unchanged.
            if (value != null && value != DBNull.Value)
            {
                // The raw key is converted to long, for example a decimal 42 becomes 42L, before
                // it is assigned through the Id property by reflection. That marks Id dirty and
                // raises PropertyChanged like any other set.
                var convertedValue = value.ChangeTypeTo<long>();
                GetType().GetProperty(KeyName()).SetValue(this, convertedValue, null);
            }
        }
        
        public override string ToString()
        {
            // Comments starts as an empty string, so this falls back to the type name only when
            // Comments was set to null.
            if (Comments != null)
            {
                return Comments.ToString();
            }
            return base.ToString();
        }
        public override bool Equals(object obj)
        {
            // Key comparison applies only when this instance is not new. Only this instance's
            // isNew is checked, not that of obj. A new instance falls back to reference equality.
            if (obj is ArchivedSampleOrder && KeyValue() != null && !isNew)
            {
                return KeyValue().Equals(((ArchivedSampleOrder)obj).KeyValue());
            }
            return base.Equals(obj);
        }
        public override int GetHashCode()
        {
            // Mirrors Equals: saved records hash by Id, new ones by reference. Saving a new
            // instance therefore changes its hash code.
            if (!isNew && KeyValue() != null)
            {
                return KeyValue().GetHashCode();
            }
            return base.GetHashCode();
        }
        public string DescriptorValue()
        {
            if (Comments != null)
            {
                return Comments.ToString();
            }
            // Unlike ToString, a null Comments gives an empty string here.
            return string.Empty;
        }
        public string DescriptorColumn()
        {
            return "Comments";
        }
        public static string GetKeyColumn()
        {
            return "Id";
        }
        public static string GetDescriptorColumn()
        {
            return "Comments";
        }
        
        private Methodic methodicDbColumn = null;
        public Methodic Methodic
        {
            get
            {
                // The cache is reused only while its Id still matches IdMethodic. Changing
                // IdMethodic directly makes the next read fetch the matching record again.
                if (methodicDbColumn == null || methodicDbColumn.Id != idMethodicDbColumn)
                {
                    methodicDbColumn = Methodic.SingleOrDefault(x => x.Id == idMethodicDbColumn);
                }
                return methodicDbColumn;
            }
            set
            {
                if (value == null)
                {
                    // Clearing the relation stores -1 as the foreign key, which marks IdMethodic
                    // dirty like any other change.
                    IdMethodic = -1;
                    methodicDbColumn = null;
                }
                else
                {
                    IdMethodic = value.Id;
                    methodicDbColumn = value;
                }
            }
        }
        
        private ArchivedSample sampleDbColumn = null;
        public ArchivedSample Sample
        {
            get
            {
                // Same rule as Methodic: fetch again when the cache is empty or points at a
                // different Id than IdSample.
                if (sampleDbColumn == null || sampleDbColumn.Id != idSampleDbColumn)
                {
                    sampleDbColumn = ArchivedSample.SingleOrDefault(x => x.Id == idSampleDbColumn);
                }
                return sampleDbColumn;
            }
            set
            {
                if (value == null)
                {
                    // A null sample stores -1 in IdSample.
                    IdSample = -1;
                    sampleDbColumn = null;
                }
                else
                {
                    IdSample = value.Id;
                    sampleDbColumn = value;
                }
            }
        }
        
        private ArchivedDeviceTaskMethodic taskMethodicDbColumn = null;
        public ArchivedDeviceTaskMethodic TaskMethodic
        {
            get
            {
                // && binds tighter than ||, so this reads: no key, or a cached record with the
                // matching Id. With IdTaskMethodic null the cached field is returned as it is and
                // nothing is fetched; with IdTaskMethodic 5 and a cached record whose Id is 3, the
                // record is fetched again.
                if ((!idTaskMethodicDbColumn.HasValue) || taskMethodicDbColumn != null && taskMethodicDbColumn.Id == idTaskMethodicDbColumn.GetValueOrDefault())
                    return taskMethodicDbColumn;
                return taskMethodicDbColumn = ArchivedDeviceTaskMethodic.SingleOrDefault(x => x.Id == idTaskMethodicDbColumn);
            }
            set
            {
                if (value == null)
                {
                    // This relation is nullable, so clearing it stores null rather than -1.
                    IdTaskMethodic = null;
                    taskMethodicDbColumn = null;
                }
                else
                {
                    IdTaskMethodic = value.Id;
                    taskMethodicDbColumn = value;
                }
            }
        }
        
        public IQueryable<ArchivedSampleResult> ArchivedSampleResults
        {
            get
            {
                var repo = ArchivedSampleResult.GetRepo();
                // A new query on the default connection is built on each access, filtered by this
                // order's current Id. An unsaved order with Id 0 matches results whose IdOrder is
                // 0.
                return repo.GetAll().Where(items => items.IdOrder == this.idDbColumn);
            }
        }
        private long idDbColumn = 0;
        [SubSonicPrimaryKey]
        public long Id
        {
            get
            {
                return idDbColumn;
            }
            set
            {
                // Every column setter follows this pattern: assigning an equal value does nothing,
                // so it neither marks the column dirty nor raises PropertyChanged.
                if (idDbColumn != value)
                {
                    idDbColumn = value;
                    // The column is found by name in the table schema. If the name is not there,
                    // the value is still stored and the event still raised, but the column is not
                    // tracked as dirty.
                    IColumn col = tbl.Columns.SingleOrDefault(x => x.Name == "Id");
                    if (col != null) 
                    {
                        // The check keeps each column in the dirty list once, however many times
                        // it changes.
                        if (!GetDirtyColumns().Any(x => x.Name == col.Name))
                        {
                            GetDirtyColumns().Add(col);
                        }
                    }
                    OnPropertyChanged("Id");
                }
            }
        }
        
        private long idSampleDbColumn = 0;
        public long IdSample
        {
            get
            {
                return idSampleDbColumn;
            }
            set
            {
                // Same dirty tracking as Id; the Sample property reads this value to decide
                // whether its cached record is stale.
                if (idSampleDbColumn != value)
                {
                    idSampleDbColumn = value;
                    IColumn col = tbl.Columns.SingleOrDefault(x => x.Name == "IdSample");
                    if (col != null) 
                    {
                        if (!GetDirtyColumns().Any(x => x.Name == col.Name))
                        {
                            GetDirtyColumns().Add(col);
                        }
                    }
                    OnPropertyChanged("IdSample");
                }
            }
        }
        
        private long idMethodicDbColumn = 0;
        public long IdMethodic
        {
            get
            {
                return idMethodicDbColumn;
            }
            set
            {
                // Methodic compares its cached record's Id against this value.
                if (idMethodicDbColumn != value)
                {
                    idMethodicDbColumn = value;
                    IColumn col = tbl.Columns.SingleOrDefault(x => x.Name == "IdMethodic");
                    if (col != null) 
                    {
                        if (!GetDirtyColumns().Any(x => x.Name == col.Name))
                        {
                            GetDirtyColumns().Add(col);
                        }
                    }
                    OnPropertyChanged("IdMethodic");
                }
            }
        }
        
        private long? idTaskMethodicDbColumn = null;
        public long? IdTaskMethodic
        {
            get
            {
                return idTaskMethodicDbColumn;
            }
            set
            {
                // Lifted comparison on nullable values: null to 5 counts as a change, null to null
                // does not.
                if (idTaskMethodicDbColumn != value)
                {
                    idTaskMethodicDbColumn = value;
                    IColumn col = tbl.Columns.SingleOrDefault(x => x.Name == "IdTaskMethodic");
                    if (col != null) 
                    {
                        if (!GetDirtyColumns().Any(x => x.Name == col.Name))
                        {
                            GetDirtyColumns().Add(col);
                        }
                    }
                    OnPropertyChanged("IdTaskMethodic");
                }
            }
        }
        
        private int statusDbColumn = 0;
        public int Status
        {
            get
            {
                return statusDbColumn;
            }
            set
            {
                if (statusDbColumn != value)
                {
                    statusDbColumn = value;
                    IColumn col = tbl.Columns.SingleOrDefault(x => x.Name == "Status");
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
        
        private int? reasonDbColumn = null;
        public int? Reason
        {
            get
            {
                return reasonDbColumn;
            }
            set
            {
                // Nullable like IdTaskMethodic, so changes between null and a value are tracked.
                if (reasonDbColumn != value)
                {
                    reasonDbColumn = value;
                    IColumn col = tbl.Columns.SingleOrDefault(x => x.Name == "Reason");
                    if (col != null) 
                    {
                        if (!GetDirtyColumns().Any(x => x.Name == col.Name))
                        {
                            GetDirtyColumns().Add(col);
                        }
                    }
                    OnPropertyChanged("Reason");
                }
            }
        }
        
        private string commentsDbColumn = "";
        [SubSonicNullString]
        [SubSonicStringLength(1000)]
        public string Comments
        {
            get
            {
                return commentsDbColumn;
            }
            set
            {
                // Starting from the empty-string default, setting null counts as a change and
                // marks the column dirty.
                if (commentsDbColumn != value)
                {
                    commentsDbColumn = value;
                    IColumn col = tbl.Columns.SingleOrDefault(x => x.Name == "Comments");
                    if (col != null) 
                    {
                        if (!GetDirtyColumns().Any(x => x.Name == col.Name))
                        {
                            GetDirtyColumns().Add(col);
                        }
                    }
                    OnPropertyChanged("Comments");
                }
            }
        }
        #endregion


        #region DB Functions
        
        public DbCommand GetUpdateCommand()
        {
            // These builders only create the command for this record against db.Provider; nothing
            // is executed here.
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
        public static void Update(IEnumerable<ArchivedSampleOrder> collection)
        {
            // Runs on a default-connection repository, whichever connection the items were created
            // with.
            GetRepo().Update(collection);
        }
        public void Update(IDataProvider provider)
        {
            // A record with no dirty columns issues no update. Add is the only method here that
            // clears the dirty list.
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
            // Order matters: SetKeyValue assigns the returned key through the Id setter, which
            // marks Id dirty, so the list must be cleared after it, not before.
            SetKeyValue(repo.Add(this, provider));
            dirtyColumns.Clear();
            // After inserting, the record counts as loaded and existing, so the next Save goes
            // through Update.
            isNew = false;
            isLoaded = true;
        }
        
        public void Save()
        {
            Save(db.DataProvider);
        }
        public void Save(IDataProvider provider)
        {
            // isNew alone picks insert or update; dirty columns are checked only on the update
            // path.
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
            // Deletes by key value only, and returns the count the repository reports. isNew and
            // isLoaded are not changed.
            var rowsAfected = repo.Delete(KeyValue(), provider);
            return rowsAfected;
        }
        public void Delete()
        {
            Delete(db.DataProvider);
        }
        
        public static int Delete(Expression<Func<ArchivedSampleOrder, bool>> expression)
        {
            IRepository<ArchivedSampleOrder> repo = GetRepo();
            // Deletes every matching row on the default connection and returns the count the
            // repository reports.
            return repo.DeleteMany(expression);
        }
        
        public void Load(IDataReader rdr)
        {
            // By default the reader is disposed after the first row is read.
            Load(rdr, true);
        }
        public void Load(IDataReader rdr, bool closeReader)
        {
            // Only one row is read. If the reader has no row, isLoaded becomes false and isNew
            // keeps its value.
            if (rdr.Read())
            {
                try
                {
                    SubSonic.Extensions.Database.Load<ArchivedSampleOrder>(rdr, this);
                    isNew = false;
                    isLoaded = true;
                }
                catch
                {
                    // On a mapping error the record is marked not loaded and the exception is
                    // rethrown. The dispose step below is then skipped.
                    isLoaded = false;
                    throw;
                }
            }
            else
            {
                isLoaded = false;
            }

            // When closeReader is false, the caller can go on reading later rows from the same
            // reader.
            if(closeReader) rdr.Dispose();
        }
        #endregion

    }
}

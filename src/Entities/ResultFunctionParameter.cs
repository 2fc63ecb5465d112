/*
 * Maps one database row holding a designation, a type code, a link to a ResultCalculationFunction
 * row, four int flags, a name and created/modified audit stamps, and persists it through a
 * SubSonic repository. Each instance owns its own database object and repository. Init reads the
 * table schema so that every property setter can record its column in the dirty list and raise
 * PropertyChanged. Static finders build a repository per call, on the default connection or on a
 * given one, and mark found records as loaded and not new. Save then inserts through Add when the
 * record is new and otherwise updates, filling the audit fields first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Linq.Expressions;
using SubSonic.DataProviders;
using SubSonic.Extensions;
using SubSonic.Repository;
using SubSonic.Schema;
using SubSonic.SqlGeneration.Schema;

namespace DataAccess.Entities
{
    public class ResultFunctionParameter : IBasicNamedRecord, IBasicRecord, IActiveRecord, ILogRecord, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// isNew decides whether Save inserts or updates. It starts true in Init and is cleared by
        /// Add, by a successful load and by the static finders.
        /// </summary>
        private bool isNew;
        private bool isLoaded;
        /// <summary>
        /// Columns changed since creation or the last Add. Each setter adds its column at most
        /// once, matched by name, and IsDirty reports whether the list is non-empty.
        /// </summary>
        private List<IColumn> dirtyColumns;
        /// <summary>
        /// Database used by the instance Save, Add, Update and Delete methods when no provider is
        /// passed; it is fixed at construction.
        /// </summary>
        protected readonly ROTOR_DB_dboDB db;
        /// <summary>
        /// Table schema from the repository. Setters look up columns here by name, so a property
        /// with no matching column changes its value without being marked dirty.
        /// </summary>
        private ITable tbl;
        /// <summary>
        /// Per-instance repository used by Add, Update, Delete and the expression constructor; the
        /// static methods build their own through GetRepo.
        /// </summary>
        private IRepository<ResultFunctionParameter> repo;
        /// <summary>
        /// Cached parent record for the ResultCalculationFunction property; it is refetched
        /// whenever its Id no longer matches idResultCalculationFunctionDbColumn.
        /// </summary>
        private ResultCalculationFunction resultCalculationFunctionDbColumn;
        private long idDbColumn;
        private string designationDbColumn;
        private int typeDbColumn;
        private long idResultCalculationFunctionDbColumn;
        private DateTime createdOnDbColumn;
        private DateTime modifiedOnDbColumn;
        private string createdByDbColumn;
        private string modifiedByDbColumn;
        /// <summary>
        /// The flag columns start at 0 and Name at an empty string, so a new record is inserted
        /// with these values unless they are set before Add.
        /// </summary>
        private int isForEachPointDbColumn = 0;
        private int isForEachChannelDbColumn = 0;
        private int isForEachSampleDbColumn = 0;
        private string nameDbColumn = "";
        private int isShowWithResultsDbColumn = 0;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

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
            return dirtyColumns;
        }

        public IList<IColumn> Columns
        {
            get { return tbl.Columns; }
        }

        /// <summary>
        /// Must run in every constructor before any setter is used, because the setters read tbl
        /// and dirtyColumns. A record built here counts as new until a load or Add says otherwise.
        /// </summary>
        private void Init()
        {
            dirtyColumns = new List<IColumn>();
            tbl = repo.GetTable();
            SetIsNew(true);
        }

        /// <summary>
        /// Binds the instance to the given database; unlike GetRepo, an empty connection string is
        /// passed on unchanged instead of selecting the default database.
        /// </summary>
        public ResultFunctionParameter(string connectionString, string providerName)
        {
            db = new ROTOR_DB_dboDB(connectionString, providerName);
            repo = new SubSonicRepository<ResultFunctionParameter>(db);
            Init();
        }

        public ResultFunctionParameter()
        {
            db = new ROTOR_DB_dboDB();
            repo = new SubSonicRepository<ResultFunctionParameter>(db);
            Init();
        }

        /// <summary>
        /// Chains to the default-connection constructor, then asks the repository to fill this
        /// instance from a row matching the expression. When no row matches, the record stays new,
        /// so a later Save inserts it.
        /// </summary>
        public ResultFunctionParameter(Expression<Func<ResultFunctionParameter, bool>> expression) : this()
        {
            SetIsLoaded(repo.Load<ResultFunctionParameter>(this, expression));
            SetIsNew(!IsLoaded());
        }

        /// <summary>
        /// A null or empty connection string selects the default database, and providerName is then
        /// not used. Each call creates a fresh database object and repository.
        /// </summary>
        internal static IRepository<ResultFunctionParameter> GetRepo(string connectionString, string providerName)
        {
            ROTOR_DB_dboDB db;
            if (String.IsNullOrEmpty(connectionString))
            {
                db = new ROTOR_DB_dboDB();
            }
            else
            {
                db = new ROTOR_DB_dboDB(connectionString, providerName);
            }
            IRepository<ResultFunctionParameter> repo = new SubSonicRepository<ResultFunctionParameter>(db);
            return repo;
        }

        internal static IRepository<ResultFunctionParameter> GetRepo()
        {
            return GetRepo("", "");
        }

        /// <summary>
        /// Takes only the first match, so with several matching rows the result depends on the
        /// order the query returns. The found record is marked loaded and not new, so Save on it
        /// updates; with no match null is returned.
        /// </summary>
        private static ResultFunctionParameter SingleOrDefault(IRepository<ResultFunctionParameter> repo, Expression<Func<ResultFunctionParameter, bool>> expression)
        {
            ResultFunctionParameter c = repo.Find(expression).FirstOrDefault();
            if (c != null)
            {
                c.SetIsLoaded(true);
                c.SetIsNew(false);
                return c;
            }
            else return null;
        }

        public static ResultFunctionParameter SingleOrDefault(Expression<Func<ResultFunctionParameter, bool>> expression)
        {
            var repo = GetRepo();
            return SingleOrDefault(repo, expression);
        }

        public static ResultFunctionParameter SingleOrDefault(Expression<Func<ResultFunctionParameter, bool>> expression, string connectionString, string providerName)
        {
            var repo = GetRepo(connectionString, providerName);
            return SingleOrDefault(repo, expression);
        }

        private static ResultFunctionParameter SingleOrNew(IRepository<ResultFunctionParameter> repo, Expression<Func<ResultFunctionParameter, bool>> expression)
        {
            ResultFunctionParameter c = repo.Find(expression).FirstOrDefault();
            if (c != null)
            {
                c.SetIsLoaded(true);
                c.SetIsNew(false);
                return c;
            }
            else
            {
                // The fresh record uses the default connection even when the overload with a
                // connection string was called. It is marked new, so Save inserts it.
                // The overload that takes a connection string rebinds it to that database.
                c = new ResultFunctionParameter();
                return c;
            }
        }

        public static ResultFunctionParameter SingleOrNew(Expression<Func<ResultFunctionParameter, bool>> expression)
        {
            var repo = GetRepo();
            return SingleOrNew(repo, expression);
        }

        /// <summary>
        /// Example: given a connection string and no match, the default-connection record from the
        /// shared helper is replaced by a new one bound to the given database. Given an empty
        /// connection string, the default-connection record is returned as is.
        /// </summary>
        public static ResultFunctionParameter SingleOrNew(Expression<Func<ResultFunctionParameter, bool>> expression, string connectionString, string providerName)
        {
            var repo = GetRepo(connectionString, providerName);
            ResultFunctionParameter single = SingleOrNew(repo, expression);
            if (single.IsNew() && !String.IsNullOrEmpty(connectionString))
                single = new ResultFunctionParameter(connectionString, providerName);
            return single;
        }

        /// <summary>
        /// Any is applied to the queryable from All, so the expression goes to the repository's
        /// query provider instead of being run over rows loaded into memory.
        /// </summary>
        public static bool Exists(Expression<Func<ResultFunctionParameter, bool>> expression, string connectionString, string providerName)
        {
            return All(connectionString, providerName).Any(expression);
        }

        public static bool Exists(Expression<Func<ResultFunctionParameter, bool>> expression)
        {
            return All().Any(expression);
        }

        /// <summary>
        /// ToList runs the query at once, so the caller gets a finished list, empty when nothing
        /// matches.
        /// </summary>
        public static IList<ResultFunctionParameter> Find(Expression<Func<ResultFunctionParameter, bool>> expression)
        {
            var repo = GetRepo();
            return repo.Find(expression).ToList();
        }

        public static IList<ResultFunctionParameter> Find(Expression<Func<ResultFunctionParameter, bool>> expression, string connectionString, string providerName)
        {
            var repo = GetRepo(connectionString, providerName);
            return repo.Find(expression).ToList();
        }

        /// <summary>
        /// Returns a deferred query; nothing runs against the database until the caller enumerates
        /// it.
        /// </summary>
        public static IQueryable<ResultFunctionParameter> All(string connectionString, string providerName)
        {
            return GetRepo(connectionString, providerName).GetAll();
        }

        public static IQueryable<ResultFunctionParameter> All()
        {
            return GetRepo().GetAll();
        }

        /// <summary>
        /// Paging is done by the repository; the overloads without sortBy leave the ordering to it.
        /// </summary>
        public static PagedList<ResultFunctionParameter> GetPaged(string sortBy, int pageIndex, int pageSize, string connectionString, string providerName)
        {
            return GetRepo(connectionString, providerName).GetPaged(sortBy, pageIndex, pageSize);
        }

        public static PagedList<ResultFunctionParameter> GetPaged(string sortBy, int pageIndex, int pageSize)
        {
            return GetRepo().GetPaged(sortBy, pageIndex, pageSize);
        }

        public static PagedList<ResultFunctionParameter> GetPaged(int pageIndex, int pageSize, string connectionString, string providerName)
        {
            return GetRepo(connectionString, providerName).GetPaged(pageIndex, pageSize);
        }

        public static PagedList<ResultFunctionParameter> GetPaged(int pageIndex, int pageSize)
        {
            return GetRepo().GetPaged(pageIndex, pageSize);
        }

        /// <summary>
        /// The casts to object keep the null checks from calling this operator again. Two nulls are
        /// caught by ReferenceEquals; otherwise the comparison falls to Equals.
        /// </summary>
        public static bool operator ==(ResultFunctionParameter a, ResultFunctionParameter b)
        {
            if (Object.ReferenceEquals(a, b)) return true;
            else if ((object)a == null || (object)b == null) return false;
            else return a.Equals(b);
        }

        public static bool operator !=(ResultFunctionParameter a, ResultFunctionParameter b)
        {
            return !(a == b);
        }

        /// <summary>
        /// Must match the key property's name, because SetKeyValue finds the property to write
        /// through this string.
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
        /// Null and DBNull are ignored and leave Id unchanged. Other values are converted to long
        /// and written through the property named by KeyName, so the Id setter marks the column
        /// dirty and raises PropertyChanged. Add uses this to store the value the repository
        /// returns.
        /// </summary>
        public void SetKeyValue(object value)
        {
            if (value != null && value != DBNull.Value)
            {
                var newVal = value.ChangeTypeTo<long>();
                this.GetType().GetProperty(this.KeyName()).SetValue(this, newVal, null);
            }
        }

        public override string ToString()
        {
            if (this.Designation != null) return this.Designation.ToString();
            else return base.ToString();
        }

        /// <summary>
        /// A record that is not new equals any ResultFunctionParameter with the same Id, whatever
        /// state the other one is in; a new record falls back to reference equality. Example: two
        /// loaded records with Id 7 are equal, while two new records with Id 0 are equal only if
        /// they are the same instance.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is ResultFunctionParameter && this.KeyValue() != null && isNew == false)
                return this.KeyValue().Equals(((ResultFunctionParameter)obj).KeyValue());
            else return base.Equals(obj);
        }

        /// <summary>
        /// Follows the same rule as Equals, so equal records hash alike. The hash of an instance
        /// changes when Add gives it a key and clears isNew.
        /// </summary>
        public override int GetHashCode()
        {
            if (isNew == false && this.KeyValue() != null) return this.KeyValue().GetHashCode();
            else return base.GetHashCode();
        }

        /// <summary>
        /// Gives the same text as ToString when Designation is set, but an empty string instead of
        /// the type name when it is null.
        /// </summary>
        public string DescriptorValue()
        {
            if (this.Designation != null) return this.Designation.ToString();
            else return String.Empty;
        }

        public string DescriptorColumn()
        {
            return "Designation";
        }

        public static string GetKeyColumn()
        {
            return "Id";
        }

        public static string GetDescriptorColumn()
        {
            return "Designation";
        }

        /// <summary>
        /// Queries through the default connection, whatever connection this instance uses. The
        /// filter refers to this instance's Id field rather than a copy of its value, so it sees
        /// the Id current when the query runs.
        /// </summary>
        public IQueryable<MatrixClauseColumnThreasholdValue> MatrixClauseColumnThreasholdValues
        {
            get
            {
                var repo = MatrixClauseColumnThreasholdValue.GetRepo();
                return from items in repo.GetAll()
                       where items.IdResultFunctionParameter == idDbColumn
                       select items;
            }
        }

        /// <summary>
        /// Same pattern as MatrixClauseColumnThreasholdValues: the MatrixSource rows whose
        /// IdResultFunctionParameter equals this record's Id, fetched through the default
        /// connection.
        /// </summary>
        public IQueryable<MatrixSource> MatrixSources
        {
            get
            {
                var repo = MatrixSource.GetRepo();
                return from items in repo.GetAll()
                       where items.IdResultFunctionParameter == idDbColumn
                       select items;
            }
        }

        /// <summary>
        /// The getter loads the parent through the default connection only when nothing is cached
        /// or the cached Id differs from the foreign key. Setting IdResultCalculationFunction
        /// directly therefore makes the next read fetch the new parent. Example: the cache holds Id
        /// 3 and the key is set to 5, so the next read queries for Id 5 and returns null if no such
        /// row exists.
        /// </summary>
        public ResultCalculationFunction ResultCalculationFunction
        {
            get
            {
                if (resultCalculationFunctionDbColumn == null || resultCalculationFunctionDbColumn.Id != idResultCalculationFunctionDbColumn)
                {
                    resultCalculationFunctionDbColumn = DataAccess.Entities.ResultCalculationFunction.SingleOrDefault(x => x.Id == idResultCalculationFunctionDbColumn);
                }
                return resultCalculationFunctionDbColumn;
            }
            set
            {
                // Clearing the parent writes -1 into the foreign key, which marks that column
                // dirty; the getter will then look up Id -1.
                if (value == null)
                {
                    this.IdResultCalculationFunction = -1L;
                    resultCalculationFunctionDbColumn = null;
                }
                else
                {
                    this.IdResultCalculationFunction = value.Id;
                    resultCalculationFunctionDbColumn = value;
                }
            }
        }

        /// <summary>
        /// Each column setter below follows this pattern: do nothing when the value is unchanged;
        /// otherwise store it, add the matching schema column to dirtyColumns once and raise
        /// PropertyChanged with the property name. The name strings must match the column names in
        /// tbl for change tracking to work.
        /// </summary>
        [SubSonicPrimaryKey]
        public long Id
        {
            get { return idDbColumn; }
            set
            {
                if (!(idDbColumn == value))
                {
                    idDbColumn = value;
                    var col = tbl.Columns.SingleOrDefault(x => x.Name == "Id");
                    // The Any check keeps a column from being listed twice when its property
                    // changes more than once before saving.
                    if (col != null && this.GetDirtyColumns().Any(x => x.Name == col.Name) == false) this.GetDirtyColumns().Add(col);
                    this.OnPropertyChanged("Id");
                }
            }
        }

        [SubSonicStringLength(50)]
        public string Designation
        {
            get { return designationDbColumn; }
            set
            {
                // String setters compare with !=, which compares string content, so assigning an
                // equal string marks nothing dirty.
                if (designationDbColumn != value)
                {
                    designationDbColumn = value;
                    var col = tbl.Columns.SingleOrDefault(x => x.Name == "Designation");
                    if (col != null && this.GetDirtyColumns().Any(x => x.Name == col.Name) == false) this.GetDirtyColumns().Add(col);
                    this.OnPropertyChanged("Designation");
                }
            }
        }

        public int Type
        {
            get { return typeDbColumn; }
            set
            {
                if (!(typeDbColumn == value))
                {
                    typeDbColumn = value;
                    var col = tbl.Columns.SingleOrDefault(x => x.Name == "Type");
                    if (col != null && this.GetDirtyColumns().Any(x => x.Name == col.Name) == false) this.GetDirtyColumns().Add(col);
                    this.OnPropertyChanged("Type");
                }
            }
        }

        public long IdResultCalculationFunction
        {
            get { return idResultCalculationFunctionDbColumn; }
            set
            {
                if (!(idResultCalculationFunctionDbColumn == value))
                {
                    idResultCalculationFunctionDbColumn = value;
                    var col = tbl.Columns.SingleOrDefault(x => x.Name == "IdResultCalculationFunction");
                    if (col != null && this.GetDirtyColumns().Any(x => x.Name == col.Name) == false) this.GetDirtyColumns().Add(col);
                    this.OnPropertyChanged("IdResultCalculationFunction");
                }
            }
        }

        public int IsForEachPoint
        {
            get { return isForEachPointDbColumn; }
            set
            {
                if (!(isForEachPointDbColumn == value))
                {
                    isForEachPointDbColumn = value;
                    var col = tbl.Columns.SingleOrDefault(x => x.Name == "IsForEachPoint");
                    if (col != null && this.GetDirtyColumns().Any(x => x.Name == col.Name) == false) this.GetDirtyColumns().Add(col);
                    this.OnPropertyChanged("IsForEachPoint");
                }
            }
        }

        public int IsForEachChannel
        {
            get { return isForEachChannelDbColumn; }
            set
            {
                if (!(isForEachChannelDbColumn == value))
                {
                    isForEachChannelDbColumn = value;
                    var col = tbl.Columns.SingleOrDefault(x => x.Name == "IsForEachChannel");
                    if (col != null && this.GetDirtyColumns().Any(x => x.Name == col.Name) == false) this.GetDirtyColumns().Add(col);
                    this.OnPropertyChanged("IsForEachChannel");
                }
            }
        }

        public int IsForEachSample
        {
            get { return isForEachSampleDbColumn; }
            set
            {
                if (!(isForEachSampleDbColumn == value))
                {
                    isForEachSampleDbColumn = value;
                    var col = tbl.Columns.SingleOrDefault(x => x.Name == "IsForEachSample");
                    if (col != null && this.GetDirtyColumns().Any(x => x.Name == col.Name) == false) this.GetDirtyColumns().Add(col);
                    this.OnPropertyChanged("IsForEachSample");
                }
            }
        }

        public DateTime CreatedOn
        {
            get { return createdOnDbColumn; }
            set
            {
                // Add treats a CreatedOn of DateTime.MinValue as unset and replaces it with the
                // current time.
                if (createdOnDbColumn != value)
                {
                    createdOnDbColumn = value;
                    var col = tbl.Columns.SingleOrDefault(x => x.Name == "CreatedOn");
                    if (col != null && this.GetDirtyColumns().Any(x => x.Name == col.Name) == false) this.GetDirtyColumns().Add(col);
                    this.OnPropertyChanged("CreatedOn");
                }
            }
        }

        public DateTime ModifiedOn
        {
            get { return modifiedOnDbColumn; }
            set
            {
                // Add and the instance Update methods overwrite ModifiedOn with the current time,
                // so a value set here before saving through them does not survive.
                if (modifiedOnDbColumn != value)
                {
                    modifiedOnDbColumn = value;
                    var col = tbl.Columns.SingleOrDefault(x => x.Name == "ModifiedOn");
                    if (col != null && this.GetDirtyColumns().Any(x => x.Name == col.Name) == false) this.GetDirtyColumns().Add(col);
                    this.OnPropertyChanged("ModifiedOn");
                }
            }
        }

        [SubSonicStringLength(255)]
        public string CreatedBy
        {
            get { return createdByDbColumn; }
            set
            {
                if (createdByDbColumn != value)
                {
                    createdByDbColumn = value;
                    var col = tbl.Columns.SingleOrDefault(x => x.Name == "CreatedBy");
                    if (col != null && this.GetDirtyColumns().Any(x => x.Name == col.Name) == false) this.GetDirtyColumns().Add(col);
                    this.OnPropertyChanged("CreatedBy");
                }
            }
        }

        [SubSonicStringLength(255)]
        public string ModifiedBy
        {
            get { return modifiedByDbColumn; }
            set
            {
                if (modifiedByDbColumn != value)
                {
                    modifiedByDbColumn = value;
                    var col = tbl.Columns.SingleOrDefault(x => x.Name == "ModifiedBy");
                    if (col != null && this.GetDirtyColumns().Any(x => x.Name == col.Name) == false) this.GetDirtyColumns().Add(col);
                    this.OnPropertyChanged("ModifiedBy");
                }
            }
        }

        [SubSonicStringLength(255)]
        [SubSonicNullString]
        public string Name
        {
            get { return nameDbColumn; }
            set
            {
                // Unlike Designation, Name starts as an empty string rather than null.
                if (nameDbColumn != value)
                {
                    nameDbColumn = value;
                    var col = tbl.Columns.SingleOrDefault(x => x.Name == "Name");
                    if (col != null && this.GetDirtyColumns().Any(x => x.Name == col.Name) == false) this.GetDirtyColumns().Add(col);
                    this.OnPropertyChanged("Name");
                }
            }
        }

        public int IsShowWithResults
        {
            get { return isShowWithResultsDbColumn; }
            set
            {
                if (!(isShowWithResultsDbColumn == value))
                {
                    isShowWithResultsDbColumn = value;
                    var col = tbl.Columns.SingleOrDefault(x => x.Name == "IsShowWithResults");
                    if (col != null && this.GetDirtyColumns().Any(x => x.Name == col.Name) == false) this.GetDirtyColumns().Add(col);
                    this.OnPropertyChanged("IsShowWithResults");
                }
            }
        }

        /// <summary>
        /// Only builds the command and does not run it. ModifiedOn is stamped first unless it is
        /// already dirty, matched case-insensitively, so the command carries a fresh timestamp
        /// without overwriting one the caller set.
        /// </summary>
        public DbCommand GetUpdateCommand()
        {
            if (!dirtyColumns.Any(x => x.Name.ToLower() == "modifiedon"))
            {
                this.ModifiedOn = DateTime.Now;
            }
            return this.ToUpdateQuery(db.Provider).GetCommand().ToDbCommand();
        }

        public DbCommand GetInsertCommand()
        {
            // Builds the insert command from the current values without running it and without
            // changing isNew or the dirty list.
            return this.ToInsertQuery(db.Provider).GetCommand().ToDbCommand();
        }

        public DbCommand GetDeleteCommand()
        {
            return this.ToDeleteQuery(db.Provider).GetCommand().ToDbCommand();
        }

        public void Update()
        {
            this.Update(db.DataProvider);
        }

        public static void Update(IEnumerable<ResultFunctionParameter> collection)
        {
            // Passes the records straight to a default-connection repository, so none of the audit
            // stamping done by the instance Update runs for them.
            GetRepo().Update(collection);
        }

        public void Update(IDataProvider provider)
        {
            // ModifiedBy falls back to Environment.UserInfo only when empty, but ModifiedOn is
            // always reset. That marks it dirty whenever the new time differs from the stored one,
            // so the repository update usually runs even when no other column changed. Unlike Add,
            // this leaves the dirty list as it is afterwards.
            if (String.IsNullOrEmpty(this.ModifiedBy)) this.ModifiedBy = Environment.UserInfo;
            this.ModifiedOn = DateTime.Now;
            if (this.dirtyColumns.Count > 0)
            {
                repo.Update(this, provider);
            }
        }

        public void Add()
        {
            this.Add(db.DataProvider);
        }

        public void Update(string username)
        {
            // The username always replaces ModifiedBy, so the Environment.UserInfo fallback in
            // Update(IDataProvider) applies only when username is null or empty.
            this.ModifiedBy = username;
            this.Update();
        }

        public void Update(string username, IDataProvider provider)
        {
            this.ModifiedBy = username;
            this.Update(provider);
        }

        public void Add(IDataProvider provider)
        {
            // Fills missing audit fields before inserting: CreatedOn when still DateTime.MinValue,
            // CreatedBy and ModifiedBy when empty, and ModifiedOn always. The repository's return
            // value becomes the key. Afterwards the dirty list is cleared and the record is loaded
            // and not new, so the next Save updates.
            if (this.CreatedOn == DateTime.MinValue) this.CreatedOn = DateTime.Now;
            if (String.IsNullOrEmpty(this.CreatedBy)) this.CreatedBy = Environment.UserInfo;
            this.ModifiedOn = DateTime.Now;
            if (String.IsNullOrEmpty(this.ModifiedBy)) this.ModifiedBy = Environment.UserInfo;
            this.SetKeyValue(repo.Add(this, provider));
            dirtyColumns.Clear();
            this.isNew = false;
            this.isLoaded = true;
        }

        public void Add(string username)
        {
            // Only CreatedBy takes the username, so ModifiedBy still falls back to
            // Environment.UserInfo when empty.
            this.CreatedBy = username;
            this.Add();
        }

        public void Add(string username, IDataProvider provider)
        {
            this.CreatedBy = username;
            this.Add(provider);
        }

        public void Save()
        {
            this.Save(db.DataProvider);
        }

        public void Save(IDataProvider provider)
        {
            // isNew alone picks insert or update. A record from the expression constructor that
            // found no row, or from SingleOrNew with no match, is inserted.
            if (isNew)
                this.Add(provider);
            else
                this.Update(provider);
        }

        public void Save(string username)
        {
            if (isNew)
                this.Add(username);
            else
                this.Update(username);
        }

        public void Save(string username, IDataProvider provider)
        {
            if (isNew)
                this.Add(username, provider);
            else
                this.Update(username, provider);
        }

        public int Delete(IDataProvider provider)
        {
            // Deletes the row whose key equals this record's Id and returns the count from the
            // repository. The instance keeps isNew false and isLoaded true afterwards, so a later
            // Save issues an update rather than an insert.
            var result = repo.Delete(this.KeyValue(), provider);
            return result;
        }

        public void Delete()
        {
            // The count returned by Delete(IDataProvider) is discarded.
            this.Delete(db.DataProvider);
        }

        public static int Delete(Expression<Func<ResultFunctionParameter, bool>> expression)
        {
            // Runs against the default connection, whatever connection any instance uses, and
            // returns the repository's count.
            var repo = GetRepo();
            return repo.DeleteMany(expression);
        }

        public void Load(IDataReader rdr)
        {
            this.Load(rdr, true);
        }

        public void Load(IDataReader rdr, bool closeReader)
        {
            // Reads at most one row. On a row, the reader's values are copied in and the record
            // becomes loaded and not new; with no row only isLoaded is cleared, so isNew keeps its
            // earlier value. If copying throws, isLoaded is cleared and the exception rethrown,
            // which skips the Dispose call below.
            if (rdr.Read())
            {
                try
                {
                    rdr.Load(this);
                    this.isNew = false;
                    this.isLoaded = true;
                }
                catch
                {
                    this.isLoaded = false;
                    throw;
                }
            }
            else
            {
                this.isLoaded = false;
            }
            // With closeReader false the reader stays open for the caller, who may read further
            // rows from it.
            if (closeReader) rdr.Dispose();
        }
    }
}

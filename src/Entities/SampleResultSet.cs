/*
 * Maps rows of a SampleResultSet table, keyed by Id, to an active-record entity that saves and
 * loads itself and also offers static query helpers over a SubSonic repository. Each instance
 * builds its own database object and repository in a constructor, and Init then reads the table
 * schema and marks the record new. Column setters record changed columns in dirtyColumns and raise
 * PropertyChanged. Save picks Add or Update from the isNew flag, and both fill the audit fields
 * before writing. Static helpers build a fresh repository per call, from a given connection string
 * or the default one, and the related Enum, Result and Test records load lazily and are cached
 * until their foreign key changes.
 */
using System;
using System.Linq;
using SubSonic.Schema;
using SubSonic.DataProviders;
using System.Data;
using System.Data.Common;
using System.Linq.Expressions;
using System.ComponentModel;
using System.Collections.Generic;
using SubSonic.Extensions;
using SubSonic.Query;
using SubSonic.Repository;
using SubSonic.SqlGeneration.Schema;
namespace DataAccess.Entities{
    /// <summary>
    /// Table: SampleResultSet
    /// Primary Key: Id
    /// </summary>

    public class SampleResultSet: IBasicRecord, IActiveRecord, ILogRecord, INotifyPropertyChanged, IResultSetEntity
    {
        
        /// <summary>
        /// isNew chooses between insert and update in Save, and it decides whether Equals and
        /// GetHashCode use the key; isLoaded records whether the last load found a row.
        /// </summary>
        bool isNew;bool isLoaded;
        /// <summary>
        /// Holds each changed column at most once. Update writes only when this list is non-empty,
        /// and Add and Update clear it after a successful write. It is created in Init, so every
        /// constructor must run Init before a setter or IsDirty is used.
        /// </summary>
        List<IColumn> dirtyColumns;
        public event PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Raised by every column setter, but only when the new value differs from the stored one.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
        
        if (PropertyChanged != null)
        {
        PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        
        }
        
        public bool IsNew()
        {
        return isNew;
        }

        [SubSonicIgnore]
        public bool IsNewProperty
        {
        get
        {
        return isNew;
        }
        }
        
        public void SetIsNew(bool state)
        {
        isNew = state;
        }
        
        public bool IsLoaded(){
            return isLoaded;
        }
        
        public void SetIsLoaded(bool state){
            isLoaded=state;
        }
        
        /// <summary>
        /// True once any column setter has stored a changed value since construction or since the
        /// last Add or Update.
        /// </summary>
        public bool IsDirty()
        {
        return dirtyColumns.Count>0;
        }
        
        public List<IColumn> GetDirtyColumns()
        {
            return dirtyColumns;
        }

        public IList<IColumn> Columns
        {
        get
        {
        // Comes from the schema that Init fetched. The column setters search this list by name to
        // find the column to mark dirty.
        return tbl.Columns;
        }}
        
        
        /// <summary>
        /// Each instance keeps its own database object. Its Provider builds the SQL commands, and
        /// its DataProvider is the default target for Update, Add, Save and Delete.
        /// </summary>
        protected readonly ROTOR_DB_dboDB db;
        
        /// <summary>
        /// Must run after repo is assigned, because the table schema is taken from the repository.
        /// The record starts as new, so a plain Save inserts it.
        /// </summary>
        private void Init(){
            dirtyColumns=new List<IColumn>();
            tbl = repo.GetTable();
            SetIsNew(true);
        }
        
        ITable tbl;
        IRepository<SampleResultSet> repo;
        /// <summary>
        /// Binds this instance to an explicit connection. Later instance saves and deletes that
        /// take no provider go through this connection.
        /// </summary>
        public SampleResultSet(string connectionString, string providerName)
        {
            db = new ROTOR_DB_dboDB(connectionString, providerName);
            repo = new SubSonicRepository<SampleResultSet>(db);
            Init();
        }
        
        public SampleResultSet()
        {
            db = new ROTOR_DB_dboDB();
            repo = new SubSonicRepository<SampleResultSet>(db);
            Init();
        }

        /// <summary>
        /// Chains to the parameterless constructor, so the lookup runs against the default
        /// database. If no row matches the expression, isLoaded stays false and the record remains
        /// new, so Save would insert it.
        /// </summary>
        public SampleResultSet(Expression<Func<SampleResultSet, bool>> expression):this()
        {
            SetIsLoaded(repo.Load(this,expression));
            if(isLoaded)
            {
                SetIsNew(false);
            }
        }
        
        /// <summary>
        /// A null or empty connection string selects the default database, and providerName is then
        /// ignored. Each call creates a new database object and repository; nothing is cached
        /// between calls.
        /// </summary>
        internal static IRepository<SampleResultSet> GetRepo(string connectionString, string providerName)
        {
            ROTOR_DB_dboDB db;
            if(String.IsNullOrEmpty(connectionString)) db=new ROTOR_DB_dboDB();
            else db=new ROTOR_DB_dboDB(connectionString, providerName);
            IRepository<SampleResultSet> repo=new SubSonicRepository<SampleResultSet>(db);
            return repo;
            
        }

        internal static IRepository<SampleResultSet> GetRepo()
        {
            return GetRepo("","");
        }
        
        /// <summary>
        /// Takes only the first match, so several matching rows do not raise an error. A record
        /// returned by Find is marked loaded and not new, so Save updates it instead of inserting
        /// it.
        /// </summary>
        static SampleResultSet SingleOrDefault(IRepository<SampleResultSet> repo, Expression<Func<SampleResultSet, bool>> expression)
        {
            var results=repo.Find(expression).FirstOrDefault();
            if(results!=null)
            {
                results.SetIsLoaded(true);
                results.SetIsNew(false);
                return results;
            }
            return null;
        }

        public static SampleResultSet SingleOrDefault(Expression<Func<SampleResultSet, bool>> expression)
        {
            var repo = GetRepo();
            return SingleOrDefault(repo,expression);
        }
        
        public static SampleResultSet SingleOrDefault(Expression<Func<SampleResultSet, bool>> expression, string connectionString, string providerName)
        {
            var repo=GetRepo(connectionString,providerName);
            return SingleOrDefault(repo, expression);
        }

        
        
        /// <summary>
        /// When nothing matches, the new instance comes from the parameterless constructor and so
        /// is bound to the default database, whatever repository was searched.
        /// </summary>
        static SampleResultSet SingleOrNew(IRepository<SampleResultSet> repo, Expression<Func<SampleResultSet, bool>> expression)
        {
            var results=repo.Find(expression).FirstOrDefault();
            if(results!=null)
            {
                results.SetIsLoaded(true);
                results.SetIsNew(false);
                return results;
            }
            else
            {
                results = new SampleResultSet();
                return results;
            }
        }
        public static SampleResultSet SingleOrNew(Expression<Func<SampleResultSet, bool>> expression)
        {
            var repo=GetRepo();
            return SingleOrNew(repo,expression);
        }
        
        /// <summary>
        /// Rebinds the result when nothing matched and an explicit connection string was given. The
        /// new instance replaces the default-bound one, so a later Save writes to the requested
        /// database. A found record is returned as Find produced it.
        /// </summary>
        public static SampleResultSet SingleOrNew(Expression<Func<SampleResultSet, bool>> expression, string connectionString, string providerName)
        {
            var repo=GetRepo(connectionString, providerName);
            SampleResultSet single = SingleOrNew(repo, expression);
            if (single.IsNew() && !String.IsNullOrEmpty(connectionString))
                single = new SampleResultSet(connectionString, providerName);
            return single;
        }
        
        
        public static bool Exists(Expression<Func<SampleResultSet, bool>> expression, string connectionString, string providerName)
        {
            // Any runs on the repository's IQueryable, so the expression must be one the SubSonic
            // LINQ provider can translate.
            return All(connectionString, providerName).Any(expression);
        }
        
        
        public static bool Exists(Expression<Func<SampleResultSet, bool>> expression)
        {
            return All().Any(expression);
        }

        /// <summary>
        /// Unlike SingleOrDefault, the records returned here are not marked loaded or not new by
        /// this class.
        /// </summary>
        public static IList<SampleResultSet> Find(Expression<Func<SampleResultSet, bool>> expression)
        {
            var repo = GetRepo();
            return repo.Find(expression).ToList();
        }
        
        public static IList<SampleResultSet> Find(Expression<Func<SampleResultSet, bool>> expression, string connectionString, string providerName)
        {
            var repo = GetRepo(connectionString, providerName);
            return repo.Find(expression).ToList();
        }

        public static IQueryable<SampleResultSet> All(string connectionString, string providerName)
        {
            return GetRepo(connectionString, providerName).GetAll();
        }
        
        public static IQueryable<SampleResultSet> All()
        {
            return GetRepo().GetAll();
        }

        
        /// <summary>
        /// sortBy, pageIndex and pageSize are passed to the repository's GetPaged without checks.
        /// </summary>
        public static PagedList<SampleResultSet> GetPaged(string sortBy, int pageIndex, int pageSize, string connectionString, string providerName)
        {
            return GetRepo(connectionString, providerName).GetPaged(sortBy, pageIndex, pageSize);
        }
        
        public static PagedList<SampleResultSet> GetPaged(string sortBy, int pageIndex, int pageSize)
        {
            return GetRepo().GetPaged(sortBy, pageIndex, pageSize);
        }
        
        public static PagedList<SampleResultSet> GetPaged(int pageIndex, int pageSize, string connectionString, string providerName)
        {
            return GetRepo(connectionString, providerName).GetPaged(pageIndex, pageSize);
        }
        
        public static PagedList<SampleResultSet> GetPaged(int pageIndex, int pageSize)
        {
            return GetRepo().GetPaged(pageIndex, pageSize);
        }
        
        #region Comparers
        /// <summary>
        /// Identical references, including two nulls, are equal. A single null is unequal.
        /// Otherwise the comparison goes to Equals, which compares keys only for records that are
        /// not new.
        /// </summary>
        public static bool operator ==(SampleResultSet a, SampleResultSet b)
        {
            if(ReferenceEquals(a,b)) return true;
            if(((object)a == null) || ((object)b == null)) return false;
            return a.Equals(b);
        }
        
        public static bool operator !=(SampleResultSet a, SampleResultSet b)
        {
            return !(a == b);
        }
        #endregion


        public string KeyName()
        {
            return "Id";
        }

        public object KeyValue()
        {
            return Id;
        }
        
        /// <summary>
        /// Null and DBNull are ignored and leave Id unchanged. Other values are converted to long,
        /// so a decimal 42 returned by an insert becomes 42L. The value is then assigned through
        /// the property named by KeyName, which runs the Id setter and marks Id dirty.
        /// </summary>
        public void SetKeyValue(object value)
        {
            if (value != null && value != DBNull.Value)
            {
                long theValue=value.ChangeTypeTo<long>();
                this.GetType().GetProperty(KeyName()).SetValue(this,theValue,null);
            }
        }
        
        
        /// <summary>
        /// Shows the ResultValue text when it is set, and otherwise the default object text.
        /// </summary>
        public override string ToString()
        {
            if(ResultValue!=null)
            {
                return ResultValue.ToString();
            }
            return base.ToString();
        }
        
        /// <summary>
        /// Two saved or loaded records are equal when their Id values match, even if they are
        /// different instances. For example, two loaded records with Id 7 compare equal. A new
        /// record falls back to reference equality.
        /// </summary>
        public override bool Equals(object obj)
        {
            if(obj is SampleResultSet && KeyValue()!=null && !isNew)
            {
                return KeyValue().Equals(((SampleResultSet)obj).KeyValue());
            }
            return base.Equals(obj);
        }
        
        /// <summary>
        /// Follows the same rule as Equals so that hash-based collections stay consistent. Once Add
        /// clears isNew, the hash switches from the object hash to the key hash, so a record placed
        /// in a hash set before Add may not be found there after it.
        /// </summary>
        public override int GetHashCode()
        {
            if(!isNew && KeyValue()!=null)
            {
                return KeyValue().GetHashCode();
            }
            return base.GetHashCode();
        }

        /// <summary>
        /// Unlike ToString, returns an empty string when ResultValue is null.
        /// </summary>
        public string DescriptorValue()
        {
            if(ResultValue!=null)
            {
                return ResultValue.ToString();
            }
            return String.Empty;
        }

        public string DescriptorColumn()
        {
            return "ResultValue";
        }
        
        
        public static string GetKeyColumn()
        {
            return "Id";
        }
        public static string GetDescriptorColumn()
        {
            return "ResultValue";
        }

        #region ' Foreign Keys '
        /// <summary>
        /// Cached related records, each checked against its foreign-key field on every get.
        /// </summary>
        EnumerableValue enumDbColumn;
        SampleResult resultDbColumn;
        Test testDbColumn;

        /// <summary>
        /// Returns a EnumerableValue ActiveRecord object related to this SampleResultSet
        /// 
        /// </summary>
        public DataAccess.Entities.EnumerableValue Enum
        {
            // The cache is dropped when the cached record's Id no longer matches IdEnum. A lookup
            // runs only when IdEnum has a value, so a null IdEnum returns null without querying.
            // The lookup always uses the default database.
            get 
            {
                if(enumDbColumn != null && enumDbColumn.Id != idEnumDbColumn)
                        {enumDbColumn = null;
                }
                
                if(enumDbColumn==null && idEnumDbColumn!=null)
                {
                    enumDbColumn=EnumerableValue.SingleOrDefault(x=>x.Id==idEnumDbColumn);
                }
                
                return enumDbColumn;
            
            }
            // Assigning null clears IdEnum. Otherwise the setter copies the related record's Id
            // into IdEnum, which marks that column dirty, and caches the record.
            set 
            {
            if(value==null)
                        {
                            this.IdEnum = null;;
                            enumDbColumn=null;
                        }
            else
                        {
                            this.IdEnum = value.Id;
                            enumDbColumn = value;
                        }
            
            }
        }


        /// <summary>
        /// Returns a SampleResult ActiveRecord object related to this SampleResultSet
        /// 
        /// </summary>
        public DataAccess.Entities.SampleResult Result
        {
            // Unlike Enum, the lookup runs whenever the cache is empty, because IdResult is not
            // nullable. If no row matches, null is cached, and each later get queries again.
            get 
            {
                if(resultDbColumn != null && resultDbColumn.Id != idResultDbColumn)
                        {resultDbColumn = null;
                }
                
                if(resultDbColumn==null)
                {
                    resultDbColumn=SampleResult.SingleOrDefault(x=>x.Id==idResultDbColumn);
                }
                
                return resultDbColumn;
            
            }
            // Assigning null stores -1 in IdResult, not null, since the column type is long.
            set 
            {
            if(value==null)
                        {
                            this.IdResult = -1;;
                            resultDbColumn=null;
                        }
            else
                        {
                            this.IdResult = value.Id;
                            resultDbColumn = value;
                        }
            
            }
        }


        /// <summary>
        /// Returns a Test ActiveRecord object related to this SampleResultSet
        /// 
        /// </summary>
        public DataAccess.Entities.Test Test
        {
            // Follows the same pattern as Result: the cache is invalidated when IdTest changes,
            // and the lookup runs on the default database whenever the cache is empty.
            get 
            {
                if(testDbColumn != null && testDbColumn.Id != idTestDbColumn)
                        {testDbColumn = null;
                }
                
                if(testDbColumn==null)
                {
                    testDbColumn=Test.SingleOrDefault(x=>x.Id==idTestDbColumn);
                }
                
                return testDbColumn;
            
            }
            // Assigning null stores -1 in IdTest. Otherwise the setter copies the related record's
            // Id and caches the record.
            set 
            {
            if(value==null)
                        {
                            this.IdTest = -1;;
                            testDbColumn=null;
                        }
            else
                        {
                            this.IdTest = value.Id;
                            testDbColumn = value;
                        }
            
            }
        }
        #endregion
        





        #region ' Columns '
        /// <summary>
        /// Gets or sets the Id column value
        /// 
        /// Primary Key
        /// 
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
                // Every column setter follows this pattern. An unchanged value does nothing. A
                // changed value is stored, its schema column is added to the dirty list once, and
                // PropertyChanged is raised. If the schema has no column with that name, the event
                // is still raised, but nothing becomes dirty for the update.
                if(idDbColumn!= value){
                    idDbColumn = value;
                    var col = this.Columns.SingleOrDefault(x => x.Name == "Id");
                    if (col != null)
                    {
                        var dColumns=GetDirtyColumns();
                        if (! dColumns.Any(x => x.Name == col.Name))
                        {
                            GetDirtyColumns().Add(col);
                        }
                    }
                    OnPropertyChanged("Id");
                }
            }
        }

        long idDbColumn;
        /// <summary>
        /// Gets or sets the IdResult column value
        /// 
        /// 
        /// </summary>
        public long IdResult
        {
            get
            {
                return idResultDbColumn;
            }
            set
            {
                // Changing this key makes the Result getter drop its cached record on the next
                // read.
                if(idResultDbColumn!= value){
                    idResultDbColumn = value;
                    var col = this.Columns.SingleOrDefault(x => x.Name == "IdResult");
                    if (col != null)
                    {
                        var dColumns=GetDirtyColumns();
                        if (! dColumns.Any(x => x.Name == col.Name))
                        {
                            GetDirtyColumns().Add(col);
                        }
                    }
                    OnPropertyChanged("IdResult");
                }
            }
        }

        long idResultDbColumn;
        /// <summary>
        /// Gets or sets the ResultValue column value
        /// 
        /// 
        /// </summary>
        [SubSonicStringLength(65535)]
        public string ResultValue
        {
            get
            {
                return resultValueDbColumn;
            }
            set
            {
                // String comparison here is by value, so assigning equal text does not mark the
                // column dirty.
                if(resultValueDbColumn!= value){
                    resultValueDbColumn = value;
                    var col = this.Columns.SingleOrDefault(x => x.Name == "ResultValue");
                    if (col != null)
                    {
                        var dColumns=GetDirtyColumns();
                        if (! dColumns.Any(x => x.Name == col.Name))
                        {
                            GetDirtyColumns().Add(col);
                        }
                    }
                    OnPropertyChanged("ResultValue");
                }
            }
        }

        string resultValueDbColumn;
        /// <summary>
        /// Gets or sets the IsError column value
        /// 
        /// 
        /// </summary>
        public int IsError
        {
            get
            {
                return isErrorDbColumn;
            }
            set
            {
                if(isErrorDbColumn!= value){
                    isErrorDbColumn = value;
                    var col = this.Columns.SingleOrDefault(x => x.Name == "IsError");
                    if (col != null)
                    {
                        var dColumns=GetDirtyColumns();
                        if (! dColumns.Any(x => x.Name == col.Name))
                        {
                            GetDirtyColumns().Add(col);
                        }
                    }
                    OnPropertyChanged("IsError");
                }
            }
        }

        int isErrorDbColumn;
        /// <summary>
        /// Gets or sets the ErrorMessage column value
        /// 
        /// 
        /// </summary>
        [SubSonicStringLength(65535)]
        [SubSonicNullString]
        public string ErrorMessage
        {
            get
            {
                return errorMessageDbColumn;
            }
            set
            {
                if(errorMessageDbColumn!= value){
                    errorMessageDbColumn = value;
                    var col = this.Columns.SingleOrDefault(x => x.Name == "ErrorMessage");
                    if (col != null)
                    {
                        var dColumns=GetDirtyColumns();
                        if (! dColumns.Any(x => x.Name == col.Name))
                        {
                            GetDirtyColumns().Add(col);
                        }
                    }
                    OnPropertyChanged("ErrorMessage");
                }
            }
        }

        string errorMessageDbColumn;
        /// <summary>
        /// Gets or sets the CreatedOn column value
        /// 
        /// 
        /// </summary>
        public DateTime CreatedOn
        {
            get
            {
                return createdOnDbColumn;
            }
            set
            {
                // Add only fills this value when it still equals DateTime.MinValue, so a creation
                // time set earlier is kept.
                if(createdOnDbColumn!= value){
                    createdOnDbColumn = value;
                    var col = this.Columns.SingleOrDefault(x => x.Name == "CreatedOn");
                    if (col != null)
                    {
                        var dColumns=GetDirtyColumns();
                        if (! dColumns.Any(x => x.Name == col.Name))
                        {
                            GetDirtyColumns().Add(col);
                        }
                    }
                    OnPropertyChanged("CreatedOn");
                }
            }
        }

        DateTime createdOnDbColumn;
        /// <summary>
        /// Gets or sets the ModifiedOn column value
        /// 
        /// 
        /// </summary>
        public DateTime ModifiedOn
        {
            get
            {
                return modifiedOnDbColumn;
            }
            set
            {
                if(modifiedOnDbColumn!= value){
                    modifiedOnDbColumn = value;
                    var col = this.Columns.SingleOrDefault(x => x.Name == "ModifiedOn");
                    if (col != null)
                    {
                        var dColumns=GetDirtyColumns();
                        if (! dColumns.Any(x => x.Name == col.Name))
                        {
                            GetDirtyColumns().Add(col);
                        }
                    }
                    OnPropertyChanged("ModifiedOn");
                }
            }
        }

        DateTime modifiedOnDbColumn;
        /// <summary>
        /// Gets or sets the CreatedBy column value
        /// 
        /// 
        /// </summary>
        [SubSonicStringLength(255)]
        public string CreatedBy
        {
            get
            {
                return createdByDbColumn;
            }
            set
            {
                if(createdByDbColumn!= value){
                    createdByDbColumn = value;
                    var col = this.Columns.SingleOrDefault(x => x.Name == "CreatedBy");
                    if (col != null)
                    {
                        var dColumns=GetDirtyColumns();
                        if (! dColumns.Any(x => x.Name == col.Name))
                        {
                            GetDirtyColumns().Add(col);
                        }
                    }
                    OnPropertyChanged("CreatedBy");
                }
            }
        }

        string createdByDbColumn;
        /// <summary>
        /// Gets or sets the ModifiedBy column value
        /// 
        /// 
        /// </summary>
        [SubSonicStringLength(255)]
        public string ModifiedBy
        {
            get
            {
                return modifiedByDbColumn;
            }
            set
            {
                if(modifiedByDbColumn!= value){
                    modifiedByDbColumn = value;
                    var col = this.Columns.SingleOrDefault(x => x.Name == "ModifiedBy");
                    if (col != null)
                    {
                        var dColumns=GetDirtyColumns();
                        if (! dColumns.Any(x => x.Name == col.Name))
                        {
                            GetDirtyColumns().Add(col);
                        }
                    }
                    OnPropertyChanged("ModifiedBy");
                }
            }
        }

        string modifiedByDbColumn;
        /// <summary>
        /// Gets or sets the IdTest column value
        /// 
        /// 
        /// </summary>
        public long IdTest
        {
            get
            {
                return idTestDbColumn;
            }
            set
            {
                // Changing this key makes the Test getter drop its cached record on the next read.
                if(idTestDbColumn!= value){
                    idTestDbColumn = value;
                    var col = this.Columns.SingleOrDefault(x => x.Name == "IdTest");
                    if (col != null)
                    {
                        var dColumns=GetDirtyColumns();
                        if (! dColumns.Any(x => x.Name == col.Name))
                        {
                            GetDirtyColumns().Add(col);
                        }
                    }
                    OnPropertyChanged("IdTest");
                }
            }
        }

        long idTestDbColumn=0;
        /// <summary>
        /// Gets or sets the IdEnum column value
        /// 
        /// 
        /// </summary>
        public long? IdEnum
        {
            get
            {
                return idEnumDbColumn;
            }
            set
            {
                // Comparison of nullable values: null to null is unchanged, and null to any number
                // counts as a change.
                if(idEnumDbColumn!= value){
                    idEnumDbColumn = value;
                    var col = this.Columns.SingleOrDefault(x => x.Name == "IdEnum");
                    if (col != null)
                    {
                        var dColumns=GetDirtyColumns();
                        if (! dColumns.Any(x => x.Name == col.Name))
                        {
                            GetDirtyColumns().Add(col);
                        }
                    }
                    OnPropertyChanged("IdEnum");
                }
            }
        }

        long? idEnumDbColumn;
        
        #endregion

        

        #region ' Query Accessors '        
        public DbCommand GetUpdateCommand()
        {
            // Stamps ModifiedOn with the current time unless it is already dirty; the column name
            // is compared without regard to case. The stamp marks the column dirty, so it appears
            // in the generated UPDATE.
            if(!dirtyColumns.Any(x=>x.Name.ToLower()=="modifiedon")) this.ModifiedOn=System.DateTime.Now;
            // The command is only built here, against this instance's provider, and it is not
            // executed.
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
        
        
        #region ' Update / Add / Save '
        
        public void Update()
        {
        	this.Update(db.DataProvider);
        }
        
        /// <summary>
        /// Uses a default-database repository, whatever database the records in the collection were
        /// created with.
        /// </summary>
        public static void Update(IEnumerable<SampleResultSet> collection)
        {
            SampleResultSet.GetRepo().Update(collection);
        }
        
        public void Update(IDataProvider provider)
        {
            // Fills ModifiedBy only when it is empty, so a name set through Update(username) is
            // kept. ModifiedOn is always restamped.
            if (string.IsNullOrEmpty(this.ModifiedBy)) this.ModifiedBy = Environment.UserInfo;
            this.ModifiedOn = System.DateTime.Now;
            // Because ModifiedOn was just assigned, this check skips the write only when that
            // assignment left the value unchanged and no other column was dirty.
            if(dirtyColumns.Count>0)
            {
                repo.Update(this,provider);
                dirtyColumns.Clear();
            }
        }

        public void Add(){
            Add(db.DataProvider);
        }
        
        public void Update(string username)
        {
        	this.ModifiedBy=username;
        	this.Update();
        }
        
        public void Update(string username, IDataProvider provider)
        {
        	this.ModifiedBy=username;
        	this.Update(provider);
        }
        
        public void Add(IDataProvider provider)
        {
            // Audit fields are filled before the insert so they are written with the row. Fields
            // the caller has already set are kept, except ModifiedOn, which is always set to now.
            if (CreatedOn == System.DateTime.MinValue) CreatedOn = System.DateTime.Now;
            if (string.IsNullOrEmpty(this.CreatedBy)) this.CreatedBy = Environment.UserInfo;
            this.ModifiedOn = System.DateTime.Now;
            if (string.IsNullOrEmpty(this.ModifiedBy)) this.ModifiedBy = Environment.UserInfo;
            // The key returned by the repository is stored through SetKeyValue, which marks Id
            // dirty. The dirty list is therefore cleared only after this step, so a freshly
            // inserted record is not dirty.
            this.SetKeyValue(repo.Add(this,provider));
            dirtyColumns.Clear();
            // From here on Save updates this record instead of inserting it again, and Equals and
            // GetHashCode use its key.
            this.isNew=false;
            this.isLoaded=true;
            dirtyColumns.Clear();
        }
        
        /// <summary>
        /// Sets CreatedBy first so that Add keeps it and does not fill it by default. ModifiedBy is
        /// still filled by default when empty.
        /// </summary>
        public void Add(string username){
			this.CreatedBy=username;
            Add();
        }
        
        public void Add(string username, IDataProvider provider)
        {
        	this.CreatedBy=username;
            Add(provider);
        }
        
        public void Save()
        {
            Save(db.DataProvider);
        }
        
        /// <summary>
        /// isNew alone chooses the path. A record found through Find or SingleOrDefault has isNew
        /// false and is updated, while one built with the constructor and never loaded is inserted.
        /// </summary>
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
        /// The username goes to CreatedBy on insert and to ModifiedBy on update.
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
    	        Add(username,provider);
    	    }
            else
            {
                this.Update(username,provider);
            }
        }
        #endregion
        
        
        #region ' Delete '
        /// <summary>
        /// Deletes by the current Id through the given provider and returns the count the
        /// repository reports. The instance's flags and dirty list are left as they were.
        /// </summary>
        public int Delete(IDataProvider provider)
        {
            var result=repo.Delete(KeyValue(), provider);
            return result;
        }
        
        public void Delete()
        {
            this.Delete(db.DataProvider);
        }
        
        /// <summary>
        /// Removes every row matching the expression, using the default database only.
        /// </summary>
        public static int Delete(Expression<Func<SampleResultSet, bool>> expression)
        {
            var repo = GetRepo();
            return repo.DeleteMany(expression);
        }
        #endregion
        
        #region ' Typed Columns '


        #endregion


        
        #region ' Load from Reader '
        /// <summary>
        /// Reads one row and then disposes the reader.
        /// </summary>
        public void Load(IDataReader rdr)
        {
            Load(rdr, true);
        }

        /// <summary>
        /// Since there's no way to tell if an IDataReader is closed or not,
        /// we'll need to add another switch that leaves the reader open.
        ///
        /// This will allow us the ability to load an object and not
        /// lose the current pointer. YUCK! ... but needed.
        /// </summary>
        /// <param name="rdr"></param>
        /// <param name="closeReader"></param>
        public void Load(IDataReader rdr, bool closeReader) {
            // Only the current row is consumed. With closeReader false, the reader stays
            // positioned so the caller can keep reading further rows into other instances.
            if (rdr.Read()) {
                try {
                    rdr.Load(this);
                    isNew = false;
                    isLoaded = true;
                }
                catch {
                    isLoaded = false;
                    throw;
                }
            }
            else {
                // An empty reader leaves isNew unchanged, so a new record stays new.
                isLoaded = false;
            }
            if(closeReader)
                rdr.Dispose();
            }
        #endregion
    }
}

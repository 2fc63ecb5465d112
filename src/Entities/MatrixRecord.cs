/*
 * Maps one row of the Matrix table to an active-record object that loads itself, tracks its own
 * changes and saves itself through a SubSonic repository. Static members build a repository for
 * the default database or for a given connection string. They then run lookups, queries, paging
 * and bulk deletes. Instance members hold the column values: each setter records the changed
 * column in a dirty list and raises PropertyChanged. Save then picks Add or Update by the isNew
 * flag and stamps the audit columns along the way. Navigation properties fetch the related matrix,
 * clause-value and result-value rows by the stored ids.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Linq.Expressions;
using System.Collections.Generic;
using System.Linq;
using SubSonic.Schema;
using SubSonic.DataProviders;
using SubSonic;
using SubSonic.Query;
using SubSonic.Repository;
using SubSonic.Extensions;
using SubSonic.SqlGeneration.Schema;
namespace DataAccess.Entities{
    /// <summary>
    /// Class which represents the Matrix table in the ROTOR_DB.dbo Database.
    /// Primary key is: Id
    /// </summary>
    
    public class MatrixRecord : IBasicRecord, IActiveRecord, INotifyPropertyChanged, ILogRecord {
        
        /// <summary>
        /// Database wrapper this instance was built for. Save, Add, Update and Delete without a
        /// provider argument go to its DataProvider, and the command builders use its Provider.
        /// </summary>
        protected readonly ROTOR_DB_dboDB db;
        
        /// <summary>
        /// Table schema taken from the repository in Init. Setters look up columns here by name to
        /// mark them dirty, so it must be set before any setter runs.
        /// </summary>
        private ITable tbl;
        private IRepository<MatrixRecord> repo;
        
        /// <summary>
        /// Cached related matrix; the Matrix getter reloads it whenever its Id no longer matches
        /// idMatrixDbColumn.
        /// </summary>
        private ResultInterpretationMatrix matrixDbColumn;
        
        private long idDbColumn;
        private long idMatrixDbColumn;
        private DateTime createdOnDbColumn;
        private String createdByDbColumn;
        private DateTime modifiedOnDbColumn;
        private String modifiedByDbColumn;
        
        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string propertyName) {
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        
        /// <summary>
        /// isNew decides whether Save inserts or updates. It starts true in Init and is cleared by
        /// Add, by a successful Load, or by a static lookup that finds a row.
        /// </summary>
        private bool isNew;
        private bool isLoaded;
        public bool IsNew() { return isNew; }
        [SubSonicIgnore]
        public bool IsNewProperty { get { return isNew; } }
        public void SetIsNew(bool state) { isNew = state; }
        public bool IsLoaded() { return isLoaded; }
        public void SetIsLoaded(bool state) { isLoaded = state; }
        
        /// <summary>
        /// Setting a column to the value it already holds adds nothing, so only real changes make
        /// the record dirty.
        /// </summary>
        public bool IsDirty() {
            return this.GetDirtyColumns().Count > 0;
        }
        
        /// <summary>
        /// Columns changed since construction or since the last Add; each column appears at most
        /// once, matched by name.
        /// </summary>
        private List<IColumn> dirtyColumns;
        public List<IColumn> GetDirtyColumns() { return dirtyColumns; }
        
        public IList<IColumn> Columns {
            get {
                return tbl.Columns;
            }
        }
        
        /// <summary>
        /// Must run in each constructor after repo is assigned, since it reads the table schema
        /// from repo.
        /// </summary>
        private void Init() {
            dirtyColumns = new List<IColumn>();
            tbl = repo.GetTable();
            this.SetIsNew(true);
        }
        
        public MatrixRecord(string connectionString, string providerName) {
            db = new ROTOR_DB_dboDB(connectionString, providerName);
            repo = new SubSonicRepository<MatrixRecord>(db);
            Init();
        }
        
        public MatrixRecord() {
            db = new ROTOR_DB_dboDB();
            repo = new SubSonicRepository<MatrixRecord>(db);
            Init();
        }
        /// <summary>
        /// Starts as a new record on the default connection, then fills itself from the first row
        /// matching the expression. This constructor itself sets only the loaded flag, from the
        /// value repo.Load returns.
        /// </summary>
        public MatrixRecord(Expression<Func<MatrixRecord, bool>> expression) : this() {
            SetIsLoaded(repo.Load(this, expression));
        }
        
        /// <summary>
        /// A null or empty connection string selects the default database, and providerName is then
        /// ignored. Each call builds a fresh database object and repository.
        /// </summary>
        internal static IRepository<MatrixRecord> GetRepo(string connectionString, string providerName) {
            ROTOR_DB_dboDB db;
            if(String.IsNullOrEmpty(connectionString))
                db = new ROTOR_DB_dboDB();
            else
                db = new ROTOR_DB_dboDB(connectionString, providerName);
            
            IRepository<MatrixRecord> repo = new SubSonicRepository<MatrixRecord>(db);
            return repo;
        }
        
        internal static IRepository<MatrixRecord> GetRepo() {
            return GetRepo("","");
        }
        
        /// <summary>
        /// A found record is flagged loaded and not new, so a later Save updates the existing row
        /// instead of inserting a copy. No match gives null.
        /// </summary>
        private static MatrixRecord SingleOrDefault(IRepository<MatrixRecord> repo, Expression<Func<MatrixRecord, bool>> expression) {
            var result = repo.Find(expression).FirstOrDefault();
            if (result != null) {
                result.SetIsLoaded(true);
                result.SetIsNew(false);
                return result;
            }
            return null;
        }
        
        public static MatrixRecord SingleOrDefault(Expression<Func<MatrixRecord, bool>> expression)  {
            var repo = GetRepo();
            return MatrixRecord.SingleOrDefault(repo, expression);
        }
        
        public static MatrixRecord SingleOrDefault(Expression<Func<MatrixRecord, bool>> expression, string connectionString, string providerName) {
            var repo = MatrixRecord.GetRepo(connectionString, providerName);
            return MatrixRecord.SingleOrDefault(repo, expression);
        }
        
        private static MatrixRecord SingleOrNew(IRepository<MatrixRecord> repo, Expression<Func<MatrixRecord, bool>> expression) {
            var result = repo.Find(expression).FirstOrDefault();
            if (result != null) {
                result.SetIsLoaded(true);
                result.SetIsNew(false);
                return result;
            }
            // A record that is not found comes back as a new record built with the parameterless
            // constructor. It uses the default connection even when the lookup used a given
            // connection string.
            // The overload that takes a connection string rebinds it to that database.
            result = new MatrixRecord();
            return result;
        }
        
        public static MatrixRecord SingleOrNew(Expression<Func<MatrixRecord, bool>> expression) {
            var repo = GetRepo();
            return MatrixRecord.SingleOrNew(repo, expression);
        }
        
        public static MatrixRecord SingleOrNew(Expression<Func<MatrixRecord, bool>> expression, string connectionString, string providerName) {
            var repo = MatrixRecord.GetRepo(connectionString, providerName);
            MatrixRecord single = SingleOrNew(repo, expression);
            // Only a record that was not found is replaced; a found record keeps the repository
            // that loaded it.
            if (single.IsNew() && !String.IsNullOrEmpty(connectionString))
                single = new MatrixRecord(connectionString, providerName);
            return single;
        }
        
        /// <summary>
        /// Any is applied to the queryable from All, so the connection choice follows the same
        /// rules as GetRepo.
        /// </summary>
        public static bool Exists(Expression<Func<MatrixRecord, bool>> expression, string connectionString, string providerName) {
            return MatrixRecord.All(connectionString, providerName).Any(expression);
        }
        
        public static bool Exists(Expression<Func<MatrixRecord, bool>> expression) {
            return MatrixRecord.All().Any(expression);
        }
        
        /// <summary>
        /// Runs the query at once and returns a list, unlike All, which returns a queryable.
        /// </summary>
        public static IList<MatrixRecord> Find(Expression<Func<MatrixRecord, bool>> expression) {
            var repo = GetRepo();
            return repo.Find(expression).ToList();
        }
        
        public static IList<MatrixRecord> Find(Expression<Func<MatrixRecord, bool>> expression, string connectionString, string providerName) {
            var repo = MatrixRecord.GetRepo(connectionString, providerName);
            return repo.Find(expression).ToList();
        }
        
        public static IQueryable<MatrixRecord> All(string connectionString, string providerName) {
            return MatrixRecord.GetRepo(connectionString, providerName).GetAll();
        }
        
        public static IQueryable<MatrixRecord> All() {
            return MatrixRecord.GetRepo().GetAll();
        }
        
        public static PagedList<MatrixRecord> GetPaged(string sortBy, int pageIndex, int pageSize, string connectionString, string providerName) {
            return MatrixRecord.GetRepo(connectionString, providerName).GetPaged(sortBy, pageIndex, pageSize);
        }
        
        public static PagedList<MatrixRecord> GetPaged(string sortBy, int pageIndex, int pageSize) {
            return MatrixRecord.GetRepo().GetPaged(sortBy, pageIndex, pageSize);
        }
        
        public static PagedList<MatrixRecord> GetPaged(int pageIndex, int pageSize, string connectionString, string providerName) {
            return MatrixRecord.GetRepo(connectionString, providerName).GetPaged(pageIndex, pageSize);
        }
        
        public static PagedList<MatrixRecord> GetPaged(int pageIndex, int pageSize) {
            return MatrixRecord.GetRepo().GetPaged(pageIndex, pageSize);
        }
        
        /// <summary>
        /// ReferenceEquals covers two nulls and the same instance. Casting to object keeps the null
        /// checks from calling this operator again. Otherwise Equals decides.
        /// </summary>
        public static bool operator ==(MatrixRecord a, MatrixRecord b){   
            if(Object.ReferenceEquals(a, b))
                {
                    return true;
                }
            if (((object)a == null) || ((object)b == null))
                {
                    return false;
                }
            return a.Equals(b);}
        
        public static bool operator !=(MatrixRecord a, MatrixRecord b){
            return !(a == b);
        }
        
        public string KeyName(){
            return "Id";
        }
        
        public object KeyValue() {
            return this.Id;
        }
        
        /// <summary>
        /// Null and DBNull are ignored, leaving the key unchanged. Other values are converted to
        /// long and assigned through the Id property found by reflection, so the Id setter runs and
        /// can mark Id dirty. For example, a decimal 42 returned from an insert becomes Id 42L.
        /// </summary>
        public void SetKeyValue(object value) {
            if (value != null && value != DBNull.Value) {
                var settable = value.ChangeTypeTo<long>();
                this.GetType().GetProperty(this.KeyName()).SetValue(this, settable, null);
            }
        }
        
        /// <summary>
        /// ToString and DescriptorValue both show CreatedBy when it is set. Without it, ToString
        /// gives the default type name and DescriptorValue an empty string.
        /// </summary>
        public override string ToString() {
            if (this.CreatedBy != null)
                return this.CreatedBy.ToString();
            return base.ToString();
        }
        /// <summary>
        /// Once this instance is not new, records with the same Id are equal, such as two
        /// separately loaded copies of row 7; a new record falls back to reference equality. Only
        /// this instance's isNew flag is checked. Since Id is a long, KeyValue is never null here.
        /// </summary>
        public override bool Equals(object obj) {
            var comparer = obj as MatrixRecord;
            if (comparer != null && this.KeyValue() != null && !isNew)
                 return this.KeyValue().Equals(comparer.KeyValue());
            return base.Equals(obj);
        }
        /// <summary>
        /// Hashes by key under the same condition as Equals, so a record's hash code changes when
        /// Add marks it no longer new. A record placed in a hashed collection before Add is stored
        /// under its old hash.
        /// </summary>
        public override int GetHashCode() {
            if (!isNew && this.KeyValue() != null)
                 return this.KeyValue().GetHashCode();
            return base.GetHashCode();
        }
        public string DescriptorValue() {
            if (this.CreatedBy != null)
                return this.CreatedBy.ToString();
            return string.Empty;
        }
        public string DescriptorColumn() {
            return "CreatedBy";
        }
        public static string GetKeyColumn() {
            return "Id";
        }
        public static string GetDescriptorColumn() {
            return "CreatedBy";
        }
        
        /// <summary>
        /// Deferred query over the default database for clause values whose IdMatrixRecord equals
        /// this record's Id; nothing runs until it is enumerated.
        /// </summary>
        public IQueryable<MatrixClauseValue> MatrixClauseValues {
            get {
                var repo = MatrixClauseValue.GetRepo();
                return repo.GetAll().Where(items => items.IdMatrixRecord == idDbColumn);
            }
        }
        
        /// <summary>
        /// The getter reloads through the default database when no matrix is cached or when
        /// IdMatrix has changed since. For example, after IdMatrix goes from 3 to 5, the next read
        /// fetches matrix 5. Assigning null sets IdMatrix to -1.
        /// </summary>
        public ResultInterpretationMatrix Matrix {
            get {
                if (matrixDbColumn == null || matrixDbColumn.Id != this.idMatrixDbColumn) {
                    matrixDbColumn = ResultInterpretationMatrix.SingleOrDefault(x => x.Id == idMatrixDbColumn);
                }
                return matrixDbColumn;
            }
            set {
                if (value == null) {
                    this.IdMatrix = -1;
                    matrixDbColumn = null;
                } else {
                    IdMatrix = value.Id;
                    matrixDbColumn = value;
                }
            }
        }
        
        /// <summary>
        /// Deferred query over the default database for result values linked to this record's Id.
        /// </summary>
        public IQueryable<MatrixResultValue> MatrixResultValues {
            get {
                var repo = MatrixResultValue.GetRepo();
                return repo.GetAll().Where(items => items.IdMatrixRecord == idDbColumn);
            }
        }
        
        // Columns
        [SubSonicPrimaryKey]
        public long Id {
            get {
                return this.idDbColumn;
            }
            // Every column setter follows this pattern. On a real change it stores the value, adds
            // the column to the dirty list once if the schema has a column of that name, and
            // raises PropertyChanged. An equal value does nothing.
            set {
                if (this.idDbColumn != value) {
                    this.idDbColumn = value;
                    var col = tbl.Columns.SingleOrDefault(x => x.Name == "Id");
                    if (col != null){
                        if(!GetDirtyColumns().Any(dirty => dirty.Name == col.Name))
                            GetDirtyColumns().Add(col);
                    }
                    OnPropertyChanged("Id");
                }
            }
        }
        
        public long IdMatrix {
            get {
                return this.idMatrixDbColumn;
            }
            set {
                if (this.idMatrixDbColumn != value) {
                    this.idMatrixDbColumn = value;
                    var col = tbl.Columns.SingleOrDefault(x => x.Name == "IdMatrix");
                    if (col != null){
                        if(!GetDirtyColumns().Any(dirty => dirty.Name == col.Name))
                            GetDirtyColumns().Add(col);
                    }
                    OnPropertyChanged("IdMatrix");
                }
            }
        }
        
        public DateTime CreatedOn {
            get {
                return this.createdOnDbColumn;
            }
            set {
                if (this.createdOnDbColumn != value) {
                    this.createdOnDbColumn = value;
                    var col = tbl.Columns.SingleOrDefault(x => x.Name == "CreatedOn");
                    if (col != null){
                        if(!GetDirtyColumns().Any(dirty => dirty.Name == col.Name))
                            GetDirtyColumns().Add(col);
                    }
                    OnPropertyChanged("CreatedOn");
                }
            }
        }
        
        [SubSonicStringLength(255)]
        public string CreatedBy {
            get {
                return this.createdByDbColumn;
            }
            set {
                if (this.createdByDbColumn != value) {
                    this.createdByDbColumn = value;
                    var col = tbl.Columns.SingleOrDefault(x => x.Name == "CreatedBy");
                    if (col != null){
                        if(!GetDirtyColumns().Any(dirty => dirty.Name == col.Name))
                            GetDirtyColumns().Add(col);
                    }
                    OnPropertyChanged("CreatedBy");
                }
            }
        }
        
        public DateTime ModifiedOn {
            get {
                return this.modifiedOnDbColumn;
            }
            set {
                if (this.modifiedOnDbColumn != value) {
                    this.modifiedOnDbColumn = value;
                    var col = tbl.Columns.SingleOrDefault(x => x.Name == "ModifiedOn");
                    if (col != null){
                        if(!GetDirtyColumns().Any(dirty => dirty.Name == col.Name))
                            GetDirtyColumns().Add(col);
                    }
                    OnPropertyChanged("ModifiedOn");
                }
            }
        }
        
        [SubSonicStringLength(255)]
        public string ModifiedBy {
            get {
                return this.modifiedByDbColumn;
            }
            set {
                if (this.modifiedByDbColumn != value) {
                    this.modifiedByDbColumn = value;
                    var col = tbl.Columns.SingleOrDefault(x => x.Name == "ModifiedBy");
                    if (col != null){
                        if(!GetDirtyColumns().Any(dirty => dirty.Name == col.Name))
                            GetDirtyColumns().Add(col);
                    }
                    OnPropertyChanged("ModifiedBy");
                }
            }
        }
        
        /// <summary>
        /// Unless ModifiedOn was already changed, stamps it with the current time, which also marks
        /// it dirty, before building the UPDATE command for the provider.
        /// </summary>
        public DbCommand GetUpdateCommand() {
            if(!dirtyColumns.Any(x => x.Name.ToLower() == "modifiedon")){
                    ModifiedOn = DateTime.Now;}
            return this.ToUpdateQuery(db.Provider).GetCommand().ToDbCommand();
        }
        
        public DbCommand GetInsertCommand() {
            return this.ToInsertQuery(db.Provider).GetCommand().ToDbCommand();
        }
        
        public DbCommand GetDeleteCommand() {
            return this.ToDeleteQuery(db.Provider).GetCommand().ToDbCommand();
        }
        
        public void Update() {
            this.Update(db.DataProvider);
        }
        
        /// <summary>
        /// Passes the collection straight to a default-database repository, so the per-record
        /// stamping of ModifiedBy and ModifiedOn done in Update(provider) is not applied.
        /// </summary>
        public static void Update(IEnumerable<MatrixRecord> collection) {
            var repo = GetRepo();
            repo.Update(collection);
        }
        
        /// <summary>
        /// ModifiedBy falls back to Environment.UserInfo when empty. ModifiedOn is assigned before
        /// the dirty check and is marked dirty whenever the new time differs from the stored one,
        /// so the check normally passes even if no other column changed.
        /// </summary>
        public void Update(IDataProvider provider) {
            if (String.IsNullOrEmpty(ModifiedBy))
                ModifiedBy = Environment.UserInfo;
            this.ModifiedOn = DateTime.Now;
        
            if (dirtyColumns.Count > 0) {
                repo.Update(this, provider);
            }
        }
        
        public void Add() {
            Add(db.DataProvider);
        }
        
        /// <summary>
        /// The given name replaces any existing ModifiedBy, so the empty-name fallback in
        /// Update(provider) leaves it in place.
        /// </summary>
        public void Update(string username) {
            this.ModifiedBy = username;
            this.Update();
        }
        
        public void Update(string username, IDataProvider provider) {
            this.ModifiedBy = username;
            this.Update(provider);
        }
        
        /// <summary>
        /// Fills audit columns left unset. CreatedOn still at DateTime.MinValue, the default for an
        /// unassigned DateTime, becomes now. Empty CreatedBy and ModifiedBy take
        /// Environment.UserInfo. ModifiedOn is always set to now.
        /// </summary>
        public void Add(IDataProvider provider) {
            if (CreatedOn == DateTime.MinValue)
               CreatedOn = DateTime.Now;
            if (String.IsNullOrEmpty(CreatedBy))
                CreatedBy = Environment.UserInfo;
            this.ModifiedOn = DateTime.Now;
            if (String.IsNullOrEmpty(ModifiedBy))
                ModifiedBy = Environment.UserInfo;
        
            // The value returned by repo.Add is stored as Id through SetKeyValue. The dirty list
            // is cleared afterwards, so the Id change and audit stamps do not count as pending
            // edits, and the record is treated as existing from then on.
            this.SetKeyValue(repo.Add(this, provider)); 
            dirtyColumns.Clear();
            isNew = false;
            isLoaded = true;
            
        }
            
        /// <summary>
        /// Only CreatedBy takes the name; ModifiedBy still falls back to Environment.UserInfo if
        /// empty.
        /// </summary>
        public void Add(string username) {
            this.CreatedBy = username;
            this.Add();
        }
        
        public void Add(string username, IDataProvider provider) {
            this.CreatedBy = username;
            this.Add(provider);
        }
        
        public void Save() {
            Save(db.DataProvider);
        }
        
        /// <summary>
        /// A new record is inserted through Add; any other record goes through Update, and the
        /// username overloads below choose the same way.
        /// </summary>
        public void Save(IDataProvider provider) {
            if (isNew) {
                Add(provider);
            } else {
                this.Update(provider);
            }
        }
        
        public void Save(string username) {
            if (isNew) {
                Add(username);
            } else {
                this.Update(username);
            }
        }
        
        public void Save(string username, IDataProvider provider) {
            if (isNew) {
                Add(username, provider);
            } else {
                this.Update(username, provider);
            }
        }
        
        /// <summary>
        /// Deletes by Id alone and returns the count reported by the repository; the isNew and
        /// isLoaded flags are left unchanged.
        /// </summary>
        public int Delete(IDataProvider provider) {
            var result = repo.Delete(this.KeyValue(), provider);
            return result;
        }
        
        public void Delete() {
            this.Delete(db.DataProvider);
        }
        
        /// <summary>
        /// Bulk delete of every row matching the expression, always against the default database.
        /// </summary>
        public static int Delete(Expression<Func<MatrixRecord, bool>> expression) {
            var repo = GetRepo();
            return repo.DeleteMany(expression);
        }
        
        public void Load(IDataReader rdr) {
            Load(rdr, true);
        }
        
        /// <summary>
        /// Only the first row is read. If loading it throws, isLoaded is cleared and the exception
        /// is rethrown before the reader is closed. With no row, isLoaded is cleared and isNew
        /// keeps its value.
        /// </summary>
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

            if (closeReader)
                rdr.Dispose();
        }
    }
}

/*
 * An active-record entity for one row with an Id key, a Name, and created/modified audit columns.
 * Each instance holds its own database object and repository, and keeps three kinds of state:
 * whether it is new, whether it was loaded, and which columns are dirty. Property setters record
 * changed columns and raise PropertyChanged. Save sends new records to Add, which fills the audit
 * fields, stores the returned key and clears the dirty list, and sends other records to Update.
 * The static helpers build a fresh repository on every call, from a given connection string or
 * from the default database.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using DataAccess.Entities;
using SubSonic.DataProviders;
using SubSonic.Extensions;
using SubSonic.Repository;
using SubSonic.Query;
using SubSonic.Schema;
using SubSonic.SqlGeneration.Schema;
using SubSonic.Linq.Structure;

namespace DataAccess.Entities {
    public class Resource :IBasicNamedRecord, IBasicRecord, IActiveRecord, ILogRecord, System.ComponentModel.INotifyPropertyChanged  {
        /// <summary>
        /// Backing delegate for PropertyChanged; the Synchronized accessors lock on the instance so
        /// concurrent subscribe and unsubscribe calls do not lose handlers.
        /// </summary>
        private System.ComponentModel.PropertyChangedEventHandler propertyChangedHandler;
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                propertyChangedHandler += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                propertyChangedHandler -= value;
            }
        }
     
        protected virtual void OnPropertyChanged(string propertyName) {
            // Raised only from a property setter whose value actually changed, with the property
            // name as it appears in the column region.
            if (propertyChangedHandler != null) propertyChangedHandler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
        /// <summary>
        /// Decides between insert and update in Save and changes how Equals and GetHashCode behave;
        /// Init sets it true, and a successful load or Add sets it false.
        /// </summary>
        private bool isNew;
        public bool IsNew() {
            return isNew;
        }
        [SubSonicIgnore]
        public bool IsNewProperty {
            get {
                return isNew;
            }
        }
        public void SetIsNew(bool state) {
            isNew = state;
        }
        
        /// <summary>
        /// True only after a row was read into this instance, either by the expression constructor,
        /// the static finders, Load or Add.
        /// </summary>
        private bool isLoaded;
        public bool IsLoaded() {
            return isLoaded;
        }
        public void SetIsLoaded(bool state) {
            isLoaded = state;
        }
        
        /// <summary>
        /// Column objects changed since construction or the last Add, each at most once; Update
        /// sends a write to the repository only when this list is non-empty.
        /// </summary>
        private List<IColumn> dirtyColumns;
        public bool IsDirty(){
            return dirtyColumns.Count > 0;
        }
        
        public List<IColumn> GetDirtyColumns() {
            return dirtyColumns;
        }
        
        /// <summary>
        /// Column metadata comes from the table description that Init obtains from the repository.
        /// </summary>
        public IList<IColumn> Columns {
            get {
                return tbl.Columns;
            }
        }
        
        protected readonly ROTOR_DB_dboDB db;
        /// <summary>
        /// Used by every property setter to find the column to mark dirty, so it must be set,
        /// through Init, before any property is assigned.
        /// </summary>
        private ITable tbl;
        private IRepository<Resource> repo;
        
        /// <summary>
        /// Every constructor calls this after creating repo, so every instance starts new, unloaded
        /// and with an empty dirty list.
        /// </summary>
        private void Init(){
            dirtyColumns = new List<IColumn>();
            tbl = repo.GetTable();
            SetIsNew(true);
        }
        
        public Resource(string connectionString, string providerName){
            db = new ROTOR_DB_dboDB(connectionString,providerName);
            repo = new SubSonicRepository<Resource>((IQuerySurface)db);
            Init();
        }
        
        public Resource(){
            db = new ROTOR_DB_dboDB();
            repo = new SubSonicRepository<Resource>((IQuerySurface)db);
            Init();
        }
        
        /// <summary>
        /// Runs the parameterless constructor first so repo exists, then asks the repository to
        /// fill this instance from the first row matching the expression; when nothing matches, the
        /// instance stays new.
        /// </summary>
        public Resource(System.Linq.Expressions.Expression<Func<Resource, bool>>expression):this(){
            SetIsLoaded(repo.Load<Resource>(this,expression));
            if(isLoaded) {
                SetIsNew(false);
                
            }
        }
            
        /// <summary>
        /// An empty or null connection string selects the default database and ignores
        /// providerName; every call builds a new database object and repository.
        /// </summary>
        internal static IRepository<Resource> GetRepo(string connectionString, string providerName){
            ROTOR_DB_dboDB db;
            if(String.IsNullOrEmpty(connectionString)) {
                db=new ROTOR_DB_dboDB();
            }else{
                db=new ROTOR_DB_dboDB(connectionString, providerName);
            }
            IRepository<Resource> repo = new SubSonicRepository<Resource>((IQuerySurface)db);
            return repo;
        }
        internal static IRepository<Resource> GetRepo(){
            return GetRepo("","");
        }
        
        /// <summary>
        /// Objects returned by Find get their flags set here, so a later Save on them goes to
        /// Update rather than Add.
        /// </summary>
        private static Resource SingleOrDefault(IRepository<Resource> repo, System.Linq.Expressions.Expression<Func<Resource, bool>> expression){
            Resource single=repo.Find(expression).FirstOrDefault();
            if(single!=null) {
                single.SetIsLoaded(true);
                single.SetIsNew(false);
                return single;
            }
            return null;
        }
        
        public static Resource SingleOrDefault(System.Linq.Expressions.Expression<Func<Resource, bool>> expression){
            var repo = GetRepo();
            return SingleOrDefault(repo,expression);
        }
        
        public static Resource SingleOrDefault(System.Linq.Expressions.Expression<Func<Resource, bool>> expression, string connectionString, string providerName){
            var repo = GetRepo(connectionString,providerName);
            return SingleOrDefault(repo,expression);
        }
        
        /// <summary>
        /// When nothing matches, the new instance comes from the parameterless constructor, so it
        /// uses the default database even if the repository passed in was built from a connection
        /// string.
        /// </summary>
        private static Resource SingleOrNew(IRepository<Resource> repo, System.Linq.Expressions.Expression<Func<Resource, bool>> expression){
            var result=repo.Find(expression).FirstOrDefault();
            if(result!=null){
                result.SetIsLoaded(true);
                result.SetIsNew(false);
            }else{
                result=new Resource();
            }
            return result;
        }
        
        public static Resource SingleOrNew(System.Linq.Expressions.Expression<Func<Resource, bool>> expression){
            var repo = GetRepo();
            return SingleOrNew(repo,expression);
        }
        
        public static Resource SingleOrNew(System.Linq.Expressions.Expression<Func<Resource, bool>> expression, string connectionString, string providerName){
            var repo = GetRepo(connectionString,providerName);
            return SingleOrNew(repo,expression);
        }
        
        /// <summary>
        /// Any is applied to the repository's GetAll query, so the expression is evaluated as part
        /// of that query.
        /// </summary>
        public static bool Exists(System.Linq.Expressions.Expression<Func<Resource, bool>> expression, string connectionString, string providerName){
            return All(connectionString,providerName).Any(expression);
        }
        public static bool Exists(System.Linq.Expressions.Expression<Func<Resource, bool>> expression){
            return All().Any(expression);
        }
        /// <summary>
        /// ToList runs the query at once; unlike SingleOrDefault, the returned objects keep
        /// whatever flags the repository gave them.
        /// </summary>
        public static IList<Resource> Find(System.Linq.Expressions.Expression<Func<Resource, bool>> expression) {
            var repo = GetRepo();
            return repo.Find(expression).ToList();
        }
        public static IList<Resource> Find(System.Linq.Expressions.Expression<Func<Resource, bool>> expression, string connectionString, string providerName) {
            var repo = GetRepo(connectionString,providerName);
            return repo.Find(expression).ToList();
        }
        
        
        public static IQueryable<Resource> All(string connectionString, string providerName){
            return GetRepo(connectionString,providerName).GetAll();
        }
        
        public static IQueryable<Resource> All(){
            return GetRepo().GetAll();
        }
        
        public static PagedList<Resource> GetPaged(string sortBy, int pageIndex, int pageSize,string connectionString, string providerName){
            return GetRepo(connectionString,providerName).GetPaged(sortBy, pageIndex, pageSize);
        }
        
         public static PagedList<Resource> GetPaged(string sortBy, int pageIndex, int pageSize){
            return GetRepo().GetPaged(sortBy, pageIndex, pageSize);
        }
        
        public static PagedList<Resource> GetPaged(int pageIndex, int pageSize, string connectionString, string providerName){
            return GetRepo(connectionString,providerName).GetPaged(pageIndex, pageSize);
        }
        
        public static PagedList<Resource> GetPaged(int pageIndex, int pageSize){
            return GetRepo().GetPaged(pageIndex, pageSize);
        }
        
        
        /// <summary>
        /// ReferenceEquals makes two nulls equal. The casts to object stop this operator from
        /// calling itself. Otherwise the result comes from Equals, which compares keys.
        /// </summary>
        public static bool  operator ==(Resource a, Resource b) {
            if (System.Object.ReferenceEquals(a, b))
                return true;
            if (((object)a == null) || ((object)b == null))
                return false;
            return a.Equals(b);
        }
        public static bool operator !=(Resource a, Resource b) { return !(a == b); }
        

        public string KeyName() {
            return "Id";
        }
        
        public object KeyValue() {
            return Id;
        }
        
        /// <summary>
        /// Null and DBNull leave the key unchanged. Other values are converted to long and set
        /// through the Id property found by reflection, so the setter marks Id dirty and raises
        /// PropertyChanged.
        /// </summary>
        public void SetKeyValue(object value) {
            if(value != null && value!=DBNull.Value) {
                var val = value.ChangeTypeTo<long>();
                this.GetType().GetProperty(KeyName()).SetValue(this, val, null);
            }
        }
        
        //a string representation to return
        public override string ToString()
        {          
            if(this.Name != null)
                return this.Name.ToString();
            else
                return base.ToString();
            }
            
            /// <summary>
            /// Id is a long, so KeyValue is never null and the choice depends on isNew. For
            /// example, two persisted records with Id 7 are equal, while a new record is equal only
            /// to itself.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj is Resource && this.KeyValue() != null && !this.isNew)
                {
                    return this.KeyValue().Equals(((Resource)obj).KeyValue());
                }
                else
                    return base.Equals(obj);
            }
            
            /// <summary>
            /// Follows the same rule as Equals: persisted records hash by key value, new ones by
            /// reference.
            /// </summary>
            public override int GetHashCode()
            {
                if (!this.isNew && this.KeyValue() != null)
                {
                    return this.KeyValue().GetHashCode();
                }
                else
                    return base.GetHashCode();
            }
            
            public string DescriptorValue() {
                if(this.Name != null)
                    return this.Name.ToString();
                else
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
            
            #region ' Columns '
            
            [SubSonicPrimaryKey]
            public long Id { 
            get { 
                return this.idDbColumn; 
            } 
                    set {
                        // Every column setter follows the same pattern: ignore an unchanged value,
                        // store it, add the column found by exact name in tbl to the dirty list
                        // once, then raise PropertyChanged.
                        if(this.idDbColumn != value) {
                    this.idDbColumn=value;
                    var col=this.tbl.Columns.SingleOrDefault(x => x.Name=="Id");
                    if(col != null) {
                        if(!this.GetDirtyColumns().Any(x => x.Name == col.Name)){
                            this.GetDirtyColumns().Add(col);
                        }
                    }
                            OnPropertyChanged("Id");
                }
            }
            }
            private long idDbColumn;
            
            
            
            /// <summary>
            /// SubSonicNullString and the 65535 length tell SubSonic how to map Name when it
            /// generates schema or queries.
            /// </summary>
            [SubSonicNullString]
        [SubSonicStringLength(65535)]
            public string Name { 
            get { 
                return this.nameDbColumn; 
            } 
                    set {
                        if(this.nameDbColumn != value) {
                    this.nameDbColumn=value;
                    var col=this.tbl.Columns.SingleOrDefault(x => x.Name=="Name");
                    if(col != null) {
                        if(!this.GetDirtyColumns().Any(x => x.Name == col.Name)){
                            this.GetDirtyColumns().Add(col);
                        }
                    }
                            OnPropertyChanged("Name");
                }
            }
            }
            private string nameDbColumn;
            
            
            
            
            /// <summary>
            /// DateTime.MinValue, the default, marks this as unset; Add replaces it with the
            /// current time.
            /// </summary>
            public DateTime CreatedOn { 
            get { 
                return this.createdOnDbColumn; 
            } 
                    set {
                        if(this.createdOnDbColumn != value) {
                    this.createdOnDbColumn=value;
                    var col=this.tbl.Columns.SingleOrDefault(x => x.Name=="CreatedOn");
                    if(col != null) {
                        if(!this.GetDirtyColumns().Any(x => x.Name == col.Name)){
                            this.GetDirtyColumns().Add(col);
                        }
                    }
                            OnPropertyChanged("CreatedOn");
                }
            }
            }
            private DateTime createdOnDbColumn;
            
            
            
            [SubSonicStringLength(255)]
            public string CreatedBy { 
            get { 
                return this.createdByDbColumn; 
            } 
                    set {
                        if(this.createdByDbColumn != value) {
                    this.createdByDbColumn=value;
                    var col=this.tbl.Columns.SingleOrDefault(x => x.Name=="CreatedBy");
                    if(col != null) {
                        if(!this.GetDirtyColumns().Any(x => x.Name == col.Name)){
                            this.GetDirtyColumns().Add(col);
                        }
                    }
                            OnPropertyChanged("CreatedBy");
                }
            }
            }
            private string createdByDbColumn;
            
            
            
            
            public DateTime ModifiedOn { 
            get { 
                return this.modifiedOnDbColumn; 
            } 
                    set {
                        if(this.modifiedOnDbColumn != value) {
                    this.modifiedOnDbColumn=value;
                    var col=this.tbl.Columns.SingleOrDefault(x => x.Name=="ModifiedOn");
                    if(col != null) {
                        if(!this.GetDirtyColumns().Any(x => x.Name == col.Name)){
                            this.GetDirtyColumns().Add(col);
                        }
                    }
                            OnPropertyChanged("ModifiedOn");
                }
            }
            }
            private DateTime modifiedOnDbColumn;
            
            
            
            [SubSonicStringLength(255)]
            public string ModifiedBy { 
            get { 
                return this.modifiedByDbColumn; 
            } 
                    set {
                        if(this.modifiedByDbColumn != value) {
                    this.modifiedByDbColumn=value;
                    var col=this.tbl.Columns.SingleOrDefault(x => x.Name=="ModifiedBy");
                    if(col != null) {
                        if(!this.GetDirtyColumns().Any(x => x.Name == col.Name)){
                            this.GetDirtyColumns().Add(col);
                        }
                    }
                            OnPropertyChanged("ModifiedBy");
                }
            }
            }
            private string modifiedByDbColumn;
            

            #endregion
            
            #region IActiveRecord support
            /// <summary>
            /// The case-insensitive name check keeps a ModifiedOn value the caller set explicitly;
            /// otherwise the timestamp is refreshed before the update query is built.
            /// </summary>
            public System.Data.Common.DbCommand GetUpdateCommand(){
                if(!dirtyColumns.Any(x=>x.Name.ToLower()=="modifiedon")) { ModifiedOn=DateTime.Now;}
                return this.ToUpdateQuery(db.Provider).GetCommand().ToDbCommand();
            }
            
            public System.Data.Common.DbCommand GetInsertCommand(){
                    return this.ToInsertQuery(db.Provider).GetCommand().ToDbCommand();
            }
            
            public System.Data.Common.DbCommand GetDeleteCommand(){
                return this.ToDeleteQuery(db.Provider).GetCommand().ToDbCommand();
            }
            
            public void Update(){
                this.Update(db.DataProvider);
            }
            
            public static void Update(IEnumerable<Resource> collection){
               GetRepo().Update(collection);
            }
            
            /// <summary>
            /// ModifiedBy is filled only when empty, but ModifiedOn is always set to now. Because
            /// of that, its setter normally marks ModifiedOn dirty, and the count check passes
            /// unless the new time equals the stored one.
            /// </summary>
            public void Update(IDataProvider provider){
                if(string.IsNullOrEmpty(ModifiedBy))ModifiedBy=Environment.UserInfo;
                ModifiedOn=DateTime.Now;
                
                if(dirtyColumns.Count > 0){
                    repo.Update(this, provider);
                }
           
                
            }
            
            public void Add(){
                Add(db.DataProvider);
            }
            
            /// <summary>
            /// Sets ModifiedBy before Update, so the empty check there keeps this username.
            /// </summary>
            public void Update(string username){
                ModifiedBy=username;
                this.Update();
            }
            
            public void Update(string username, IDataProvider provider){
                ModifiedBy=username;
                this.Update(provider);
            }
            
            /// <summary>
            /// CreatedBy and ModifiedBy are filled from Environment.UserInfo only when empty, so
            /// the username overloads keep their value, and ModifiedOn is always refreshed.
            /// </summary>
            public void Add(IDataProvider provider){
                if(CreatedOn == DateTime.MinValue) CreatedOn = DateTime.Now;
                if(String.IsNullOrEmpty(CreatedBy)) CreatedBy = Environment.UserInfo;
                ModifiedOn = DateTime.Now;
                if(String.IsNullOrEmpty(ModifiedBy)) ModifiedBy = Environment.UserInfo;
                // The key returned by the repository is stored through SetKeyValue, which marks Id
                // dirty. Clearing the list afterwards leaves it empty once the insert is done.
                SetKeyValue(repo.Add(this, provider));
                dirtyColumns.Clear();
                // After these flags change, Save on this instance goes to Update, and Equals and
                // GetHashCode start using the new key.
                SetIsNew(false);
                SetIsLoaded(true);
                
            }
            
            public void Add(string username){
                CreatedBy=username;
                Add();
            }
            
            public void Add(string username, IDataProvider provider){
                CreatedBy=username;
                Add(provider);
            }
            
            
            public void Save(){
                Save(db.DataProvider);
            }
            
            /// <summary>
            /// Each Save overload picks Add or Update from isNew alone and does not check the dirty
            /// list.
            /// </summary>
            public void Save(IDataProvider provider){
                if(isNew){
                    Add(provider);
                }else{
                     this.Update(provider);
                }
            }
            
            /// <summary>
            /// A new record gets the username as CreatedBy, and an existing one gets it as
            /// ModifiedBy.
            /// </summary>
            public void Save(string username){
                if(isNew){
                    Add(username);
                }else{
                    this.Update(username);
                }
            }
            public void Save(string username, IDataProvider provider){
                if(isNew){
                    Add(username,provider);
                }else{
                    this.Update(username,provider);
                }
            }
            
            /// <summary>
            /// Deletes by the current key value and returns the count reported by the repository;
            /// the parameterless overload throws that count away.
            /// </summary>
            public int Delete(IDataProvider provider) {
                var result=repo.Delete(this.KeyValue(), provider);
                return result;
            }
            
            public void Delete(){
                this.Delete(db.DataProvider);
            }
            
            /// <summary>
            /// Runs against the default database whatever connection this class was used with
            /// elsewhere.
            /// </summary>
            public static int  Delete(System.Linq.Expressions.Expression<Func<Resource, bool>> expression){
                var repo = GetRepo();
                return repo.DeleteMany(expression);
		
            }
            
            public void Load(IDataReader rdr){
                Load(rdr, true);
            }
            
            /// <summary>
            /// Reads only the first row. On success the record is marked persisted and loaded. A
            /// failure inside the reader's Load resets isLoaded and rethrows, and the rethrow skips
            /// the dispose below.
            /// </summary>
            public void Load(IDataReader rdr, bool closeReader){
                if(rdr.Read()){
                    try{
                        rdr.Load(this);
                        isNew=false;
                        isLoaded=true;
                    }catch{
                        isLoaded=false;
                        throw;
                    }
                }else{
                    //this will happen if the record requested was 
                    //not found - so we need to close the reader
                    isLoaded=false;
                }
                // Disposal happens both after a row was read and when no row came back; callers
                // that pass false keep ownership of the reader.
                if(closeReader)
                    rdr.Dispose();
            }
            #endregion
        }
}

using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.ComponentModel;
using SubSonic;
using SubSonic.Schema;
using SubSonic.DataProviders;
using SubSonic.Extensions;
using System.Data.Common;
using System.Linq.Expressions;
using SubSonic.SqlGeneration.Schema;
using SubSonic.Repository;
using SubSonic.Query;

namespace DataAccess.Entities{
    /// <summary>
    /// This is an ActiveRecord class which wraps the MatrixBiomaterial table.
    /// </summary>
    public class MatrixBiomaterial : IBasicRecord, IActiveRecord, INotifyPropertyChanged {

        #region Property change notification code
        
        public event PropertyChangedEventHandler PropertyChanged;
        
        protected virtual void OnPropertyChanged(string propertyName) {
            if (PropertyChanged != null) 
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
        
        #endregion
        
        #region ' Foreign Keys '

    private Biomaterial biomaterialDbColumn;

    /// <summary>
    /// Returns a Biomaterial ActiveRecord object related to this MatrixBiomaterial
    /// </summary>
    public Biomaterial Biomaterial
    {
        get
        {
            // Reloads whenever the cached object's Id no longer matches the column, so assigning
            // IdBiomaterial directly makes the next get re-query. While the cache is null, every
            // get issues a query.
            if(biomaterialDbColumn == null || biomaterialDbColumn.Id != idBiomaterialDbColumn)
                biomaterialDbColumn = Biomaterial.SingleOrDefault(x => x.Id == idBiomaterialDbColumn);
            return biomaterialDbColumn;
        }
        set
        {
            if(value == null)
            {
                this.IdBiomaterial = null;
                this.biomaterialDbColumn = null;

            }
            else
            {
                // The key is assigned through the property so the column is marked dirty and
                // PropertyChanged fires. The cache is still stale during that notification, so a
                // handler reading Biomaterial triggers a query.
                this.IdBiomaterial = value.Id;
                this.biomaterialDbColumn = value;
            }
        }
    }

    private ResultInterpretationMatrix matrixDbColumn;

    /// <summary>
    /// Returns a ResultInterpretationMatrix ActiveRecord object related to this MatrixBiomaterial
    /// </summary>
    public ResultInterpretationMatrix Matrix
    {
        get
        {
            if(matrixDbColumn == null || matrixDbColumn.Id != idMatrixDbColumn)
                matrixDbColumn = ResultInterpretationMatrix.SingleOrDefault(x => x.Id == idMatrixDbColumn);
            return matrixDbColumn;
        }
        set
        {
            if(value == null)
            {
            // IdMatrix is not nullable, so clearing the reference stores -1 rather than null. The
            // next get then queries for a matrix with Id -1.
            this.IdMatrix = -1;
                this.matrixDbColumn = null;

            }
            else
            {
                this.IdMatrix = value.Id;
                this.matrixDbColumn = value;
            }
        }
    }

    private Test testDbColumn;

    /// <summary>
    /// Returns a Test ActiveRecord object related to this MatrixBiomaterial
    /// </summary>
    public Test Test
    {
        get
        {
            if(testDbColumn == null || testDbColumn.Id != idTestDbColumn)
                testDbColumn = Test.SingleOrDefault(x => x.Id == idTestDbColumn);
            return testDbColumn;
        }
        set
        {
            if(value == null)
            {
            // IdTest is not nullable either, so clearing the reference stores -1.
            this.IdTest = -1;
                this.testDbColumn = null;

            }
            else
            {
                this.IdTest = value.Id;
                this.testDbColumn = value;
            }
        }
    }

    #endregion
        
        #region Exists Methods Declaration
        public static bool Exists(Expression<Func<MatrixBiomaterial,bool>> expression,string connectionString,string providerName) 
        {
            // Any is applied to the repository query, so the predicate must be one SubSonic can
            // translate to SQL.
            return All(connectionString,providerName).Any(expression);
        }
        public static bool Exists(Expression<Func<MatrixBiomaterial,bool>> expression) 
        {
            return All().Any(expression);
        }
        #endregion
        
        #region Find Methods Declaration
        public static IList<MatrixBiomaterial> Find(Expression<Func<MatrixBiomaterial, bool>> expression) {
            var repo=GetRepo();
            // Find runs the query at once and returns a list, whereas All returns a deferred
            // query.
            return repo.Find(expression).ToList();
        }
        public static IList<MatrixBiomaterial> Find(Expression<Func<MatrixBiomaterial, bool>> expression, string connectionString,string providerName) {
            var repo=GetRepo(connectionString, providerName);
            return repo.Find(expression).ToList();
        }
        #endregion
        
        #region All&GetPaged
        public static IQueryable<MatrixBiomaterial> All(string connectionString,string providerName) {
            return GetRepo(connectionString, providerName).GetAll();
        }
        public static IQueryable<MatrixBiomaterial> All() {
            return GetRepo().GetAll();
        }
        /// <summary>
        /// sortBy names the column to order by, and pageIndex and pageSize are passed unchanged to
        /// the repository.
        /// </summary>
        public static PagedList<MatrixBiomaterial> GetPaged(string sortBy, int pageIndex, int pageSize, string connectionString,string providerName) {
            return GetRepo(connectionString, providerName).GetPaged(sortBy, pageIndex, pageSize);
        }
        public static PagedList<MatrixBiomaterial> GetPaged(string sortBy, int pageIndex, int pageSize) {
            return GetRepo().GetPaged(sortBy,pageIndex,pageSize);
        }
        public static PagedList<MatrixBiomaterial> GetPaged(int pageIndex, int pageSize, string connectionString,string providerName) {
            return GetRepo(connectionString, providerName).GetPaged(pageIndex,pageSize);
        }
        public static PagedList<MatrixBiomaterial> GetPaged(int pageIndex, int pageSize){
            return GetRepo().GetPaged(pageIndex,pageSize);
        }
        #endregion

        #region Operators

        /// <summary>
        /// Records that are not new compare by key, so two separately loaded copies of the same row
        /// are equal; two new records are equal only if they are the same instance.
        /// </summary>
        public static bool operator ==(MatrixBiomaterial a, MatrixBiomaterial b) {
       		if (object.ReferenceEquals(a, b))
			{
				return true;
			}

			// If one is null, but not both, return false.
            if (((object) a == null) || ((object) b == null))
            {
                return false;
            }
            
            return (a.Equals(b));

        }
        
        public static bool operator !=(MatrixBiomaterial a, MatrixBiomaterial b) {
            return !(a == b);
        }
     
  		#endregion
  
        #region IDescribable Members

        public string KeyName() {
            return "Id";
        }

        public object KeyValue() {
            return Id;
        }

        /// <summary>
        /// Null and DBNull leave the key unchanged. Any other value is converted to long, e.g. a
        /// decimal 42 from an insert becomes 42L.
        /// </summary>
        public void SetKeyValue(object value) {
            if (value != null && value != DBNull.Value) {
                var convertedValue = value.ChangeTypeTo<long>();
                // Going through the property named by KeyName marks Id dirty and raises
                // PropertyChanged, as a normal assignment would.
                GetType().GetProperty(KeyName()).SetValue(this, convertedValue, null);
            }
        }

        /// <summary>
        /// The text form is the matrix key, not the record's own Id, so different rows can print
        /// the same.
        /// </summary>
        public override string ToString() {
            return this.IdMatrix.ToString();
        }

        #endregion
        
        #region Shortcuts
        /// <summary>
        /// Only this record's newness is checked, so a saved record can equal a new one whose Id
        /// happens to match.
        /// </summary>
        public override bool Equals(object obj)
        {
            // 2 records with the same key are equal
            if ((obj is MatrixBiomaterial) && (KeyValue() != null) && (!isNew)) {
                return KeyValue().Equals(((MatrixBiomaterial)obj).KeyValue());
            } else {
                return base.Equals(obj);
            }
        }

        /// <summary>
        /// The hash switches from identity to the key once the record stops being new, so an
        /// instance used as a hash set entry or dictionary key before Add will not be found after
        /// it.
        /// </summary>
        public override int GetHashCode() {
            // Called if two objects need to share the same key
            if ((!isNew) && (KeyValue() != null)) {
                return KeyValue().GetHashCode();
            } else {
                return base.GetHashCode();
            }
        }

        /// <summary>
        /// The descriptor is also IdMatrix, matching DescriptorColumn below.
        /// </summary>
        public string DescriptorValue() {
            return this.IdMatrix.ToString();
        }

        public string DescriptorColumn() {
            return "IdMatrix";
        }

        public static string GetKeyColumn() {
            return "Id";
        }

        public static string GetDescriptorColumn() {
            return "IdMatrix";
        }

        #endregion

        #region ' Embedded properties '

    private bool isNew;

    private bool isLoaded;

    protected readonly ROTOR_DB_dboDB db;

    private ITable tbl;

    private IRepository<MatrixBiomaterial> repo;

    private System.Collections.Generic.List<IColumn> dirtyColumns;

    private long idDbColumn;

    private long idMatrixDbColumn;

    private long idTestDbColumn;

    private long? idBiomaterialDbColumn;

    /// <summary>
    /// Gets or sets the Id.
    /// </summary>
    /// <value>The Id.</value>
    [SubSonicPrimaryKey()]
    public long Id
    {
        get
        {
            return idDbColumn;
        }

        set
        {
            // Assigning the current value neither dirties the column nor raises PropertyChanged.
            if(idDbColumn != value)
            {
                idDbColumn = value;

                // Dirty columns are tracked by name, at most once each. If the table has no such
                // column, the change is still notified but not saved by Update.
                var col = this.tbl.Columns.SingleOrDefault(x => x.Name == $"Id");

                if(col != null)
                {
                    if(!this.GetDirtyColumns().Any(x => x.Name==col.Name))
                    {
                        this.GetDirtyColumns().Add(col);
                    }
                }
                this.OnPropertyChanged("Id");
            }
        }
    }

    /// <summary>
    /// Gets or sets the IdMatrix.
    /// </summary>
    /// <value>The IdMatrix.</value>
    public long IdMatrix
    {
        get
        {
            return idMatrixDbColumn;
        }

        set
        {
            if(idMatrixDbColumn != value)
            {
                idMatrixDbColumn = value;

                var col = this.tbl.Columns.SingleOrDefault(x => x.Name == $"IdMatrix");

                if(col != null)
                {
                    if(!this.GetDirtyColumns().Any(x => x.Name==col.Name))
                    {
                        this.GetDirtyColumns().Add(col);
                    }
                }
                this.OnPropertyChanged("IdMatrix");
            }
        }
    }

    /// <summary>
    /// Gets or sets the IdTest.
    /// </summary>
    /// <value>The IdTest.</value>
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
                idTestDbColumn = value;

                var col = this.tbl.Columns.SingleOrDefault(x => x.Name == $"IdTest");

                if(col != null)
                {
                    if(!this.GetDirtyColumns().Any(x => x.Name==col.Name))
                    {
                        this.GetDirtyColumns().Add(col);
                    }
                }
                this.OnPropertyChanged("IdTest");
            }
        }
    }

    /// <summary>
    /// Gets or sets the IdBiomaterial.
    /// </summary>
    /// <value>The IdBiomaterial.</value>
    public long? IdBiomaterial
    {
        get
        {
            return idBiomaterialDbColumn;
        }

        set
        {
            // Lifted comparison: null against null counts as unchanged, and null against a value
            // counts as changed.
            if(idBiomaterialDbColumn != value)
            {
                idBiomaterialDbColumn = value;

                var col = this.tbl.Columns.SingleOrDefault(x => x.Name == $"IdBiomaterial");

                if(col != null)
                {
                    if(!this.GetDirtyColumns().Any(x => x.Name==col.Name))
                    {
                        this.GetDirtyColumns().Add(col);
                    }
                }
                this.OnPropertyChanged("IdBiomaterial");
            }
        }
    }

    #endregion
        
        #region Database Commands

        public System.Data.Common.DbCommand GetUpdateCommand() { 
            return this.ToUpdateQuery<MatrixBiomaterial>(db.Provider).GetCommand().ToDbCommand();
        }

        public System.Data.Common.DbCommand GetInsertCommand() { 
            return this.ToInsertQuery<MatrixBiomaterial>(db.Provider).GetCommand().ToDbCommand();
        }

        public System.Data.Common.DbCommand GetDeleteCommand() { 
            return this.ToDeleteQuery<MatrixBiomaterial>(db.Provider).GetCommand().ToDbCommand();
        } 
        #endregion

        #region Save/Update/Delete/Load Methods

        /// <summary>
        /// Updates (Saves) the record
        /// </summary>
        public void Update() {
            this.Update(db.DataProvider);
        }
        
        public static void Update(IEnumerable<MatrixBiomaterial> collection) {
            var repo=GetRepo();
            repo.Update(collection);
        }

        /// <summary>
        /// Updates (saves) the record using the specified provider.
        /// </summary>
        /// <param name="provider">The provider.</param>
        public void Update(IDataProvider provider) { 
            // Nothing is sent when no column has changed since this instance was created.
            if (dirtyColumns.Count > 0) { 
                repo.Update(this, provider); 
            } 
        }


        /// <summary>
        /// Saves the record
        /// </summary>
        public void Add() {
            this.Add(db.DataProvider);
        }

        /// <summary>
        /// Adds the record using the specified provider.
        /// </summary>
        /// <param name="provider">The provider.</param>
        public void Add(IDataProvider provider) {
            // repo.Add returns the generated key. It is written through the Id setter, and
            // clearing isNew makes later Save calls go to Update.
            this.SetKeyValue(repo.Add(this, provider));
            dirtyColumns.Clear();
            this.isNew = false;
            this.isLoaded=true;
        }
        
        /// <summary>
        /// Inserts if the record is new, otherwise Updates the record 
        /// </summary>
        public void Save() {
            this.Save(db.DataProvider);
        }

        /// <summary>
        /// Inserts if the record is new, otherwise Updates the record 
        /// </summary>
        /// <param name="provider">The provider.</param>
        public void Save(IDataProvider provider) {
            if (this.isNew) {
                this.Add(provider);
            } else {
                this.Update(provider);
            }
        }

        /// <summary>
        /// Deletes record from database where the value in the primary KEY column equals the current value of that property. 
        /// </summary>
        /// <param name="provider">The provider.</param>
        public int Delete(IDataProvider provider)
        {
            // The delete runs through the repository created in the constructor, on the given
            // provider, and matches on the current Id.
            var result=repo.Delete(this.KeyValue(), provider);
            return result;
        }

        /// <summary>
        /// Deletes the record by its primary key
        /// </summary>
        public void Delete(){
            this.Delete(db.DataProvider);
        }

        /// <summary>
        /// Deletes many records based on a passed in lambda expression
        /// </summary>
        /// <param name="expression">The expression.</param>
        /// <returns></returns>
        public static int Delete(Expression<Func<MatrixBiomaterial,bool>> expression)
        {
            var repo=GetRepo();
            return repo.DeleteMany(expression);
        }

        /// <param name="rdr">IDataReader</param>
        public void Load(IDataReader rdr) {
            Load(rdr, true);
        }

        /// <param name="rdr">An open IDataReader</param>
        /// <param name="closeReader">wether or not to close the reader. Only set to false if you want to reader to stay open for more reads</param>
        public void Load(IDataReader rdr, bool closeReader) {

            // Only the first row is read. With no row the record is marked not loaded and its
            // isNew flag is left as it was.
            if (rdr.Read()) {
                try {
                    rdr.Load(this);
                    // Set your flags if your container isn't implicitly or explicitly tracking them
                    this.isNew = false;
                    this.isLoaded = true;
                } catch {
                    this.isLoaded = false;
                    // Rethrowing skips the disposal below, so after a mapping error the caller
                    // still owns the reader.
                    throw;
                }
            } else {
                this.isLoaded = false;
            }            

            // tell the reader to close once complete
            if (closeReader == true)
            {
                // The reader is disposed whether or not a row was found. Pass false to keep it
                // open for more rows.
                rdr.Dispose();
            }
        }

        #endregion

        #region IActiveRecord Members
        
        /// <summary>
        /// Determines whether this instance is new.
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if this instance is new; otherwise, <c>false</c>.
        /// </returns>
        public bool IsNew() {
            return this.isNew;
        }

        /// <summary>
        /// Used for calling IsNew from a sorted list
        /// </summary>
        [SubSonicIgnore]
        public bool IsNewProperty {
            get {
                return this.isNew;
            }
        }

        /// <summary>
        /// Sets the is new.
        /// </summary>
        /// <param name="state">if set to <c>true</c> [state].</param>
        public void SetIsNew(bool state) {
            isNew=state;
        }

        /// <summary>
        /// Determines whether this instance is loaded.
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if this instance is loaded; otherwise, <c>false</c>.
        /// </returns>
        public bool IsLoaded() {
            return this.isLoaded;
        }

        /// <summary>
        /// Sets the is loaded.
        /// </summary>
        /// <param name="state">if set to <c>true</c> [state].</param>
        public void SetIsLoaded(bool state) {
            this.isLoaded=state;
        }
        /// <summary>
        /// Determines whether any column is dirty.
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if any column is dirty; otherwise, <c>false</c>.
        /// </returns>
        public bool IsDirty() {
            return (dirtyColumns.Count > 0);
        }        
            
        /// <summary>
        /// Returns a list of columns that are dirty.
        /// </summary>
        /// <returns></returns>
        public List<IColumn> GetDirtyColumns() {
            return dirtyColumns;
        }
        #endregion

        #region Columns Struct
        public IList<IColumn> Columns {
            get {
                return this.tbl.Columns;
            }
        }

    #endregion

        #region Schema Accessor
		
        /// <summary>
        /// Every setter reads tbl and the dirty list, so both must exist before any property is
        /// assigned. Callers must set repo first because GetTable comes from it.
        /// </summary>
        private void Init(){
			this.dirtyColumns=new List<SubSonic.Schema.IColumn>();
            this.tbl=this.repo.GetTable();
            // Instances start as new, so Save inserts until a load or Add clears the flag.
            SetIsNew(true);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MatrixBiomaterial"/> class.
        /// </summary>
        /// <param name="connectionString">connection string name</param>
        /// <param name="providerName">Name of the provider.</param>
        public MatrixBiomaterial(string connectionString,string providerName){
        
            db=new ROTOR_DB_dboDB(connectionString,providerName);
            repo=new SubSonic.Repository.SubSonicRepository<MatrixBiomaterial>(db);
            Init();
        }

        public MatrixBiomaterial(){

            db=new ROTOR_DB_dboDB();
            repo=new SubSonic.Repository.SubSonicRepository<MatrixBiomaterial>(db);
            Init();
        }
        public MatrixBiomaterial(Expression<Func<MatrixBiomaterial,bool>> expression) : this() {

            
            // The loaded flag records whether a row matched the expression.
            this.SetIsLoaded(this.repo.Load<MatrixBiomaterial>(this, expression));

        }
        internal static IRepository<MatrixBiomaterial> GetRepo(string connectionString, string providerName) {
            ROTOR_DB_dboDB db;
            // An empty or null connection string selects the default database, and providerName is
            // then ignored.
            if(string.IsNullOrEmpty(connectionString))
                db=new ROTOR_DB_dboDB();
            else
                db=new ROTOR_DB_dboDB(connectionString, providerName);
            IRepository<MatrixBiomaterial> repo=new SubSonicRepository<MatrixBiomaterial>(db);
            return repo;
        }
        
        internal static IRepository<MatrixBiomaterial> GetRepo() {
            // Empty strings select the default database in GetRepo.
            return GetRepo("","");
        }
  
        private static MatrixBiomaterial SingleOrDefault(IRepository<MatrixBiomaterial> repo, Expression<Func<MatrixBiomaterial,bool>> expression) {
            // Takes the first match and does not require the match to be unique.
            var result=repo.Find(expression).FirstOrDefault();
            if (result != null) {
                // Marking the result loaded and not new makes Save update it rather than insert a
                // copy.
                result.SetIsLoaded(true);
                result.SetIsNew(false);
                return result;
            }
            return null;
     
        }
        public static MatrixBiomaterial SingleOrDefault(Expression<Func<MatrixBiomaterial, bool>> expression) {
            var repo=GetRepo();
           return SingleOrDefault(repo, expression);
        }
        public static MatrixBiomaterial SingleOrDefault(Expression<Func<MatrixBiomaterial, bool>> expression,string connectionString,string providerName) {
            var repo=GetRepo(connectionString, providerName);
            return SingleOrDefault(repo, expression);
        }        
        private static MatrixBiomaterial SingleOrNew(IRepository<MatrixBiomaterial> repo, Expression<Func<MatrixBiomaterial,bool>> expression) {
            var result=repo.Find(expression).FirstOrDefault();
            if (result != null) {
                result.SetIsLoaded(true);
                result.SetIsNew(false);
                return result;
            }
            // The fresh instance uses the default database even when another connection was
            // searched, and none of the values in the expression are copied into it.
            result=new MatrixBiomaterial();
            return result;
        }
        public static MatrixBiomaterial SingleOrNew(Expression<Func<MatrixBiomaterial, bool>> expression) {
            var repo=GetRepo();
           return SingleOrNew(repo, expression);
        }
        public static MatrixBiomaterial SingleOrNew(Expression<Func<MatrixBiomaterial, bool>> expression,string connectionString,string providerName) {
            var repo=GetRepo(connectionString, providerName);
            return SingleOrNew(repo, expression);
        }   
        	
        #endregion
        }
}

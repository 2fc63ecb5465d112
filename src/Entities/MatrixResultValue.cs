using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Common;
using System.Linq;
using SubSonic.DataProviders;
using System.Data;
using SubSonic.Extensions;
using SubSonic.Linq.Structure;
using SubSonic.Repository;
using SubSonic.Schema;
using SubSonic.SqlGeneration.Schema;
namespace DataAccess.Entities{
    /// <summary>
    /// Active Record class for the MATRIX_RESULTS_VALUES table.
    /// </summary>
    public class MatrixResultValue : IBasicRecord, SubSonic.Schema.IActiveRecord, ILogRecord, INotifyPropertyChanged
    {                
        /// <summary>
        /// This event is raised only by the property setters, and only when a value actually
        /// changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)

                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
	    
        bool isNew;
        /// <summary>
        /// Returns a flag indicating if this object is an empty default instance that has not been stored yet.
        /// </summary>
        public bool IsNew()
        {
           return isNew; 
        }
        /// <summary>
        /// Property indicating if this object is an empty default instance that has not been stored yet.
        /// </summary>
        [SubSonicIgnore]
        public bool IsNewProperty
        {
           get { return isNew; }
        }
        public void SetIsNew(bool state)
        {
            isNew = state;
        }
        
        bool isLoaded;
        /// <summary>
        /// Returns a flag indicating if this object has been loaded from the database.
        /// </summary>
        public bool IsLoaded()
        {
           return isLoaded; 
        }
        public void SetIsLoaded(bool state)
        {
            isLoaded = state;
        }
        
        List<IColumn> dirtyColumns;
                
        /// <summary>
        /// Returns a flag indicating if this object has been changed since loading.
        /// </summary>
        public bool IsDirty()
        {
           // This is true after any real property change, including the audit stamps made by Add
           // and Update.
           return dirtyColumns.Count > 0;
        }

        /// <summary>
        /// Returns the <see cref="List{IColumn}" /> of columns that have been changed since loading.
        /// </summary>
        public List<IColumn> GetDirtyColumns()
        {
            return dirtyColumns;
        }
        
        /// <summary>
        /// The internal reference to the <see cref="ROTOR_DB_dboDB" />.
        /// </summary>
        protected readonly ROTOR_DB_dboDB db;
        private SubSonic.Schema.ITable tbl;
        
        /// <summary>
        /// Return the <see cref="IColumn" />s used by this class.
        /// </summary>
        public IList<IColumn> Columns
        {
            get{ return tbl.Columns; }
        }

        IRepository<MatrixResultValue> repo;

        void Init()
        {
            // The dirty list and table must exist before any property setter runs, because every
            // setter reads both.
            dirtyColumns = new List<IColumn>();
            // The table schema comes from the repository, so repo has to be assigned before Init
            // is called.
            tbl = repo.GetTable();
            SetIsNew(true);
        }
        
        /// <summary>
        /// Creates a new <see cref="MatrixResultValue" /> Active Record object.
        /// </summary>
        public MatrixResultValue(string connectionString, string providerName)
        {
            db = new ROTOR_DB_dboDB(connectionString, providerName);
            repo = new SubSonicRepository<MatrixResultValue>(db);
			Init();
        }

        /// <summary>
        /// Creates a new <see cref="MatrixResultValue" /> Active Record object.
        /// </summary>
        public MatrixResultValue()
        {
            db = new ROTOR_DB_dboDB();
			repo = new SubSonicRepository<MatrixResultValue>(db);
			Init();
        }

        /// <summary>
        /// Creates a new <see cref="MatrixResultValue" /> Active Record object.
        /// </summary>
		/// <param name="expression">A <see cref="System.Linq.Expressions.Expression" /> used to match this instance of <see cref="MatrixResultValue" />.</param>
        public MatrixResultValue(System.Linq.Expressions.Expression<Func<MatrixResultValue, bool>> expression) : this()
        {
            // this() has already run Init, so the dirty list and table exist before the load fills
            // this instance.
            SetIsLoaded(repo.Load<MatrixResultValue>(this, expression));
            if (isLoaded)
            {
                SetIsNew(false);
				
            }
        }
		
        /// <summary>
        /// Creates a new <see cref="IRepository{MatrixResultValue}"/>.
        /// </summary>
        /// <returns>A <see cref="SubSonicRepository{MatrixResultValue}" />.</returns>
        internal static IRepository<MatrixResultValue> GetRepo(string connectionString, string providerName)
        {
            ROTOR_DB_dboDB db;
            // A null or empty connection string selects the default connection, and providerName
            // is ignored in that case.
            if (string.IsNullOrEmpty(connectionString))
            {
                db = new ROTOR_DB_dboDB();
            }
            else
            {
                db = new ROTOR_DB_dboDB(connectionString, providerName);
            }
            IRepository<MatrixResultValue> repo = new SubSonicRepository<MatrixResultValue>(db);
            return repo;
        }
        
        /// <summary>
        /// Creates a new <see cref="IRepository{MatrixResultValue}"/> on the default connection.
        /// </summary>
        /// <returns>A <see cref="SubSonicRepository{MatrixResultValue}" />.</returns>
        internal static IRepository<MatrixResultValue> GetRepo()
        {
 			// Empty strings take the default-connection branch of the overload above.
 			return GetRepo("", "");
        }
		
        private static MatrixResultValue SingleOrDefault(IRepository<MatrixResultValue> repo, System.Linq.Expressions.Expression<Func<MatrixResultValue, bool>> expression)
        {
            // The first match is taken, and no check is made that only one row matches.
            MatrixResultValue single = repo.Find(expression).FirstOrDefault();
            if(single!=null){
                // The flags are marked so that a later Save on the result runs an update rather
                // than an insert.
                single.SetIsLoaded(true);
                single.SetIsNew(false);
                return single;
            }
            return null;
        }
        
        /// <summary>
        /// Returns a <see cref="MatrixResultValue" /> Single instance filled with the appropriate data.
        /// </summary>
        /// <param name="expression">A <see cref="System.Linq.Expressions.Expression" /> used to match this instance of <see cref="MatrixResultValue" />.</param>
        /// <returns>The first matching <see cref="MatrixResultValue" />, or null if none is found.</returns>
        public static MatrixResultValue SingleOrDefault(System.Linq.Expressions.Expression<Func<MatrixResultValue, bool>> expression)
        {
            IRepository<MatrixResultValue> repo = GetRepo();
            return SingleOrDefault(repo, expression);
        }

		/// <summary>
		/// Returns a <see cref="MatrixResultValue" /> Single instance filled with the appropriate data.
        /// </summary>
        /// <param name="expression">A <see cref="System.Linq.Expressions.Expression" /> used to match this instance of <see cref="MatrixResultValue" />.</param>
		/// <param name="connectionString">Connection string name from config.</param>
		/// <param name="providerName">Your data provider name.</param>
        /// <returns>The first matching <see cref="MatrixResultValue" />, or null if none is found.</returns>
        public static MatrixResultValue SingleOrDefault(System.Linq.Expressions.Expression<Func<MatrixResultValue, bool>> expression, string connectionString, string providerName)
        {
            IRepository<MatrixResultValue> repo = GetRepo(connectionString, providerName);
            return SingleOrDefault(repo, expression);
        }
		
        private static MatrixResultValue SingleOrNew(IRepository<MatrixResultValue> repo, System.Linq.Expressions.Expression<Func<MatrixResultValue, bool>> expression)
        {
            MatrixResultValue single = repo.Find(expression).FirstOrDefault();

            if(single!=null){
                single.SetIsLoaded(true);
                single.SetIsNew(false);
                return single;
            }
            else
            {
                // When nothing matches, the new instance always uses the default connection, even
                // when the caller gave a connection string.
                single = new MatrixResultValue();
            }
            return single;
        }
        
        /// <summary>
        /// Returns a <see cref="MatrixResultValue" /> Single instance filled with the appropriate data or an empty instance if none is found.
        /// </summary>
        /// <param name="expression">A <see cref="System.Linq.Expressions.Expression" /> used to match this instance of <see cref="MatrixResultValue" />.</param>
        /// <returns>The first matching <see cref="MatrixResultValue" />, or a new instance if none is found.</returns>
        public static MatrixResultValue SingleOrNew(System.Linq.Expressions.Expression<Func<MatrixResultValue, bool>> expression)
        {
            IRepository<MatrixResultValue> repo = GetRepo();
            return SingleOrNew(repo, expression);
        }

		/// <summary>
		/// Returns a <see cref="MatrixResultValue" /> Single instance filled with the appropriate data or an empty instance if none is found.
        /// </summary>
        /// <param name="expression">A <see cref="System.Linq.Expressions.Expression" /> used to match this instance of <see cref="MatrixResultValue" />.</param>
		/// <param name="connectionString">Connection string name from config.</param>
		/// <param name="providerName">Your data provider name.</param>
        /// <returns>The first matching <see cref="MatrixResultValue" />, or a new instance if none is found.</returns>
        public static MatrixResultValue SingleOrNew(System.Linq.Expressions.Expression<Func<MatrixResultValue, bool>> expression, string connectionString, string providerName)
        {
            IRepository<MatrixResultValue> repo = GetRepo(connectionString, providerName);
            return SingleOrNew(repo, expression);
        }

        /// <summary>
        /// Determines whether any <see cref="MatrixResultValue" /> matches the expression.
        /// </summary>
        /// <param name="expression">A <see cref="System.Linq.Expressions.Expression" /> used to match this instance of <see cref="MatrixResultValue" />.</param>
        /// <returns>An <see cref="System.Boolean" /> true/false result.</returns>
        public static bool Exists(System.Linq.Expressions.Expression<Func<MatrixResultValue, bool>> expression, string connectionString, string providerName)
        {
            // Any is applied to the query, so the repository's provider evaluates the expression
            // rather than loading every row.
            return All(connectionString, providerName).Any(expression);
        }
        
        /// <summary>
        /// Determines whether any <see cref="MatrixResultValue" /> matches the expression.
        /// </summary>
        /// <param name="expression">A <see cref="System.Linq.Expressions.Expression" /> used to match this instance of <see cref="MatrixResultValue" />.</param>
        /// <returns>An <see cref="System.Boolean" /> true/false result.</returns>
        public static bool Exists(System.Linq.Expressions.Expression<Func<MatrixResultValue, bool>> expression)
        {
            return All().Any(expression);
        }

        /// <summary>
        /// Returns a <see cref="MatrixResultValue" /> Collection from the database.
        /// </summary>
        /// <param name="expression">A <see cref="System.Linq.Expressions.Expression" /> used to match this instance of <see cref="MatrixResultValue" />.</param>
        /// <returns>A <see cref="MatrixResultValue" /> Collection.</returns>
        public static IList<MatrixResultValue> Find(System.Linq.Expressions.Expression<Func<MatrixResultValue, bool>> expression)
        {
            IRepository<MatrixResultValue> repo = GetRepo();
            // ToList runs the query at once on the default connection, so the result no longer
            // depends on the repository.
            return repo.Find(expression).ToList();
        }
        
		/// <summary>
		/// Returns a <see cref="MatrixResultValue" /> Collection from the database.
		/// </summary>
        /// <param name="expression">A <see cref="System.Linq.Expressions.Expression" /> used to match this instance of <see cref="MatrixResultValue" />.</param>
		/// <param name="connectionString">Connection string name from config.</param>
		/// <param name="providerName">Your data provider name.</param>
		/// <returns>A <see cref="MatrixResultValue" /> Collection.</returns>
        public static IList<MatrixResultValue> Find(System.Linq.Expressions.Expression<Func<MatrixResultValue, bool>> expression, string connectionString, string providerName)
        {
            IRepository<MatrixResultValue> repo = GetRepo(connectionString, providerName);
            return repo.Find(expression).ToList();
        }
        
        /// <summary>
        /// Returns a <see cref="IQueryable" /> collection of class.
        /// </summary>
        /// <returns>A <see cref="IQueryable{MatrixResultValue}" />.</returns>
        public static IQueryable<MatrixResultValue> All(string connectionString, string providerName)
        {
			return GetRepo(connectionString, providerName).GetAll();
        }
        /// <summary>
        /// Returns a <see cref="IQueryable" /> collection of class.
        /// </summary>
        /// <returns>A <see cref="IQueryable{MatrixResultValue}" />.</returns>
        public static IQueryable<MatrixResultValue> All()
        {
			return GetRepo().GetAll();
        }
		
		/// <summary>
		/// Returns a <see cref="PagedList{MatrixResultValue}" /> collection.
		/// </summary>
        /// <param name="sortBy">Simple string value.</param>
        /// <param name="pageIndex">An <see cref="System.Int32" /> that represents the index of the current page you are requesting.</param>
        /// <param name="pageSize">An <see cref="System.Int32" /> that represents the size of the page you are requesting.</param>
		/// <param name="connectionString">Connection string name from config.</param>
		/// <param name="providerName">Your data provider name.</param>
        /// <returns>An <see cref="PagedList{MatrixResultValue}" />.</returns>
		public static PagedList<MatrixResultValue> GetPaged(string sortBy, int pageIndex, int pageSize, string connectionString, string providerName)
        {
            // Each call builds a new repository, and nothing is kept between page requests.
            return GetRepo(connectionString, providerName).GetPaged(sortBy, pageIndex, pageSize);
        }

		/// <summary>
		/// Returns a <see cref="PagedList{MatrixResultValue}" /> collection.
		/// </summary>
        /// <param name="sortBy">Simple string value.</param>
        /// <param name="pageIndex">An <see cref="System.Int32" /> that represents the index of the current page you are requesting.</param>
        /// <param name="pageSize">An <see cref="System.Int32" /> that represents the size of the page you are requesting.</param>
        /// <returns>An <see cref="PagedList{MatrixResultValue}" />.</returns>
        public static PagedList<MatrixResultValue> GetPaged(string sortBy, int pageIndex, int pageSize)
        {
            return GetRepo().GetPaged(sortBy, pageIndex, pageSize); 
        }




		/// <summary>
		/// Returns a <see cref="PagedList{MatrixResultValue}" /> collection.
		/// </summary>
        /// <param name="pageIndex">An <see cref="System.Int32" /> that represents the index of the current page you are requesting.</param>
        /// <param name="pageSize">An <see cref="System.Int32" /> that represents the size of the page you are requesting.</param>
		/// <param name="connectionString">Connection string name from config.</param>
		/// <param name="providerName">Your data provider name.</param>
        /// <returns>An <see cref="PagedList{MatrixResultValue}" />.</returns>
		public static PagedList<MatrixResultValue> GetPaged(int pageIndex, int pageSize, string connectionString, string providerName)
        {
            return GetRepo(connectionString, providerName).GetPaged(pageIndex, pageSize);
        }
        
		/// <summary>
		/// Returns a <see cref="PagedList{MatrixResultValue}" /> collection.
		/// </summary>
        /// <param name="pageIndex">An <see cref="System.Int32" /> that represents the index of the current page you are requesting.</param>
        /// <param name="pageSize">An <see cref="System.Int32" /> that represents the size of the page you are requesting.</param>
        /// <returns>An <see cref="PagedList{MatrixResultValue}" />.</returns>
        public static PagedList<MatrixResultValue> GetPaged(int pageIndex, int pageSize)
        {
            return GetRepo().GetPaged(pageIndex, pageSize); 
        }


		/// <summary>
		/// Compares this <see cref="MatrixResultValue" /> instance with a specified object and indicates whether they are equal.
		/// </summary>
        /// <param name="a">A object that represents the left operand of the comparison.</param>
        /// <param name="b">A object that represents the right operand of the comparison.</param>
        /// <returns>An <see cref="System.Boolean" /> that represents whether or not the objects are equal.</returns>
        public static bool operator ==(MatrixResultValue a, MatrixResultValue b)
        {
            if (ReferenceEquals(a, b))
            {
                return true;
            }
            // The casts to object keep these null checks from calling this operator again and
            // recursing.
            if ((object)a == null || (object)b == null)
            {
                return false;
            }
            return a.Equals(b);
        }
		
		/// <summary>
		/// Compares this <see cref="MatrixResultValue" /> instance with a specified object and indicates whether they are not equal.
		/// </summary>
        /// <param name="a">A object that represents the left operand of the comparison.</param>
        /// <param name="b">A object that represents the right operand of the comparison.</param>
        /// <returns>An <see cref="System.Boolean" /> that represents whether or not the objects are different.</returns>
        public static bool operator !=(MatrixResultValue a, MatrixResultValue b)
        {
            return !(a == b);
        }

            #region Foreign Keys        
        
        private EnumerableValue availableValueDbColumn;
        public EnumerableValue AvailableValue
        {
            get 
			{
                // The lookup runs only when the key has a value and the cache is empty or holds
                // another row. Each lookup is a separate query.
                if(idAvailableValueDbColumn.HasValue
                   && (availableValueDbColumn==null 
                   || availableValueDbColumn.Id!=idAvailableValueDbColumn)){
				    availableValueDbColumn = DataAccess.Entities.EnumerableValue.SingleOrDefault(x => x.Id==this.idAvailableValueDbColumn);
                }
                return availableValueDbColumn;
            }
            set {
                if(value == null){
                    // Clearing the reference writes a null key.
                    this.IdAvailableValue = null;
                    availableValueDbColumn = null;
                }
                else{
                    this.IdAvailableValue = value.Id;
                    availableValueDbColumn = value;
                }
            }
        }
        
        private MatrixRecord matrixRecordDbColumn;
        public MatrixRecord MatrixRecord
        {
            get 
			{
                // This key is not nullable, so the lookup runs whenever the cache is empty. If no
                // row matches, every read queries again.
                if(matrixRecordDbColumn==null 
                   || matrixRecordDbColumn.Id!=idMatrixRecordDbColumn){
				    matrixRecordDbColumn = DataAccess.Entities.MatrixRecord.SingleOrDefault(x => x.Id==this.idMatrixRecordDbColumn);
                }
                return matrixRecordDbColumn;
            }
            set {
                if(value == null){
                    // -1 is written when the reference is cleared, because this key column cannot
                    // hold null.
                    this.IdMatrixRecord = -1;
                    matrixRecordDbColumn = null;
                }
                else{
                    this.IdMatrixRecord = value.Id;
                    matrixRecordDbColumn = value;
                }
            }
        }
        
        private MatrixResultColumn matrixResultColumnDbColumn;
        public MatrixResultColumn MatrixResultColumn
        {
            get 
			{
                if(matrixResultColumnDbColumn==null 
                   || matrixResultColumnDbColumn.Id!=idMatrixResultColumnDbColumn){
				    matrixResultColumnDbColumn = DataAccess.Entities.MatrixResultColumn.SingleOrDefault(x => x.Id==this.idMatrixResultColumnDbColumn);
                }
                return matrixResultColumnDbColumn;
            }
            set {
                if(value == null){
                    // -1 is written when the reference is cleared, because this key column cannot
                    // hold null.
                    this.IdMatrixResultColumn = -1;
                    matrixResultColumnDbColumn = null;
                }
                else{
                    this.IdMatrixResultColumn = value.Id;
                    matrixResultColumnDbColumn = value;
                }
            }
        }
        #endregion

        #region schema accessor

		/// <summary>
		/// Gets the column name used for the primary key column. 
		/// </summary>
		/// <returns>The primary key column name: Id</returns>
		public static string GetKeyColumn() { return "Id"; }

		/// <summary>
		/// Gets the display column name.
		/// </summary>
		/// <returns>The display column name: TestValue</returns>
		public static string GetDescriptorColumn() { return "TestValue"; }

#endregion

        #region Props
          
        /// <summary>
        /// [ Primary Key ] Gets or sets the Id.
        /// </summary>
        /// <value>An <see cref="System.Int64" /> that represents the Id.</value>
        [SubSonicPrimaryKey()]
        public long Id
        {
            get { return idDbColumn; }
            set {
                // Assigning the current value does nothing: the column is not marked dirty and no
                // event fires.
                if(idDbColumn!=value){
                    IColumn col = tbl.Columns.SingleOrDefault(x => x.Name == "Id");

                    // If the table has no column of this name, the value still changes but is
                    // never marked dirty.
                    if (col != null)
                    {
                        List<IColumn> dList = GetDirtyColumns();
                        // Each column is listed at most once, matched by name, however often it
                        // changes.
                        if (!dList.Any(x => x.Name == col.Name))
                        {
                            GetDirtyColumns().Add(col);
                        }
                    }
                    idDbColumn = value;
                    OnPropertyChanged("Id");
                }
            }
        }
        long idDbColumn;
          
        /// <summary>
        /// Gets or sets the TestValue.
        /// </summary>
        /// <value>An <see cref="System.String" /> that represents the TestValue.</value>
        [SubSonicStringLength(255)]
        [SubSonicNullString()]
        public string TestValue
        {
            get { return testValueDbColumn; }
            set {
                if(testValueDbColumn!=value){
                    IColumn col = tbl.Columns.SingleOrDefault(x => x.Name == "TestValue");

                    if (col != null)
                    {
                        List<IColumn> dList = GetDirtyColumns();
                        if (!dList.Any(x => x.Name == col.Name))
                        {
                            GetDirtyColumns().Add(col);
                        }
                    }
                    testValueDbColumn = value;
                    OnPropertyChanged("TestValue");
                }
            }
        }
        string testValueDbColumn;
          
        /// <summary>
        /// Gets or sets the IdAvailableValue.
        /// </summary>
        /// <value>An <see cref="System.Int64" /> that represents the IdAvailableValue.</value>
        public long? IdAvailableValue
        {
            get { return idAvailableValueDbColumn; }
            set {
                if(idAvailableValueDbColumn!=value){
                    IColumn col = tbl.Columns.SingleOrDefault(x => x.Name == "IdAvailableValue");

                    if (col != null)
                    {
                        List<IColumn> dList = GetDirtyColumns();
                        if (!dList.Any(x => x.Name == col.Name))
                        {
                            GetDirtyColumns().Add(col);
                        }
                    }
                    idAvailableValueDbColumn = value;
                    OnPropertyChanged("IdAvailableValue");
                }
            }
        }
        long? idAvailableValueDbColumn;
          
        /// <summary>
        /// Gets or sets the IdMatrixRecord.
        /// </summary>
        /// <value>An <see cref="System.Int64" /> that represents the IdMatrixRecord.</value>
        public long IdMatrixRecord
        {
            get { return idMatrixRecordDbColumn; }
            set {
                if(idMatrixRecordDbColumn!=value){
                    IColumn col = tbl.Columns.SingleOrDefault(x => x.Name == "IdMatrixRecord");

                    if (col != null)
                    {
                        List<IColumn> dList = GetDirtyColumns();
                        if (!dList.Any(x => x.Name == col.Name))
                        {
                            GetDirtyColumns().Add(col);
                        }
                    }
                    idMatrixRecordDbColumn = value;
                    OnPropertyChanged("IdMatrixRecord");
                }
            }
        }
        long idMatrixRecordDbColumn;
          
        /// <summary>
        /// Gets or sets the IdMatrixResultColumn.
        /// </summary>
        /// <value>An <see cref="System.Int64" /> that represents the IdMatrixResultColumn.</value>
        public long IdMatrixResultColumn
        {
            get { return idMatrixResultColumnDbColumn; }
            set {
                if(idMatrixResultColumnDbColumn!=value){
                    IColumn col = tbl.Columns.SingleOrDefault(x => x.Name == "IdMatrixResultColumn");

                    if (col != null)
                    {
                        List<IColumn> dList = GetDirtyColumns();
                        if (!dList.Any(x => x.Name == col.Name))
                        {
                            GetDirtyColumns().Add(col);
                        }
                    }
                    idMatrixResultColumnDbColumn = value;
                    OnPropertyChanged("IdMatrixResultColumn");
                }
            }
        }
        long idMatrixResultColumnDbColumn;
          
        /// <summary>
        /// Gets or sets the IsError.
        /// </summary>
        /// <value>An <see cref="System.Int32" /> that represents the IsError.</value>
        public int IsError
        {
            get { return isErrorDbColumn; }
            set {
                if(isErrorDbColumn!=value){
                    IColumn col = tbl.Columns.SingleOrDefault(x => x.Name == "IsError");

                    if (col != null)
                    {
                        List<IColumn> dList = GetDirtyColumns();
                        if (!dList.Any(x => x.Name == col.Name))
                        {
                            GetDirtyColumns().Add(col);
                        }
                    }
                    isErrorDbColumn = value;
                    OnPropertyChanged("IsError");
                }
            }
        }
        int isErrorDbColumn;
          
        /// <summary>
        /// Gets or sets the ErrorMessage.
        /// </summary>
        /// <value>An <see cref="System.String" /> that represents the ErrorMessage.</value>
        [SubSonicNullString()]
        [SubSonicStringLength(65535)]
        public string ErrorMessage
        {
            get { return errorMessageDbColumn; }
            set {
                if(errorMessageDbColumn!=value){
                    IColumn col = tbl.Columns.SingleOrDefault(x => x.Name == "ErrorMessage");

                    if (col != null)
                    {
                        List<IColumn> dList = GetDirtyColumns();
                        if (!dList.Any(x => x.Name == col.Name))
                        {
                            GetDirtyColumns().Add(col);
                        }
                    }
                    errorMessageDbColumn = value;
                    OnPropertyChanged("ErrorMessage");
                }
            }
        }
        string errorMessageDbColumn;
          
        /// <summary>
        /// Gets or sets the CreatedOn.
        /// </summary>
        /// <value>An <see cref="System.DateTime" /> that represents the CreatedOn.</value>
        public System.DateTime CreatedOn
        {
            get { return createdOnDbColumn; }
            set {
                if(createdOnDbColumn!=value){
                    IColumn col = tbl.Columns.SingleOrDefault(x => x.Name == "CreatedOn");

                    if (col != null)
                    {
                        List<IColumn> dList = GetDirtyColumns();
                        if (!dList.Any(x => x.Name == col.Name))
                        {
                            GetDirtyColumns().Add(col);
                        }
                    }
                    createdOnDbColumn = value;
                    OnPropertyChanged("CreatedOn");
                }
            }
        }
        System.DateTime createdOnDbColumn;
          
        /// <summary>
        /// Gets or sets the CreatedBy.
        /// </summary>
        /// <value>An <see cref="System.String" /> that represents the CreatedBy.</value>
        [SubSonicStringLength(255)]
        public string CreatedBy
        {
            get { return createdByDbColumn; }
            set {
                if(createdByDbColumn!=value){
                    IColumn col = tbl.Columns.SingleOrDefault(x => x.Name == "CreatedBy");

                    if (col != null)
                    {
                        List<IColumn> dList = GetDirtyColumns();
                        if (!dList.Any(x => x.Name == col.Name))
                        {
                            GetDirtyColumns().Add(col);
                        }
                    }
                    createdByDbColumn = value;
                    OnPropertyChanged("CreatedBy");
                }
            }
        }
        string createdByDbColumn;
          
        /// <summary>
        /// Gets or sets the ModifiedOn.
        /// </summary>
        /// <value>An <see cref="System.DateTime" /> that represents the ModifiedOn.</value>
        public System.DateTime ModifiedOn
        {
            get { return modifiedOnDbColumn; }
            set {
                if(modifiedOnDbColumn!=value){
                    IColumn col = tbl.Columns.SingleOrDefault(x => x.Name == "ModifiedOn");

                    if (col != null)
                    {
                        List<IColumn> dList = GetDirtyColumns();
                        if (!dList.Any(x => x.Name == col.Name))
                        {
                            GetDirtyColumns().Add(col);
                        }
                    }
                    modifiedOnDbColumn = value;
                    OnPropertyChanged("ModifiedOn");
                }
            }
        }
        System.DateTime modifiedOnDbColumn;
          
        /// <summary>
        /// Gets or sets the ModifiedBy.
        /// </summary>
        /// <value>An <see cref="System.String" /> that represents the ModifiedBy.</value>
        [SubSonicStringLength(255)]
        public string ModifiedBy
        {
            get { return modifiedByDbColumn; }
            set {
                if(modifiedByDbColumn!=value){
                    IColumn col = tbl.Columns.SingleOrDefault(x => x.Name == "ModifiedBy");

                    if (col != null)
                    {
                        List<IColumn> dList = GetDirtyColumns();
                        if (!dList.Any(x => x.Name == col.Name))
                        {
                            GetDirtyColumns().Add(col);
                        }
                    }
                    modifiedByDbColumn = value;
                    OnPropertyChanged("ModifiedBy");
                }
            }
        }
        string modifiedByDbColumn;
        #endregion

		#region helpers

        /// <summary>
        /// Determines whether the specified <see cref="System.Object" /> is equal to the current <see cref="System.Object" />.
        /// </summary>
		/// <param name="obj">The <see cref="System.Object" /> to compare with the current <see cref="System.Object" />.</param>
        /// <returns>
        ///   An <see cref="System.Boolean" /> that represents whether or not the current <see cref="MatrixResultValue" /> is equal to the specified <see cref="System.Object" />.
        /// </returns>
        public override bool Equals(object obj)
        {
            // Key equality applies only to stored rows. Every unsaved instance has Id 0, so
            // comparing keys would make any two new records equal; they fall back to reference
            // equality instead.
            if (obj is MatrixResultValue && KeyValue() != null && !isNew)
            {
                return KeyValue().Equals(((MatrixResultValue)obj).KeyValue());
            }
            else
            {
                return base.Equals(obj);
            }
        }

		/// <summary>
		/// A hash-code is assigned to the instance, based on it's <see cref="Id" /> column property.
		/// </summary>
		/// <returns>A <see cref="System.Int32" /> integer is returned.</returns>
		public override int GetHashCode() {
			// The hash switches from the reference hash to the key hash when Add clears isNew. An
			// instance kept in a hash set or dictionary key across Add will no longer be found
			// there.
			if ((isNew) || (KeyValue() == null)) { return base.GetHashCode(); }
			return KeyValue().GetHashCode();
		}
		
        /// <summary>
        /// Gets the name of the primary key column for this <see cref="MatrixResultValue" />.
        /// </summary>
		/// <returns>A <see cref="System.String" /> is returned.</returns>
        public string KeyName()
        {
            return "Id";
        }
        
        /// <summary>
        /// Gets the value of the primary key column for this <see cref="MatrixResultValue" />.
        /// </summary>
		/// <returns>An <see cref="System.Object" /> is returned.</returns>
        public object KeyValue()
        {
            return this.Id;
        }
        
		/// <summary>
		/// Sets the value of the primary key column for this <see cref="MatrixResultValue" />.
		/// </summary>
		/// <param name="value">A value convertible to <see cref="System.Int64" /> is expected.</param>
        public void SetKeyValue(object value) {
            // A null or DBNull key is ignored, and Id keeps its current value.
            if (value != null && value!=DBNull.Value) {
                // The value handed back by the repository is converted to long, so a boxed 42 of
                // another numeric type becomes 42L.
                object theValue = value.ChangeTypeTo<long>();
                // The key is set through the Id property, not the field, so it is marked dirty and
                // PropertyChanged fires like any other assignment.
                GetType().GetProperty(KeyName()).SetValue(this, theValue, null);
            }
        }
		
		/// <summary>
		/// Gets the value for this <see cref="MatrixResultValue" />, which is the TestValue when set.
		/// </summary>
		/// <returns>A <see cref="System.String" />.</returns>
		public override string ToString()
        {
            // With no TestValue this falls back to the default object text, whereas
            // DescriptorValue returns an empty string.
            if(this.TestValue!=null){
                return this.TestValue.ToString();
            }
			return base.ToString();
        }
		
		/// <summary>
		/// Gets the display value for this <see cref="MatrixResultValue" />.
		/// </summary>
		/// <returns>A <see cref="System.String" />, empty when TestValue is not set.</returns>
        public string DescriptorValue()
        {
            if(this.TestValue!=null){
                return this.TestValue.ToString();
            }
			return string.Empty;
        }
        
		/// <summary>
		/// Gets the column name of the main display column for this <see cref="MatrixResultValue" />, which is TestValue.
		/// </summary>
		/// <returns>A <see cref="System.String" />, which is always TestValue.</returns>
		public string DescriptorColumn()
		{
		    return "TestValue";
		}
		
        #endregion        

        #region GetUpdateCommand
        public DbCommand GetUpdateCommand()
        {
            // The name check ignores case. A ModifiedOn the caller already changed is kept, and
            // only an untouched one is stamped with the current time.
            if (!dirtyColumns.Any(x=>x.Name.ToLower()=="modifiedon")) {
                this.ModifiedOn = DateTime.Now;
            }
            // The update is built for this record's own provider, whatever connection the caller
            // plans to run it on.
            return this.ToUpdateQuery(db.Provider).GetCommand().ToDbCommand();
        }
        #endregion

        #region Insert Commands
        /// <returns>A <see cref="DbCommand" />.</returns>
        public DbCommand GetInsertCommand()
        {
            // The insert command is built as the record stands and does not stamp the audit fields
            // that Add fills in.
            return this.ToInsertQuery(db.Provider).GetCommand().ToDbCommand();
        }
        #endregion
        #region Delete Commands
        public DbCommand GetDeleteCommand()
        {
            return this.ToDeleteQuery(db.Provider).GetCommand().ToDbCommand();
        }
        #endregion

        #region Update
        
        public void Update(){
        	this.Update(db.DataProvider);
        }
        public static void Update(IEnumerable<MatrixResultValue> collection){
            GetRepo().Update(collection);
        }
        public void Update(IDataProvider provider){
            // The fallback applies only when ModifiedBy is null or empty, so a name set by
            // Update(username) is kept.
            if(string.IsNullOrEmpty(ModifiedBy))ModifiedBy=Environment.UserInfo;
		    // Unlike GetUpdateCommand, this always overwrites ModifiedOn. Any later time marks the
		    // column dirty, so the check below passes even when no other field changed.
		    ModifiedOn=DateTime.Now;
            if (this.dirtyColumns.Count > 0)
            {
				repo.Update(this, provider);
            }
        }
		
		public void Add() {
			Add(db.DataProvider);
		}
		
        #endregion

        #region Save/Update/Insert/Delete

        public void Update(string username)
        {
			// ModifiedBy is set before Update so that its empty-name fallback is skipped. A null
			// or empty username still gets the fallback.
			ModifiedBy = username;
			Update();
        }
        
        public void Update(string username, IDataProvider provider)
        {
			ModifiedBy = username;
			Update(provider);
        }

        public void Add(IDataProvider provider){
            
            // DateTime.MinValue is the default of an unassigned DateTime and is taken as "not
            // set", so an explicit creation time survives.
            if(CreatedOn==DateTime.MinValue)CreatedOn=DateTime.Now;
            if(string.IsNullOrEmpty(CreatedBy))CreatedBy=Environment.UserInfo;
		    ModifiedOn=DateTime.Now;
            // Add(username) fills only CreatedBy, so ModifiedBy takes this fallback unless it was
            // set beforehand.
            if(string.IsNullOrEmpty(ModifiedBy))ModifiedBy=Environment.UserInfo;
			// The audit fields are stamped before the insert so they are written with the row. The
			// returned key is then copied into Id.
			SetKeyValue(repo.Add(this, provider));
			dirtyColumns.Clear();
			// These flags change only after repo.Add returns. If the insert throws, isNew stays
			// true and a later Save tries the insert again.
			isNew= false;
			isLoaded = true;
        }

        public void Add(string username)
        {
			// A null or empty username leaves CreatedBy empty, so Add fills it from the fallback.
			CreatedBy = username;
			Add();
        }

        public void Add(string username, IDataProvider provider)
        {
			CreatedBy = username;
			Add(provider);
        }

        public void Save()
        {
            Save(db.DataProvider);
        }
        
        public void Save(IDataProvider provider)
        {
            // isNew is true from Init until Add succeeds, a lookup finds the row, or Load reads
            // one. Until then Save inserts.
            if (isNew)
            {
                Add(provider);
            }
            else
            {
                this.Update(provider);
            }
        }

        public void Save(string username)
        {
            // The same branch as Save(provider), but the username goes to CreatedBy on insert or
            // ModifiedBy on update.
            if (isNew)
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
            if (isNew)
            {
                Add(username, provider);
            }
            else
            {
                this.Update(username, provider);
            }
        }



        public int Delete(IDataProvider provider)
        {
            // The row is deleted by its current Id.
            int rowsAffected = repo.Delete(KeyValue(), provider);
        	
            return rowsAffected;
        }

        public void Delete()
        {
            // The row count from Delete(provider) is dropped here.
            Delete(db.DataProvider);
        }
        
        public static int Delete(System.Linq.Expressions.Expression<Func<MatrixResultValue, bool>> expression)
        {
            IRepository<MatrixResultValue> repo = GetRepo();
            // Returns the number of rows removed by the expression on the default connection. Zero
            // means none matched.
            return repo.DeleteMany(expression);
        }
        #endregion
        
        #region ITable Members

        /// <summary>
        /// Loads a <see cref="MatrixResultValue" /> from an IDataReader. 
        /// The reader is closed after the hydration completes.
        /// </summary>
        public void Load(IDataReader rdr)
        {
        	// The reader is always disposed once hydration finishes without an exception.
        	Load(rdr, true);
        }

        /// <summary>
        /// Loads a <see cref="MatrixResultValue" /> from an IDataReader. 
        /// </summary>
        public void Load(IDataReader rdr, bool closeReader)
        {
            // Only the first row of the reader is used, and any further rows are left unread.
            if(rdr.Read()) {
                try {
                    rdr.Load(this);
                    isNew = false;
                    isLoaded = true;
                } catch {
                    // isLoaded is cleared before the rethrow. Because the throw leaves before the
                    // dispose below, the caller owns the reader in that case.
                    isLoaded = false;
                    throw;
                }
            }else{
                // With no row, isNew keeps its previous value and only isLoaded is cleared.
                isLoaded = false;
            }
            if(closeReader)
                rdr.Dispose();
        }
        #endregion
    }
}

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;
using System.Linq;
using System.ComponentModel;
using SubSonic.Extensions;

namespace DataAccess.Entities
{
	/// <summary>
	/// A class which represents the MatrixAutoFillFunction table.
	/// </summary>
	public class MatrixAutoFillFunction : IBasicRecord, SubSonic.Schema.IActiveRecord, INotifyPropertyChanged
	{
        #region event handler
                
        /// <summary>
        /// Fires when a Property Value changes
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Implements the OnPropertyChanged
        /// </summary>
        /// <param name="propertyName">The name of the property that's changing</param>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion
        #region ctor       

        private bool isNew;
        private bool isLoaded;
        private List<SubSonic.Schema.IColumn> dirtyColumns;
        public bool IsNew()           { return isNew; }
        /// <summary>
        /// This is excluded from the column mapping, so the flag is never read from or written to
        /// the table.
        /// </summary>
        [SubSonic.SqlGeneration.Schema.SubSonicIgnore]
        public bool IsNewProperty { get { return isNew; } }

        public void SetIsNew (bool state) { isNew = state; }
        public bool IsLoaded()            { return isLoaded; }
        public void SetIsLoaded (bool state) { isLoaded = state; }
        public bool IsDirty()             { return (dirtyColumns.Count > 0); }
        public List<SubSonic.Schema.IColumn> GetDirtyColumns() { return dirtyColumns; }

        public IList<SubSonic.Schema.IColumn> Columns
        {
            get { return this.tbl.Columns; }
        }

        protected readonly ROTOR_DB_dboDB db;
        private SubSonic.Schema.ITable tbl;
        private SubSonic.Repository.IRepository<MatrixAutoFillFunction> repo;

        /// <summary>
        /// We set up this here as a shortcut rather than having to call repo.GetTable()..
        /// </summary>
        private void Init()
        {
            // The dirty list must exist before any property setter runs, since every setter reads
            // it.
            dirtyColumns = new List<SubSonic.Schema.IColumn>();

            // Every setter looks up its column in tbl, so repo has to be assigned before Init is
            // called. Both constructors keep that order.
            tbl = repo.GetTable();
            // Default to new if we just called new. If called from Find it will set this after new()
            SetIsNew(true);
        }

        /// <summary>
        /// A parameterized constructor, which allows you to set your own connection string
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="providerName"></param>
        public MatrixAutoFillFunction(string connectionString, string providerName)
        {
            db   = new ROTOR_DB_dboDB(connectionString, providerName);
            repo = new SubSonic.Repository.SubSonicRepository<MatrixAutoFillFunction>(db);
            Init();
        }

        /// <summary>
        /// A default constructor, which will use the default connection string
        /// </summary>
        public MatrixAutoFillFunction()
        {
            db = new ROTOR_DB_dboDB();
            repo = new SubSonic.Repository.SubSonicRepository<MatrixAutoFillFunction>(db);
            Init();
        }   

        /// <summary>
        /// A constructor that can be used to create an item and populate it immediately from the passed in Linq query expression
        /// 
        /// Use this when you want to create a row item that already exists and load() it with the passed in expression.
        /// See:
        /// http://msdn.microsoft.com/en-us/library/bb399398.aspx
        /// </summary>
        /// <param name="expression">A Linq expression, ie x => x.Name == "something"</param>
        public MatrixAutoFillFunction(System.Linq.Expressions.Expression<Func<MatrixAutoFillFunction, bool>> expression) : this()
        {
            // repo.Load reports whether a row matched the expression, and the loaded flag
            // records that. A loaded record is no longer new.
            SetIsLoaded(repo.Load(this, expression));

            if (isLoaded)
            {
                SetIsNew(false);
            }
        }
        
        public static SubSonic.Schema.PagedList<MatrixAutoFillFunction> GetPaged(string sortBy, int pageIndex, int pageSize)
        {
            SubSonic.Repository.IRepository<MatrixAutoFillFunction> repo = GetRepo();
            return repo.GetPaged(sortBy, pageIndex, pageSize);
        }
        
        public static SubSonic.Schema.PagedList<MatrixAutoFillFunction> GetPaged(string sortBy, int pageIndex, int pageSize, string connectionString, string providerName)
        {
            SubSonic.Repository.IRepository<MatrixAutoFillFunction> repo = GetRepo(connectionString, providerName);
            return repo.GetPaged(sortBy, pageIndex, pageSize);
        }
        
        public static SubSonic.Schema.PagedList<MatrixAutoFillFunction> GetPaged(int pageIndex, int pageSize)
        {
            SubSonic.Repository.IRepository<MatrixAutoFillFunction> repo = GetRepo();
            return repo.GetPaged(pageIndex, pageSize);
        }
        
        public static SubSonic.Schema.PagedList<MatrixAutoFillFunction> GetPaged(int pageIndex, int pageSize, string connectionString, string providerName)
        {
            SubSonic.Repository.IRepository<MatrixAutoFillFunction> repo = GetRepo(connectionString, providerName);
            return repo.GetPaged(pageIndex, pageSize);
        }            
        
        #endregion

        #region Repo Handlers
        
        /// <summary>
        /// Returns a default data repository
        /// This method is used by all the static methods
        /// This should not be used if you want to specify a connection string
        /// </summary>
        internal static SubSonic.Repository.IRepository<MatrixAutoFillFunction> GetRepo()
        {
            // Each call builds a fresh database context, so static calls share no connection or
            // state.
            return new SubSonic.Repository.SubSonicRepository<MatrixAutoFillFunction>(new ROTOR_DB_dboDB());
        }
        
        /// <summary>
        /// Returns a data repository that allows you to specify your connection string and Provider name
        /// </summary>
        internal static SubSonic.Repository.IRepository<MatrixAutoFillFunction> GetRepo(string connectionString, string providerName)
        {
            ROTOR_DB_dboDB db;
            
            // A null or empty connection string falls back to the default database, and
            // providerName is then not used.
            if (String.IsNullOrEmpty(connectionString)) {
                db = new ROTOR_DB_dboDB();
            } else {
                db = new ROTOR_DB_dboDB(connectionString, providerName);
            }
            return new SubSonic.Repository.SubSonicRepository<MatrixAutoFillFunction>(db);
        }
            
        
        #endregion

        #region Exists / Find / All / SingleOrDefault / SingleOrNew
        
        /// <summary>
        /// Returns the item it finds in the expression that is passed into it, or null if no results are found
        /// </summary>
        private static MatrixAutoFillFunction SingleOrDefault(SubSonic.Repository.IRepository<MatrixAutoFillFunction> repo, System.Linq.Expressions.Expression<Func<MatrixAutoFillFunction, bool>> expression)
        {
            // When several rows match, the first one is returned and no error is raised.
            MatrixAutoFillFunction item = repo.Find(expression).FirstOrDefault();
            // Materialized rows come through the parameterless constructor, which marks them new.
            // The flags must be reset here so that Save updates the row instead of inserting it
            // again.
            if (!object.ReferenceEquals(item, null))
            {
                item.SetIsLoaded(true);
                item.SetIsNew(false);
                return item;
            }
            return null;
        }        

        /// <summary>
        /// Returns the item it finds in the expression that is passed into it, or null if no results are found
        /// </summary>
        public static MatrixAutoFillFunction SingleOrDefault(System.Linq.Expressions.Expression<Func<MatrixAutoFillFunction, bool>> expression)
        {
            SubSonic.Repository.IRepository<MatrixAutoFillFunction> repo = GetRepo();
            return SingleOrDefault(repo, expression);
        }

        /// <summary>
        /// Returns the item it finds in the expression that is passed into it, or null if no results are found
        /// </summary>
        public static MatrixAutoFillFunction SingleOrDefault(System.Linq.Expressions.Expression<Func<MatrixAutoFillFunction, bool>> expression, string connectionString, string providerName)
        {
            SubSonic.Repository.IRepository<MatrixAutoFillFunction> repo = GetRepo(connectionString, providerName);
            return SingleOrDefault(repo, expression);
        }

        /// <summary>
        /// Returns the a new version of the item it finds in the expression that is passed in
        /// if no item is found, it returns a new blank item as opposed to null such as item SingleOrDefault() would.
        /// This is best-used when doing object editing, and you want a new object to work with.
        /// </summary>
        private static MatrixAutoFillFunction SingleOrNew(SubSonic.Repository.IRepository<MatrixAutoFillFunction> repo, System.Linq.Expressions.Expression<Func<MatrixAutoFillFunction, bool>> expression)
        {
            MatrixAutoFillFunction item = repo.Find(expression).FirstOrDefault();
            if (!object.ReferenceEquals(item, null))
            {
                item.SetIsLoaded(true);
                item.SetIsNew(false);
                return item;
            }
            else
            {
                // The blank item is built with the parameterless constructor and is new, so saving
                // it inserts a row.
                item = new MatrixAutoFillFunction();
                return item;
            }
        }

        /// <summary>
        /// Returns the a new version of the item it finds in the expression that is passed in
        /// if no item is found, it returns a new blank item as opposed to null such as item SingleOrDefault() would.
        /// This is best-used when doing object editing, and you want a new object to work with.
        /// </summary>
        public static MatrixAutoFillFunction SingleOrNew(System.Linq.Expressions.Expression<Func<MatrixAutoFillFunction, bool>> expression)
        {
            SubSonic.Repository.IRepository<MatrixAutoFillFunction> repo = GetRepo();
            return SingleOrNew(repo, expression);
        }

        /// <summary>
        /// Returns a new version of the item it finds in the expression that is passed in
        /// if no item is found, it returns a new blank item as opposed to null such as item SingleOrDefault() would.
        /// This is best-used when doing object editing, and you want a new object to work with.
        /// </summary>
        public static MatrixAutoFillFunction SingleOrNew(System.Linq.Expressions.Expression<Func<MatrixAutoFillFunction, bool>> expression, string connectionString, string providerName)
        {
            SubSonic.Repository.IRepository<MatrixAutoFillFunction> repo = GetRepo(connectionString, providerName);
            return SingleOrNew(repo, expression);
        }
        
        /// <summary>
        /// Returns true if the item is found based on the expression passed in, false if not
        /// </summary>        
        public static bool Exists(System.Linq.Expressions.Expression<Func<MatrixAutoFillFunction, bool>> expression, string connectionString, string providerName)
        {
            // Any on the IQueryable is part of the query, so the test is built from the expression
            // and not by loading every row.
            return All(connectionString, providerName).Any(expression);
        }

        /// <summary>
        /// Returns true if the item is found based on the expression passed in, false if not
        /// </summary>
        public static bool Exists(System.Linq.Expressions.Expression<Func<MatrixAutoFillFunction, bool>> expression)
        {
            return All().Any(expression);
        }
        
        /// <summary>
        /// Returns a collection of items that it finds from the expression passed in.
        /// Works best if multiple items are expected during a query.
        /// If attempting to return only one item based on the expression, use SingleOrDefault() or SingleOrNew()
        /// </summary>
        public static IList<MatrixAutoFillFunction> Find(System.Linq.Expressions.Expression<Func<MatrixAutoFillFunction, bool>> expression)
        {
            SubSonic.Repository.IRepository<MatrixAutoFillFunction> repo = GetRepo();
            return repo.Find(expression).ToList();
        }

        /// <summary>
        /// Returns a collection of items that it finds from the expression passed in.
        /// Works best if multiple items are expected during a query.
        /// If attempting to return only one item based on the expression, use SingleOrDefault() or SingleOrNew()
        /// </summary>
        public static IList<MatrixAutoFillFunction> Find(System.Linq.Expressions.Expression<Func<MatrixAutoFillFunction, bool>> expression, string connectionString, string providerName)
        {
            SubSonic.Repository.IRepository<MatrixAutoFillFunction> repo = GetRepo(connectionString, providerName);
            return repo.Find(expression).ToList();
        }

        /// <summary>
        /// Returns a collection of all the items in the table that this class represents.
        /// Use this when you want a list of all the items.
        /// </summary>
        public static IQueryable<MatrixAutoFillFunction> All(string connectionString, string providerName)
        {
            return GetRepo(connectionString, providerName).GetAll();
        }

        /// <summary>
        /// Returns a collection of all the items in the table that this class represents.
        /// Use this when you want a list of all the items.
        /// </summary>
        public static IQueryable<MatrixAutoFillFunction> All()
        {
            return GetRepo().GetAll();
        }        
        
        #endregion

        #region Comparing items

        public static bool operator ==(MatrixAutoFillFunction a, MatrixAutoFillFunction b)
        {
            if (object.ReferenceEquals(a, b))
            {
                return true;
            }

            // The casts to object keep these null tests from calling this operator again.
            if ((object)a == null || (object)b == null) {
                return false;
            }
            
            return a.Equals(b);
        }

        public static bool operator !=(MatrixAutoFillFunction a, MatrixAutoFillFunction b)
        {
            return !(a == b);
        }

        public string KeyName() { return "Id"; }
        public object KeyValue() { return Id; }

        public void SetKeyValue(object value) {
            // A null or DBNull key is ignored and leaves Id as it was. Any other value is
            // converted to long first, so an insert id returned as a decimal or ulong still fits
            // the property.
            if (value != null && value != DBNull.Value)
            {
                object typedValue = SubSonic.Extensions.Objects.ChangeTypeTo<long>(value);

                // This goes through the Id setter rather than the field, so a changed key marks
                // the Id column dirty and raises PropertyChanged.
                GetType().GetProperty(KeyName()).SetValue(this, typedValue, null);
            }
        }
        
        #endregion
        
        #region Programmatic extension to object
        
        public override string ToString() {
            // With no ExePath, this falls back to the default object text.
            if (ExePath != null) {
                return ExePath.ToString();
            } else
                return base.ToString();
        }
        public override bool Equals(object obj) {
            // A record that is not new compares by Id with any MatrixAutoFillFunction, new or not.
            // A new record falls back to reference equality, so two unsaved records are never
            // equal. Id is a long, so KeyValue() is never null here and only isNew decides.
            if (obj is MatrixAutoFillFunction && KeyValue() != null && !isNew) {
                return KeyValue().Equals(((MatrixAutoFillFunction)obj).KeyValue());
            } else
                return base.Equals(obj);
        }
        public override int GetHashCode() {
            // This follows the same rule as Equals. The hash switches from the reference hash to
            // the Id hash once the record stops being new, for example after Add or a load. A
            // record kept in a hashed collection across that change is filed under its old hash.
            if (!isNew && KeyValue() != null) {
                return KeyValue().GetHashCode();
            } else
                return base.GetHashCode();
        }
        
        #endregion
        

        #region Object interface description methods

        /// <summary>
        /// This is a method that returns a "friendly name" for instances of this calss.
        /// It should return a text/string type value from the table that the user can read in a list item, dropdown list, grid etc.
        /// It is referenced by class instance, not by type.
        /// Descriptor value is the actual value, descriptor column is DB column it is pulled from
        /// </summary>            
        public string DescriptorValue() {
            // A null ExePath gives an empty string, so list and grid bindings never receive null.
            if (ExePath != null) {
                return ExePath.ToString();
            } else
                return string.Empty;
        }
        public string DescriptorColumn() {
            return "ExePath";
		}
        /// <summary>
        /// This is a static method that returns the DB key for instances of this class.
        /// It can be a text/string type value in the table that the user can read in a list item,
        /// dropdown list, grid etc, but it is mainly used by strongly typed collections.
        /// The actual key value can be obtained by casting a clas instance KeyValue()) method
        /// </summary>            
        public static string GetKeyColumn() {
            return "Id";
        }
        /// <summary>
        /// This is a static method that returns the "friendly name" for the class type.
        /// It should return a text/string type value from the table that the user can read in a list item,
        /// dropdown list, grid etc.  The actual value can be obtained by casting a clas instance DescriptorValue()) method
        /// </summary>            
        public static string GetDescriptorColumn() {
            return "ExePath";
        }
        
        #endregion
        


		#region Foreign Keys
		public IQueryable<MatrixAutoFillValue> MatrixAutoFillValues
		{
			get
			{
                SubSonic.Repository.IRepository<MatrixAutoFillValue> repo = MatrixAutoFillValue.GetRepo();
                // Each read builds a new repository and a query filtered by the current Id. The
                // query is built again on every access, and a record whose Id has not been set
                // filters on 0.
                return repo.GetAll().Where(items => items.IdMatrixAutoFillFunction == Id);
			}
		}


		#endregion

        #region ' Schema accessor '

        private long idDbColumn;
        private int isForEnumTestDbColumn;
        private string exePathDbColumn;
        private string classPathDbColumn;

        /// <summary>
        /// This marks the key used by KeyValue, Equals and the update and delete queries.
        /// </summary>
        [SubSonic.SqlGeneration.Schema.SubSonicPrimaryKey]
        public long Id
        {
            get { return idDbColumn; }
            set
            {
                // Assigning the value already held does nothing: the column is not marked dirty
                // and no event fires.
                if (idDbColumn != value)
                {
                    idDbColumn = value;
                    var col = this.tbl.Columns.SingleOrDefault(x => x.Name == "Id");
                    // Each column enters the dirty list at most once, matched by name. If the
                    // table has no column of that name, the field still changes and the event
                    // still fires, but nothing is marked dirty. SingleOrDefault throws if two
                    // columns share the name.
                    if (col != null && !GetDirtyColumns().Any(x => x.Name == col.Name))
                    {
                        GetDirtyColumns().Add(col);
                    }
                    OnPropertyChanged("Id");
                }
            }
        }
        
        public int IsForEnumTest
        {
            get { return isForEnumTestDbColumn; }
            set
            {
                if (isForEnumTestDbColumn != value)
                {
                    isForEnumTestDbColumn = value;
                    var col = this.tbl.Columns.SingleOrDefault(x => x.Name == "IsForEnumTest");
                    if (col != null && !GetDirtyColumns().Any(x => x.Name == col.Name))
                    {
                        GetDirtyColumns().Add(col);
                    }
                    OnPropertyChanged("IsForEnumTest");
                }
            }
        }
        
        /// <summary>
        /// The column holds up to 1000 characters and may be null.
        /// </summary>
        [SubSonic.SqlGeneration.Schema.SubSonicStringLength(1000)]
        [SubSonic.SqlGeneration.Schema.SubSonicNullString]
        public string ExePath
        {
            get { return exePathDbColumn; }
            set
            {
                if (exePathDbColumn != value)
                {
                    exePathDbColumn = value;
                    var col = this.tbl.Columns.SingleOrDefault(x => x.Name == "ExePath");
                    if (col != null && !GetDirtyColumns().Any(x => x.Name == col.Name))
                    {
                        GetDirtyColumns().Add(col);
                    }
                    OnPropertyChanged("ExePath");
                }
            }
        }
        
        [SubSonic.SqlGeneration.Schema.SubSonicStringLength(1000)]
        [SubSonic.SqlGeneration.Schema.SubSonicNullString]
        public string ClassPath
        {
            get { return classPathDbColumn; }
            set
            {
                if (classPathDbColumn != value)
                {
                    classPathDbColumn = value;
                    var col = this.tbl.Columns.SingleOrDefault(x => x.Name == "ClassPath");
                    if (col != null && !GetDirtyColumns().Any(x => x.Name == col.Name))
                    {
                        GetDirtyColumns().Add(col);
                    }
                    OnPropertyChanged("ClassPath");
                }
            }
        }
        
    

        #endregion

            /* Write our basic raw ADO.NET data access methods for update, insert, and delete
             * 
             */
        
        #region Update/Add/Save

        /// <summary>
        /// Returns a DbCommand for the object: UpdateQuery
        /// </summary>        
        public DbCommand GetUpdateCommand()
        {
            // This only builds the command from the current field values and does not run it.
            var qry = this.ToUpdateQuery(db.Provider);
            return qry.GetCommand().ToDbCommand();
        }

        /// <summary>
        /// Returns a DbCommand for the object: InsertQuery
        /// </summary>
        public DbCommand GetInsertCommand()
        {
            var qry = this.ToInsertQuery(db.Provider);
            return qry.GetCommand().ToDbCommand();
        }

        /// <summary>
        /// Returns a DbCommand for the object: DeleteQuery
        /// </summary>
        public DbCommand GetDeleteCommand()
        {
            var qry = this.ToDeleteQuery(db.Provider);
            return qry.GetCommand().ToDbCommand();
        }

        public void Update()
        {
            Update(db.DataProvider);
        }

        /// <summary>
        /// Updates all items of the passed in collection
        /// </summary>
        public static void Update(IEnumerable<MatrixAutoFillFunction> collection)
        {
            SubSonic.Repository.IRepository<MatrixAutoFillFunction> repo = GetRepo();
            // This always uses the default connection, whatever connection the items were loaded
            // with.
            repo.Update(collection);
        }        
        
        /// <summary>
        /// Only updates the item if any fields are dirty.
        /// </summary>
        public void Update(SubSonic.DataProviders.IDataProvider provider)
        {
            // When no setter has changed a value since construction or the last update, nothing
            // is sent to the database.
            if (dirtyColumns.Count > 0)
            {
                repo.Update(this, provider);
                dirtyColumns.Clear();
            }
        }

        public void Add()
        {
            Add(db.DataProvider);
        }

        public void Add(SubSonic.DataProviders.IDataProvider provider)
        {
            // The key returned by the insert is stored before the flags change. After this, Save
            // routes to Update and equality uses the new Id.
            SetKeyValue(repo.Add(this, provider));
            dirtyColumns.Clear();
            isNew    = false;
            isLoaded = true;
        }

        public void Save()
        {
            Save(db.DataProvider);
        }

        public void Save(SubSonic.DataProviders.IDataProvider provider)
        {
            // The choice between insert and update rests on isNew alone, not on whether Id is set.
            // A record from either constructor stays new until Add runs or a finder or Load marks
            // it loaded.
            if (isNew) {
                Add(provider);
            } else {
                Update(provider);
            }
        }
        
        #endregion

        #region Delete

        public int Delete(SubSonic.DataProviders.IDataProvider provider)
        {
            // The row is deleted by its current Id. The isNew and isLoaded flags are left
            // unchanged.
            var result = repo.Delete(KeyValue());

            return result;
        }
        
        public void Delete()
        {
            Delete(db.DataProvider);
        }
        
        /// <summary>
        /// Deletes rows that match the supplied expression
        /// </summary>
        /// <param name="expression"></param>
        public static int Delete(System.Linq.Expressions.Expression<Func<MatrixAutoFillFunction, bool>> expression)
        {
            SubSonic.Repository.IRepository<MatrixAutoFillFunction> repo = GetRepo();
            // This returns the number of rows removed. An expression that matches nothing returns
            // 0.
            return repo.DeleteMany(expression);
        }
        #endregion        
        
        #region Custom Mapper
        
        /// <summary>
        /// Loads a IDataReader into the current class than closes the datareader
        /// </summary>
        /// <param name="rdr">An open IDataReader</param>
        public void Load(IDataReader rdr)
        {
            Load(rdr, true);
        }
    
        /// <summary>
        /// Loads a IDataReader into the current class
        /// </summary>
        /// <param name="rdr">An open IDataReader</param>
        /// <param name="closeReader">If true than closes the datareader after create object</param>
        public void Load(IDataReader rdr, bool closeReader)
        {
            // Only the first row of the reader is mapped. When the reader has no row, the record
            // is marked not loaded and its fields keep their values.
            if (rdr.Read())
            {
                try {              
                    SubSonic.Extensions.Database.Load(rdr, this);
		    SetIsNew(false);
                    SetIsLoaded(true);
                } catch    {
                    SetIsLoaded(false);
                    throw;
                }
            } else {
                SetIsLoaded(false);
            }
            
            //if specified than close the IDataReader
            if (closeReader) rdr.Dispose();
        }
        #endregion
    }
}

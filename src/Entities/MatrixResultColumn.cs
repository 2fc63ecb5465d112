/*
 * Wraps one row of a database table as an active-record object persisted through a SubSonic
 * repository. Each instance builds its own database object and repository, then reads the table
 * schema into tbl. Every column setter changes the value, marks that column dirty and raises
 * PropertyChanged. Save calls Add while the instance is new and Update afterwards. Add fills in
 * the audit fields, inserts the row, stores the returned key and clears the dirty list. The static
 * helpers build a fresh repository on each call, using the default database whenever the
 * connection string is empty.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using SubSonic;
using SubSonic.Repository;
using SubSonic.Schema;
using SubSonic.Query;
using SubSonic.Extensions;
using SubSonic.DataProviders;
using SubSonic.SqlGeneration.Schema;
using System.ComponentModel;
using System.Runtime.CompilerServices;




namespace DataAccess.Entities
{
	/// <summary>
	/// This is an ActiveRecord class which wraps the MatrixResultColumn table.
	/// </summary>
	/// 
	[Serializable]
	public class MatrixResultColumn : IBasicRecord, IActiveRecord, ILogRecord, INotifyPropertyChanged
	{
		/// <summary>
		/// Raised by every column setter, only when the new value differs from the current one.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// True from Init until Add succeeds or a row is loaded. Save, Equals and GetHashCode all
		/// branch on it.
		/// </summary>
		private bool isNew;
		private bool isLoaded;
		/// <summary>
		/// Columns changed since the last Add. Setters add each column at most once, by name, and
		/// Add empties the list.
		/// </summary>
		private List<IColumn> dirtyColumns;
		/// <summary>
		/// The database this instance reads and writes. It is chosen by the constructor and is the
		/// default target for Save, Update, Add and Delete.
		/// </summary>
		protected readonly ROTOR_DB_dboDB db;
		/// <summary>
		/// Table schema from the repository. Setters use it to turn a property name into the
		/// IColumn they record as dirty.
		/// </summary>
		private ITable tbl;
		private IRepository<MatrixResultColumn> repo;

		/// <summary>
		/// Cached related entities. The foreign-key properties reload them when the cache is empty
		/// or its Id no longer matches the stored key.
		/// </summary>
		private ResultInterpretationMatrix matrixDbColumn;
		private Reagent reagentDbColumn;
		private Test testDbColumn;

		/// <summary>
		/// Backing fields for the mapped columns. Each is written only through its property, so
		/// that dirty tracking and change events stay in step.
		/// </summary>
		private long idDbColumn;
		private long idMatrixDbColumn;
		private long? idReagentDbColumn;
		private long idTestDbColumn;
		private DateTime createdOnDbColumn;
		private string createdByDbColumn;
		private DateTime modifiedOnDbColumn;
		private string modifiedByDbColumn;
		private int? indexDbColumn;
		private long? idMatrixAutoFillFunctionDbColumn;

		protected virtual void OnPropertyChanged(string propertyName)
		{
			// Copying the delegate to a local keeps the null check and the call on the same list,
			// even if the last handler unsubscribes in between.
			var handler = PropertyChanged;
			if(handler != null)
				handler(this, new PropertyChangedEventArgs(propertyName));
		}
		
		public bool IsNew()
		{
			return isNew;
		}

        /// <summary>
        /// Ignored by SubSonic, so IsNew can be bound to without being mapped as a column.
        /// </summary>
        [SubSonicIgnore]
		public bool IsNewProperty
		{
			get	{ return isNew; }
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
			// Dirty means at least one setter has changed a value since construction or the last
			// Add.
			return this.dirtyColumns.Count > 0;
		}
		
		public List<IColumn> GetDirtyColumns()
		{
			return this.dirtyColumns;
		}
		
		public IList<IColumn> Columns
		{
		    get{return tbl.Columns;}
		}
		
		/// <summary>
		/// Runs only after repo has been assigned, because it reads the schema through it. Both
		/// constructors keep that order.
		/// </summary>
		private void Init()
		{
			dirtyColumns = new List<IColumn>();
			
			// The schema is fetched once per instance, and every setter's column lookup depends on
			// it.
			tbl = repo.GetTable();
			
			SetIsNew(true);
		}

		/// <summary>
		/// Binds the instance to the given database instead of the default one.
		/// </summary>
		public MatrixResultColumn(string connectionString, string providerName)
		{
			this.db = new ROTOR_DB_dboDB(connectionString, providerName);
			this.repo = new SubSonicRepository<MatrixResultColumn>(this.db);
			Init();
		}
		
		public MatrixResultColumn ()
		{
			this.db = new ROTOR_DB_dboDB();
			this.repo = new SubSonicRepository<MatrixResultColumn>(this.db);
			Init();
		}
		
		/// <summary>
		/// Chains to the parameterless constructor, so db, repo and tbl exist before the repository
		/// fills the instance.
		/// </summary>
		public MatrixResultColumn(Expression<Func<MatrixResultColumn, bool>> expression): this()
        {
            // The repository fills this instance in place. IsLoaded is true only when a row
            // matched. IsNew is cleared only when a row matched.
            SetIsLoaded(this.repo.Load(this, expression));

            //Check to see if any rows were returned. If they were, populate. If not, do nothing. Note that the object will be IsLoaded = true if any records were returned
            if (isLoaded)
            {
                SetIsNew(false);
            }
        }
		
		/// <summary>
		/// Builds a new database object and repository on every call. With an empty or null
		/// connection string, providerName is ignored and the default database is used.
		/// </summary>
		internal static IRepository<MatrixResultColumn> GetRepo(string connectionString, string providerName)
        {
            IRepository<MatrixResultColumn> repo;
            if(String.IsNullOrEmpty(connectionString))
            {
                var _db = new ROTOR_DB_dboDB();
                repo = new SubSonicRepository<MatrixResultColumn>(_db);
            }
            else
            {
                var _db = new ROTOR_DB_dboDB(connectionString, providerName);
                repo = new SubSonicRepository<MatrixResultColumn>(_db);   
            }
            return repo;
        }

		
		internal static IRepository<MatrixResultColumn> GetRepo()
		{
			return GetRepo("","");
		}
		
        /// <summary>
        /// Takes the first match from Find, so several matching rows do not cause an error. The
        /// returned entity is flagged as loaded and not new, so a later Save updates it instead of
        /// inserting it.
        /// </summary>
        private static MatrixResultColumn SingleOrDefault(IRepository<MatrixResultColumn> repo, Expression<Func<MatrixResultColumn, bool>> expression)
        {
            var results = repo.Find(expression).FirstOrDefault();
            if(results!= null)
            {
                results.SetIsLoaded(true);results.SetIsNew(false);
                return results;
            }
            return null;
        }
		
		public static MatrixResultColumn SingleOrDefault(Expression<Func<MatrixResultColumn, bool>> expression)
        {
            var repo = GetRepo();
            return SingleOrDefault(repo, expression);
        }
		public static MatrixResultColumn SingleOrDefault(Expression<Func<MatrixResultColumn, bool>> expression, string connectionString, string providerName)
        {
            var repo = GetRepo(connectionString, providerName);
            return SingleOrDefault(repo, expression);
        }
		
		
		private static MatrixResultColumn SingleOrNew(IRepository<MatrixResultColumn> repo, Expression<Func<MatrixResultColumn, bool>> expression)
        {
            var results = repo.Find(expression).FirstOrDefault();
            if (results != null)
            {
                results.SetIsLoaded(true);results.SetIsNew(false);
                return results;
            }
            // The new instance is built with the parameterless constructor, so it uses the default
            // database even when a connection string was passed in.
            // The overload that takes a connection string rebinds it to that database.
            return new MatrixResultColumn();
        }
        public static MatrixResultColumn SingleOrNew(Expression<Func<MatrixResultColumn, bool>> expression)
        {
            var repo = GetRepo();
            return SingleOrNew(repo, expression);
        }
		/// <summary>
		/// A found row is returned unchanged. The IsNew check singles out the fallback instance,
		/// and only that one is replaced.
		/// </summary>
		public static MatrixResultColumn SingleOrNew(Expression<Func<MatrixResultColumn, bool>> expression, string connectionString, string providerName)
        {
            var repo = GetRepo(connectionString, providerName);
            MatrixResultColumn single = SingleOrNew(repo, expression);
            if (single.IsNew() && !String.IsNullOrEmpty(connectionString))
                single = new MatrixResultColumn(connectionString, providerName);
            return single;
        }
		

		
        // exists methods
        /// <summary>
        /// Checks for the existence of a record in the data store, based on the supplied search expression.
        /// </summary>
        /// <param name="expression"></param>
        /// <returns></returns>
        public static bool Exists(Expression<Func<MatrixResultColumn, bool>> expression, string connectionString, string providerName)
        {
            // All returns a deferred query, so Any is applied to it before execution.
            return All(connectionString,providerName).Any(expression);
        }
        /// <summary>
        /// Checks for the existence of a record in the data store, based on the supplied search expression.
        /// </summary>
        /// <param name="expression"></param>
        /// <returns></returns>
        public static bool Exists(Expression<Func<MatrixResultColumn, bool>> expression)
        {
            return All().Any(expression);
        }
		
		// find most methods
		/// <summary>
        /// Gets a result Collection of MatrixResultColumn from the data store, based on the supplied search expression.
        /// </summary>
        /// <param name="expression"></param>
        /// <returns></returns>
		public static IList<MatrixResultColumn> Find(Expression<Func<MatrixResultColumn, bool>> expression) 
		{
			IRepository<MatrixResultColumn> repo = GetRepo();
			// Copying into a List runs the query before returning. Unlike SingleOrDefault, it
			// leaves the items' IsNew and IsLoaded flags untouched.
			return new List<MatrixResultColumn>(repo.Find(expression));
		}

        /// <summary>
        /// Gets a result Collection of MatrixResultColumn from the data store, based on the supplied search expression.
        /// </summary>
        /// <param name="expression"></param>
        /// <returns></returns>
        public static IList<MatrixResultColumn> Find(Expression<Func<MatrixResultColumn, bool>> expression, string connectionString, string providerName)
        {
            IRepository<MatrixResultColumn> repo = GetRepo(connectionString, providerName);
            return new List<MatrixResultColumn>(repo.Find(expression));
        }
		
		// all methods
		/// <summary>
        /// Returns all items from MatrixResultColumn table.
        /// </summary>
        /// <returns></returns>
        public static IQueryable<MatrixResultColumn> All(string connectionString, string providerName)
        {
            // Returns an unexecuted query, so callers can add Where or Any clauses before it runs.
            return GetRepo(connectionString, providerName).GetAll();
        }
		/// <summary>
        /// Returns all items from MatrixResultColumn table.
        /// </summary>
        /// <returns></returns>
        public static IQueryable<MatrixResultColumn> All()
        {
            return GetRepo().GetAll();
        }

        /// <summary>
        /// Returns a paged result Collection of MatrixResultColumn from the data store, sorted by the supplied expression. Use PageSize to determine the page size.
        /// </summary>
        /// <param name="sortBy"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public static PagedList<MatrixResultColumn> GetPaged(string sortBy, int pageIndex, int pageSize,  string connectionString, string providerName) 
        {
            // Paging and sorting are delegated to the repository. sortBy is passed on as given.
            return GetRepo(connectionString, providerName).GetPaged(sortBy, pageIndex, pageSize);
        }
        /// <summary>
        /// Returns a paged result Collection of MatrixResultColumn from the data store, sorted by the supplied expression. Use PageSize to determine the page size.
        /// </summary>
        /// <param name="sortBy"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public static PagedList<MatrixResultColumn> GetPaged(string sortBy, int pageIndex, int pageSize) 
        {
            return GetRepo().GetPaged(sortBy, pageIndex, pageSize);
        }

        /// <summary>
        /// Returns a paged result Collection of MatrixResultColumn from the data store. Use PageSize to determine the page size.... Overloaded method, providing ability to define connectionString
        /// </summary>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public static PagedList<MatrixResultColumn> GetPaged(int pageIndex, int pageSize, string connectionString, string providerName) 
        {
            return GetRepo(connectionString, providerName).GetPaged(pageIndex, pageSize);
        }
        /// <summary>
        /// Returns a paged result Collection of MatrixResultColumn from the data store. Use PageSize to determine the page size.
        /// </summary>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public static PagedList<MatrixResultColumn> GetPaged(int pageIndex, int pageSize) 
        {
            return GetRepo().GetPaged(pageIndex, pageSize);
        }
		
		public static bool operator ==(MatrixResultColumn a, MatrixResultColumn b)
		{
				// Also covers the case where both sides are null.
				if (Object.ReferenceEquals(a, b))
				{
				  return true;
				}

				// The casts to object keep these null checks from calling this operator again.
				if (((object)a == null) || ((object)b == null))
				{
				  return false;
				}

				// Falls through to Equals, which compares keys only for saved instances.
				return a.Equals(b);
		}

		public static bool operator !=(MatrixResultColumn a, MatrixResultColumn b)
		{
			return !(a == b);
		}
		
	    #region IBaseActiveRecord interface method implementations
		public string KeyName()
		{
		    // Must match the key property's name, because SetKeyValue finds the property by
		    // reflection using this string.
		    return "Id";
		}
		public object KeyValue()
		{
		    return this.Id;
		}
		
		/// <summary>
		/// Null and DBNull are ignored, so the key stays unchanged. Any other value is converted to
		/// long, so a key returned as decimal 42 is stored as 42L. It goes through the Id setter,
		/// which marks Id dirty.
		/// </summary>
		public void SetKeyValue(object value)
		{
			if(value != null && value != DBNull.Value)
				this.GetType().GetProperty(this.KeyName()).SetValue(this, value.ChangeTypeTo<long>(), null);
		}
		#endregion
		
		/// <summary>
		///   Override ToString to provide databinding meaningful results
		/// </summary>
		/// <returns>
		///   A <see cref="System.String" />
		/// </returns>
		public override string ToString()
		{
            // CreatedBy serves as the display text when it is set. Otherwise the type name is
            // shown.
            if (CreatedBy != null)
            {
                return CreatedBy.ToString();
            }
            else
            {
                return base.ToString();
            }
		}
		
		/// <summary>
		///   Override Equals, so two instances of the same object and primary key compare to be equal.
		/// </summary>
		/// <param name="obj">
		///   An <see cref="System.Object" />
		/// </param>
		/// <returns>
		///   A <see cref="System.Boolean" />
		/// </returns>
		public override bool Equals(object obj)
		{
			// Saved instances compare by key, so two objects loaded from the same row are equal.
			// New instances fall back to reference equality, because their Id is still the default
			// 0.
			if ((obj is MatrixResultColumn) && (this.KeyValue() != null) && (!this.isNew))
			{
				return this.KeyValue().Equals(((MatrixResultColumn)obj).KeyValue());
			}
			return base.Equals (obj);
		}
		
		/// <summary>
		///   Provide a unique hash value for this instance type and primary key combination
		/// </summary>
		/// <returns>
		///   A <see cref="System.Int32" />
		/// </returns>
		public override int GetHashCode()
		{
			// Follows the same rule as Equals: the key's hash for saved instances and the
			// reference hash for new ones, so that equal objects hash alike.
			if ((!this.isNew) && (this.KeyValue() != null))
			{
				return this.KeyValue().GetHashCode();
			}
			return base.GetHashCode ();
		}
		
		/// <summary>
		/// Same descriptor as ToString, but with an empty string instead of the type name when
		/// CreatedBy is null.
		/// </summary>
		public string DescriptorValue()
		{
            if (CreatedBy != null)
            {
                return CreatedBy.ToString();
            }
            else
            {
                return string.Empty;
            }
		}

		public string DescriptorColumn()
		{
			return "CreatedBy";
		}
		
		public static string GetKeyColumn()
		{
		    return "Id";
		}

		public static string GetDescriptorColumn()
		{
			return "CreatedBy";
		}
		
        #region ' Foreign Keys '
        
        public DataAccess.Entities.ResultInterpretationMatrix Matrix
        {
            get
            {
                // Reloads through the static SingleOrDefault, which queries the default database
                // whatever this instance's db is. A missing row leaves the cache null, so the next
                // read queries again.
                if (this.matrixDbColumn == null || matrixDbColumn.Id != this.idMatrixDbColumn)
                    matrixDbColumn = DataAccess.Entities.ResultInterpretationMatrix.SingleOrDefault(x => x.Id == this.idMatrixDbColumn);
                return matrixDbColumn;
            }
            set
            {
                // Null stores -1 as the key. The cache assignment below runs in both branches, so
                // setting null also clears the cached entity.
                if (value == null)
                    IdMatrix = -1;                       
                else    
                    IdMatrix = value.Id; 
                    matrixDbColumn = value;
            }
        }
        
        public DataAccess.Entities.Reagent Reagent
        {
            get
            {
                  // The key is nullable. When it is null no query runs, and whatever is cached is
                  // returned.
                  if(idReagentDbColumn.HasValue && (reagentDbColumn == null || reagentDbColumn.Id != idReagentDbColumn)) reagentDbColumn = DataAccess.Entities.Reagent.SingleOrDefault(x => x.Id == idReagentDbColumn);
                return reagentDbColumn;
            }
            set
            {
                // Null clears both the key and the cache. Otherwise the key is taken from the
                // entity, and the entity is cached directly without a query.
                if(value == null) IdReagent = default(long?); else IdReagent = value.Id; reagentDbColumn = value;
            }
        }

        public DataAccess.Entities.Test Test
        {
            get
            {
                // Works like Matrix: reloads from the default database when the cache is empty or
                // stale.
                if (this.testDbColumn == null || this.testDbColumn.Id != this.idTestDbColumn)
                    this.testDbColumn = DataAccess.Entities.Test.SingleOrDefault(x => x.Id == this.idTestDbColumn);
                return this.testDbColumn;
            }
            set
            {
                // As with Matrix, null stores -1, and the cache is always overwritten with value.
                if (value == null)
                    this.IdTest = -1;                       
                else    
                    this.IdTest = value.Id; 
                    this.testDbColumn = value;
            }
        }
        #endregion

        #region ' One to Many methods '
		        /// <summary>
		        /// Returns a deferred query against the default database. The lambda reads
		        /// idDbColumn when the query runs, not when the property is read.
		        /// </summary>
		        public IQueryable<MatrixResultValue> MatrixResultValues
        {
            get
            {
                IRepository<MatrixResultValue> repo = MatrixResultValue.GetRepo();
                return repo.GetAll().Where(items => items.IdMatrixResultColumn == this.idDbColumn);
            }
        }
		
		#endregion

        #region ' Columns '

        [SubSonicPrimaryKey]
        public long Id
        {
            get { return idDbColumn; }
            set
            {
                // The equality guard means that assigning the same value neither marks the column
                // dirty nor raises an event.
                if (idDbColumn != value)
                {
                    idDbColumn = value;
                    // If the schema has no column with this name, the value still changes and the
                    // event still fires, but nothing is marked dirty for Update.
                    var col = tbl.Columns.SingleOrDefault(x => x.Name == "Id");
                    if (col != null)
                    {
                        // The check by name keeps the dirty list free of duplicates when a
                        // property is changed repeatedly.
                        if (!GetDirtyColumns().Any(x => x.Name == col.Name))
                            GetDirtyColumns().Add(col);
                    }
                    OnPropertyChanged("Id");
                }
            }
        }

        public long IdMatrix
        {
            get { return idMatrixDbColumn; }
            set
            {
                if (idMatrixDbColumn != value)
                {
                    idMatrixDbColumn = value;
                    var col = tbl.Columns.SingleOrDefault(x => x.Name == "IdMatrix");
                    if (col != null)
                    {
                        if (!GetDirtyColumns().Any(x => x.Name == col.Name))
                            GetDirtyColumns().Add(col);
                    }
                    OnPropertyChanged("IdMatrix");
                }
            }
        }

        public long? IdReagent
        {
            get { return idReagentDbColumn; }
            set
            {
                // Lifted comparison on long?: null to 5, 5 to null and 5 to 6 all count as
                // changes, while null to null does not.
                if (idReagentDbColumn != value)
                {
                    idReagentDbColumn = value;
                    var col = tbl.Columns.SingleOrDefault(x => x.Name == "IdReagent");
                    if (col != null)
                    {
                        if (!GetDirtyColumns().Any(x => x.Name == col.Name))
                            GetDirtyColumns().Add(col);
                    }
                    OnPropertyChanged("IdReagent");
                }
            }
        }

        public long IdTest
        {
            get { return idTestDbColumn; }
            set
            {
                if (idTestDbColumn != value)
                {
                    idTestDbColumn = value;
                    var col = tbl.Columns.SingleOrDefault(x => x.Name == "IdTest");
                    if (col != null)
                    {
                        if (!GetDirtyColumns().Any(x => x.Name == col.Name))
                            GetDirtyColumns().Add(col);
                    }
                    OnPropertyChanged("IdTest");
                }
            }
        }

        public DateTime CreatedOn
        {
            get { return createdOnDbColumn; }
            set
            {
                if (createdOnDbColumn != value)
                {
                    createdOnDbColumn = value;
                    var col = tbl.Columns.SingleOrDefault(x => x.Name == "CreatedOn");
                    if (col != null)
                    {
                        if (!GetDirtyColumns().Any(x => x.Name == col.Name))
                            GetDirtyColumns().Add(col);
                    }
                    OnPropertyChanged("CreatedOn");
                }
            }
        }

        /// <summary>
        /// Declares a length of 255 to SubSonic for this string column.
        /// </summary>
        [SubSonicStringLength(255)]
        public string CreatedBy
        {
            get { return createdByDbColumn; }
            set
            {
                // String comparison by value, so assigning an equal string is not a change.
                if (createdByDbColumn != value)
                {
                    createdByDbColumn = value;
                    var col = tbl.Columns.SingleOrDefault(x => x.Name == "CreatedBy");
                    if (col != null)
                    {
                        if (!GetDirtyColumns().Any(x => x.Name == col.Name))
                            GetDirtyColumns().Add(col);
                    }
                    OnPropertyChanged("CreatedBy");
                }
            }
        }

        public DateTime ModifiedOn
        {
            get { return modifiedOnDbColumn; }
            set
            {
                if (modifiedOnDbColumn != value)
                {
                    modifiedOnDbColumn = value;
                    var col = tbl.Columns.SingleOrDefault(x => x.Name == "ModifiedOn");
                    if (col != null)
                    {
                        if (!GetDirtyColumns().Any(x => x.Name == col.Name))
                            GetDirtyColumns().Add(col);
                    }
                    OnPropertyChanged("ModifiedOn");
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
                    if (col != null)
                    {
                        if (!GetDirtyColumns().Any(x => x.Name == col.Name))
                            GetDirtyColumns().Add(col);
                    }
                    OnPropertyChanged("ModifiedBy");
                }
            }
        }

        /// <summary>
        /// Index maps to a nullable column. It works like the other setters, marking dirty only on
        /// an actual change.
        /// </summary>
        public int? Index
        {
            get { return indexDbColumn; }
            set
            {
                if (indexDbColumn != value)
                {
                    indexDbColumn = value;
                    var col = tbl.Columns.SingleOrDefault(x => x.Name == "Index");
                    if (col != null)
                    {
                        if (!GetDirtyColumns().Any(x => x.Name == col.Name))
                            GetDirtyColumns().Add(col);
                    }
                    OnPropertyChanged("Index");
                }
            }
        }

        public long? IdMatrixAutoFillFunction
        {
            get { return idMatrixAutoFillFunctionDbColumn; }
            set
            {
                if (idMatrixAutoFillFunctionDbColumn != value)
                {
                    idMatrixAutoFillFunctionDbColumn = value;
                    var col = tbl.Columns.SingleOrDefault(x => x.Name == "IdMatrixAutoFillFunction");
                    if (col != null)
                    {
                        if (!GetDirtyColumns().Any(x => x.Name == col.Name))
                            GetDirtyColumns().Add(col);
                    }
                    OnPropertyChanged("IdMatrixAutoFillFunction");
                }
            }
        }

        #endregion

        #region ' Persistence '

        public DbCommand GetUpdateCommand()
        {
            // Stamps ModifiedOn with the current time unless the caller has already changed it, so
            // a chosen timestamp is kept in the generated command.
            if (!dirtyColumns.Any(x => x.Name.ToLower() == "modifiedon"))
            {
                this.ModifiedOn = DateTime.Now;
            }
            // Builds the UPDATE from this instance with db's provider. The command is returned to
            // the caller and not executed here.
            return this.ToUpdateQuery(db.Provider).GetCommand().ToDbCommand();
        }

        public DbCommand GetInsertCommand()
        {
            // The INSERT is built from the current property values. Unlike Add, this does not fill
            // in the audit fields.
            return this.ToInsertQuery(db.Provider).GetCommand().ToDbCommand();
        }

        public DbCommand GetDeleteCommand()
        {
            return this.ToDeleteQuery(db.Provider).GetCommand().ToDbCommand();
        }

        public void Update()
        {
            // Uses the provider of this instance's own database.
            this.Update(db.DataProvider);
        }

        public static void Update(IEnumerable<MatrixResultColumn> collection)
        {
            // Runs on the default database, whichever database the items came from.
            GetRepo().Update(collection);
        }

        public void Update(IDataProvider provider)
        {
            // An empty ModifiedBy falls back to Environment.UserInfo. A value set earlier, for
            // example by Update(username), is kept.
            if (String.IsNullOrEmpty(this.ModifiedBy))
                this.ModifiedBy = Environment.UserInfo;
            // Assigned unconditionally, so ModifiedOn is marked dirty whenever the new time
            // differs from the stored one. In practice that makes the check below pass.
            this.ModifiedOn = DateTime.Now;

            // With nothing dirty, no call is made to the repository.
            if (this.dirtyColumns.Count > 0)
            {
                repo.Update(this, provider);
            }
        }

        public void Add()
        {
            Add(db.DataProvider);
        }

        public void Update(string username)
        {
            // Set before Update, so the empty-name fallback in Update(provider) leaves this name
            // in place.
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
            // A CreatedOn that is still at DateTime.MinValue, its default, counts as unset and
            // gets the current time. An explicit value is kept.
            if (this.CreatedOn == DateTime.MinValue)
                this.CreatedOn = DateTime.Now;
            if (String.IsNullOrEmpty(this.CreatedBy))
                this.CreatedBy = Environment.UserInfo;
            this.ModifiedOn = DateTime.Now;
            if (String.IsNullOrEmpty(this.ModifiedBy))
                this.ModifiedBy = Environment.UserInfo;

            // The audit fields are set before this call so the inserted row contains them. The key
            // the repository returns is then written back into Id.
            var key = repo.Add(this, provider);
            SetKeyValue(key);
            // Cleared after SetKeyValue, because writing the key through the Id setter marks Id
            // dirty again.
            dirtyColumns.Clear();
            // From here on, Save routes to Update, and Equals and GetHashCode switch to key-based
            // behaviour.
            isNew = false;
            isLoaded = true;
        }

        public void Add(string username)
        {
            // Overwrites CreatedBy, so the empty-name fallback in Add(provider) keeps the given
            // name. ModifiedBy still falls back when it is empty.
            this.CreatedBy = username;
            Add();
        }

        public void Add(string username, IDataProvider provider)
        {
            this.CreatedBy = username;
            Add(provider);
        }

        public void Save()
        {
            Save(db.DataProvider);
        }

        public void Save(IDataProvider provider)
        {
            // isNew alone decides between INSERT and UPDATE. It is true after construction and
            // false after Add, Load or a successful SingleOrDefault or SingleOrNew lookup.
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
            // Same routing as Save(provider). The username goes to CreatedBy on insert and to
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
            // Deletes by the current key through this instance's repository on the given provider
            // and returns the count the repository reports.
            return repo.Delete(KeyValue(), provider);
        }

        public void Delete()
        {
            // Uses this instance's database.
            this.Delete(db.DataProvider);
        }

        public static int Delete(Expression<Func<MatrixResultColumn, bool>> expression)
        {
            // Runs on the default database and returns the count DeleteMany reports.
            var repo = GetRepo();
            return repo.DeleteMany(expression);
        }

        public void Load(IDataReader rdr)
        {
            // Closes the reader afterwards by default.
            Load(rdr, true);
        }

        public void Load(IDataReader rdr, bool closeReader)
        {
            // Reads at most one row. An empty reader leaves the fields untouched and only clears
            // isLoaded.
            if (rdr.Read())
            {
                try
                {
                    // Fills this instance's properties from the current row. The setters run, so
                    // the loaded columns are marked dirty.
                    rdr.Load(this);
                    isNew = false;
                    isLoaded = true;
                }
                catch
                {
                    // The flag is reset before rethrowing. The exception skips the dispose below,
                    // so the caller keeps ownership of the reader.
                    isLoaded = false;
                    throw;
                }
            }
            else
            {
                isLoaded = false;
            }

            // With closeReader false, the reader stays open and positioned after the row just
            // read.
            if (closeReader)
                rdr.Dispose();
        }

        #endregion
    }
}

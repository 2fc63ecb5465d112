using System;
using System.Linq;
using System.Data;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Linq.Expressions;
using System.Collections.Generic;
using SubSonic.Query;
using SubSonic.Schema;
using SubSonic.Repository;
using SubSonic.DataProviders;
using System.Data.Common;
using SubSonic.SqlGeneration.Schema;
using SubSonic.Extensions;

namespace DataAccess.Entities
{
	/// <summary>
	/// Active record for the ResultCalculationFunction table.
	/// </summary>
    public class ResultCalculationFunction : IBasicRecord, IActiveRecord, ILogRecord, INotifyPropertyChanged
	{
		#region Variables

        private PropertyChangedEventHandler propertyChangedHandler;
		private bool isNew;
		private bool isLoaded;
		private List<IColumn> dirtyColumns;

		/// <summary>
		/// The database context.
		/// </summary>
		protected readonly ROTOR_DB_dboDB db;

        private ITable tbl;
        private IRepository<ResultCalculationFunction> repo;

        private long idDbColumn;
        private string fileNameDbColumn;
        private DateTime createdOnDbColumn;
        private DateTime modifiedOnDbColumn;
        private string createdByDbColumn;
        private string modifiedByDbColumn;

		#endregion

		#region PropertyChanged

        public event PropertyChangedEventHandler PropertyChanged
        {
            // Synchronized locks on this instance, so adding and removing handlers from several
            // threads do not lose each other.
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

		/// <summary>
		/// Raises the <see cref="PropertyChanged"/> event.
		/// </summary>
		/// <param name="propertyName">Name of the property.</param>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            var e = new PropertyChangedEventArgs(propertyName);
            if (propertyChangedHandler != null)
            {
                propertyChangedHandler(this, e);
            }
        }

		#endregion

		#region Entity state methods

		/// <summary>
		/// Returns true if this object is new.
		/// </summary>
		/// <returns><c>true</c> if this instance is new; otherwise, <c>false</c>.</returns>
		public bool IsNew()
		{
			return isNew;
		}

		/// <summary>
		/// Returns true if this object is new.
		/// </summary>
		/// <value><c>true</c> if this instance is new; otherwise, <c>false</c>.</value>
		[SubSonicIgnore]
		public bool IsNewProperty
		{
			get { return isNew; }
		}

		/// <summary>
		/// Sets if object is new.
		/// </summary>
		/// <param name="state">if set to <c>true</c> [state].</param>
		public void SetIsNew(bool state)
		{
			isNew = state;
		}

		/// <summary>
		/// Returns true if this object is loaded.
		/// </summary>
		/// <returns>
		///   <c>true</c> if this instance is loaded; otherwise, <c>false</c>.
		/// </returns>
		public bool IsLoaded()
		{
			return isLoaded;
		}

		/// <summary>
		/// Sets if object is loaded.
		/// </summary>
		/// <param name="state">if set to <c>true</c> [state].</param>
		public void SetIsLoaded(bool state)
		{
			isLoaded = state;
		}

		/// <summary>
		/// Check if object is dirty.
		/// </summary>
		/// <returns><c>true</c> if this instance is dirty; otherwise, <c>false</c>.</returns>
		public bool IsDirty()
		{
			// True once any setter has changed a mapped column since construction.
			return dirtyColumns.Count > 0;
		}

		/// <summary>
		/// Gets the dirty columns.
		/// </summary>
		/// <returns>dirty columns</returns>
		public List<IColumn> GetDirtyColumns()
		{
			return dirtyColumns;
		}

		#endregion

		#region Schema and Query Accessor

        /// <summary>
        /// Gets the column collection.
        /// </summary>
        /// <value>The columns.</value>
	    public IList<IColumn> Columns
	    {
	        get { return tbl.Columns; }
	    }
        
		/// <summary>
		/// Initialize object.
		/// </summary>
		private void Init()
		{
			// Order matters: the setters read dirtyColumns and tbl, so both must exist before any
			// property is assigned. repo must already be set by the calling constructor, since tbl
			// comes from it.
			dirtyColumns = new List<IColumn>();

            tbl = repo.GetTable();

			SetIsNew(true);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ResultCalculationFunction"/> class.
		/// </summary>
		/// <param name="connectionString">The connection string.</param>
		/// <param name="providerName">Name of the provider.</param>
        public ResultCalculationFunction(string connectionString, string providerName)
		{
			db = new ROTOR_DB_dboDB(connectionString, providerName);
            repo = new SubSonicRepository<ResultCalculationFunction>(db);
			Init();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ResultCalculationFunction"/> class.
		/// </summary>
        /// <remarks>
        /// Automatically use default DB connection store in the the config file.
        /// Thought you can always change the provider and connection string by using Procedure <see cref="Add(IDataProvider)"></see> or
        /// <see cref="Save(IDataProvider)"></see>.
        /// </remarks>
        public ResultCalculationFunction()
		{
            db = new ROTOR_DB_dboDB();
            repo = new SubSonicRepository<ResultCalculationFunction>(db);
			Init();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ResultCalculationFunction"/> class.
		/// </summary>
		/// <param name="expression">The expression.</param>
        public ResultCalculationFunction(Expression<Func<ResultCalculationFunction, bool>> expression)
			: this()
		{
			// Only isLoaded reflects whether a row matched. isNew stays as Init set it.
			SetIsLoaded(repo.Load(this, expression));
		}

        internal static IRepository<ResultCalculationFunction> GetRepo(string connectionString, string providerName)
        {
            ROTOR_DB_dboDB _db;
            // An empty or null connection string selects the default connection from the config
            // file, and providerName is then ignored.
            if (String.IsNullOrEmpty(connectionString))
            {
                _db = new ROTOR_DB_dboDB();
            }
            else
            {
                _db = new ROTOR_DB_dboDB(connectionString, providerName);
            }
            IRepository<ResultCalculationFunction> _repo = new SubSonicRepository<ResultCalculationFunction>(_db);
            return _repo;
        }

        internal static IRepository<ResultCalculationFunction> GetRepo()
        {
            // Empty strings route to the default connection in the overload above.
            return GetRepo("",
                "");
        }

        private static ResultCalculationFunction SingleOrDefault(IRepository<ResultCalculationFunction> repo, Expression<Func<ResultCalculationFunction, bool>> expression)
        {
            // FirstOrDefault is used, so several matches return the first one instead of throwing.
            // Only a found item is marked loaded and not new.
            ResultCalculationFunction item = repo.Find(expression).FirstOrDefault();
            if (item != null)
            {
                item.SetIsLoaded(true);
                item.SetIsNew(false);
                return item;
            }
            return null;
        }

        /// <summary>
        /// Returns an item, or null if it's not found.
        /// This method will ALSO load the item IF it's found.
        /// </summary>
        /// <param name="expression">The expression.</param>
        /// <returns>A single object</returns>
        public static ResultCalculationFunction SingleOrDefault(Expression<Func<ResultCalculationFunction, bool>> expression)
        {
            var repo = GetRepo();
            return SingleOrDefault(repo, expression);
        }

        /// <summary>
        /// Returns an item, or null if it's not found.
        /// This method will ALSO load the item IF it's found.
        /// </summary>
        /// <param name="expression">The expression.</param>
        /// <param name="connectionString">The connection string.</param>
        /// <param name="providerName">Name of the provider.</param>
        /// <returns>A single object</returns>
        public static ResultCalculationFunction SingleOrDefault(Expression<Func<ResultCalculationFunction, bool>> expression, string connectionString, string providerName)
        {
            var repo = GetRepo(connectionString, providerName);
            return SingleOrDefault(repo, expression);
        }

        private static ResultCalculationFunction SingleOrNew(IRepository<ResultCalculationFunction> repo, Expression<Func<ResultCalculationFunction, bool>> expression)
        {
            ResultCalculationFunction item = repo.Find(expression).FirstOrDefault();
            if (item != null)
            {
                item.SetIsLoaded(true);
                item.SetIsNew(false);
                return item;
            }

            // The fresh record comes from the parameterless constructor, so it holds the default
            // connection regardless of the repository that was searched, and it is new, so Save
            // will insert it.
            // The overload that takes a connection string rebinds it to that database.
            item = new ResultCalculationFunction();
            return item;
        }

        /// <summary>
        /// Returns an item, or a new record if it's not found
        /// This method will ALSO load the item IF it's found.
        /// </summary>
        /// <param name="expression">The expression.</param>
        /// <returns>A single object</returns>
        public static ResultCalculationFunction SingleOrNew(Expression<Func<ResultCalculationFunction, bool>> expression)
        {
            var repo = GetRepo();
            return SingleOrNew(repo, expression);
        }

        /// <summary>
        /// Returns an item, or a new record if it's not found
        /// This method will ALSO load the item IF it's found.
        /// </summary>
        /// <param name="expression">The expression.</param>
        /// <param name="connectionString">The connection string.</param>
        /// <param name="providerName">Name of the provider.</param>
        /// <returns>A single object</returns>
        public static ResultCalculationFunction SingleOrNew(Expression<Func<ResultCalculationFunction, bool>> expression, string connectionString, string providerName)
        {
            var repo = GetRepo(connectionString, providerName);
            ResultCalculationFunction single = SingleOrNew(repo, expression);
            if (single.IsNew() && !String.IsNullOrEmpty(connectionString))
                single = new ResultCalculationFunction(connectionString, providerName);
            return single;
        }

        /// <summary>
        /// Determines whether the specified expression exists.
        /// </summary>
        /// <param name="expression">The expression.</param>
        /// <param name="connectionString">The connection string.</param>
        /// <param name="providerName">Name of the provider.</param>
        /// <returns>
        /// 	<c>true</c> if the specified expression exists; otherwise, <c>false</c>.
        /// </returns>
        public static bool Exists(Expression<Func<ResultCalculationFunction, bool>> expression, string connectionString, string providerName)
        {
            // All() returns an IQueryable, so Any is passed to the repository's query provider
            // instead of loading every row first.
            return All(connectionString, providerName)
                .Any(expression);
        }

        /// <summary>
        /// Determines whether the specified expression exists.
        /// </summary>
        /// <param name="expression">The expression.</param>
        /// <returns>
        /// 	<c>true</c> if the specified expression exists; otherwise, <c>false</c>.
        /// </returns>
        public static bool Exists(Expression<Func<ResultCalculationFunction, bool>> expression)
        {
            return All()
                .Any(expression);
        }

        /// <summary>
        /// Finds the specified expression.
        /// </summary>
        /// <param name="expression">The expression.</param>
        /// <returns>A list of ResultCalculationFunction</returns>
        public static IList<ResultCalculationFunction> Find(Expression<Func<ResultCalculationFunction, bool>> expression)
        {
            IRepository<ResultCalculationFunction> repo = GetRepo();

            return repo.Find(expression).ToList();
        }

        /// <summary>
        /// Finds the specified expression.
        /// </summary>
        /// <param name="expression">The expression.</param>
        /// <param name="connectionString">The connection string.</param>
        /// <param name="providerName">Name of the provider.</param>
        /// <returns>A list of ResultCalculationFunction</returns>
        public static IList<ResultCalculationFunction> Find(Expression<Func<ResultCalculationFunction, bool>> expression, string connectionString, string providerName)
        {
            IRepository<ResultCalculationFunction> repo = GetRepo(connectionString, providerName);

            return repo.Find(expression).ToList();
        }

        /// <summary>
        /// Get all records from the ResultCalculationFunction table
        /// </summary>
        /// <param name="connectionString">The connection string.</param>
        /// <param name="providerName">Name of the provider.</param>
        /// <returns>An IQueryable of ResultCalculationFunction</returns>
        public static IQueryable<ResultCalculationFunction> All(string connectionString, string providerName)
        {
            return GetRepo(connectionString, providerName).GetAll();
        }
        
        /// <summary>
        /// Get all records from the ResultCalculationFunction table
        /// </summary>
        /// <returns>An IQueryable of ResultCalculationFunction</returns>
        public static IQueryable<ResultCalculationFunction> All()
        {
            return GetRepo().GetAll();
        }

        /// <summary>
        /// Gets all paged.
        /// </summary>
        /// <param name="sortBy">The sort by.</param>
        /// <param name="pageIndex">Index of the page.</param>
        /// <param name="pageSize">Size of the page.</param>
        /// <param name="connectionString">The connection string.</param>
        /// <param name="providerName">Name of the provider.</param>
        /// <returns></returns>
        public static PagedList<ResultCalculationFunction> GetPaged(string sortBy, int pageIndex, int pageSize, string connectionString, string providerName)
        {
            return GetRepo(connectionString, providerName).GetPaged(sortBy, pageIndex, pageSize);
        }

        /// <summary>
        /// Gets all paged.
        /// </summary>
        /// <param name="sortBy">The sort by.</param>
        /// <param name="pageIndex">Index of the page.</param>
        /// <param name="pageSize">Size of the page.</param>
        /// <returns></returns>
        public static PagedList<ResultCalculationFunction> GetPaged(string sortBy, int pageIndex, int pageSize)
        {
            return GetRepo().GetPaged(sortBy, pageIndex, pageSize);
        }

        /// <summary>
        /// Gets all paged.
        /// </summary>
        /// <param name="pageIndex">Index of the page.</param>
        /// <param name="pageSize">Size of the page.</param>
        /// <param name="connectionString">The connection string.</param>
        /// <param name="providerName">Name of the provider.</param>
        /// <returns></returns>
        public static PagedList<ResultCalculationFunction> GetPaged(int pageIndex, int pageSize, string connectionString, string providerName)
        {
            return GetRepo(connectionString, providerName).GetPaged(pageIndex, pageSize);
        }

        /// <summary>
        /// Gets all paged.
        /// </summary>
        /// <param name="pageIndex">Index of the page.</param>
        /// <param name="pageSize">Size of the page.</param>
        /// <returns></returns>
        public static PagedList<ResultCalculationFunction> GetPaged(int pageIndex, int pageSize)
        {
            return GetRepo().GetPaged(pageIndex, pageSize);
        }

        public static bool operator ==(ResultCalculationFunction a, ResultCalculationFunction b)
        {
            // ReferenceEquals covers both operands being null. The casts to object below avoid
            // calling this operator again and recursing.
            if (ReferenceEquals(a, b))
            {
                return true;
            }

            // If one is null, but not both, return false.
            if (((object)a == null) || ((object)b == null))
            {
                return false;
            }

            return a.Equals(b);
        }

        public static bool operator !=(ResultCalculationFunction a, ResultCalculationFunction b)
        {
            return !(a == b);
        }

        /// <summary>
        /// Gets the key's column name.
        /// </summary>
        /// <returns></returns>
        public string KeyName()
        {
            return "Id";
        }

        /// <summary>
        /// Gets the key value.
        /// </summary>
        /// <returns></returns>
        public object KeyValue()
        {
            return Id;
        }

        /// <summary>
        /// Sets the key value.
        /// </summary>
        /// <param name="value">The value.</param>
        public void SetKeyValue(object value)
        {
            // Null and DBNull are ignored and Id keeps its value. Any other value must convert to
            // long, whatever numeric type the provider hands back (for example decimal 42 becomes
            // 42L).
            if (value != null && value != DBNull.Value)
            {
                var convertedValue = value.ChangeTypeTo<long>();
                // The write goes through reflection on the property named by KeyName(), so the Id
                // setter's dirty tracking and change event still run. Renaming Id without changing
                // KeyName() makes GetProperty return null here.
                GetType().GetProperty(KeyName()).SetValue(this, convertedValue, null);
            }
        }

        /// <summary>
        /// Returns a <see cref="System.String"/> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String"/> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            // A null FileName falls back to the type name from object.ToString.
            if (FileName != null)
            {
                return FileName.ToString();
            }
            return base.ToString();
        }

        /// <summary>
        /// Determines whether the specified <see cref="System.Object"/> is equal to this instance.
        /// </summary>
        /// <param name="obj">The <see cref="System.Object"/> to compare with this instance.</param>
        /// <returns>
        /// <c>true</c> if the specified <see cref="System.Object"/> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object obj)
        {
            // Records that are new compare by reference, because their key is still the default 0
            // and would make every unsaved record look equal. Once saved or loaded, two instances
            // with the same Id are equal.
            if (obj is ResultCalculationFunction && KeyValue() != null && !isNew)
            {
                return KeyValue().Equals(((ResultCalculationFunction)obj).KeyValue());
            }
            return base.Equals(obj);
        }

        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        /// <returns>
        /// A hash code for the current <see cref="T:System.Object"/>.
        /// </returns>
        public override int GetHashCode()
        {
            // Must follow the same rule as Equals, so that records equal by key share a hash code.
            if (!isNew && KeyValue() != null)
            {
                return KeyValue().GetHashCode();
            }
            return base.GetHashCode();
        }
        #endregion

        #region IDescribable Members

        /// <summary>
        /// Descriptors the value.
        /// </summary>
        /// <returns></returns>
        public string DescriptorValue()
        {
            // Returns an empty string, not null, when FileName is null.
            if (FileName != null)
            {
                return FileName.ToString();
            }
            return string.Empty;
        }

        /// <summary>
        /// Descriptors the column.
        /// </summary>
        /// <returns></returns>
        public string DescriptorColumn()
        {
            return "FileName";
        }

        #endregion

        #region IIdentifiable Members
        /// <summary>
        /// Gets the keyColumn's Name.
        /// </summary>
        /// <returns>keyColumn's Name</returns>
        public static string GetKeyColumn()
        {
            return "Id";
        }

        /// <summary>
        /// Gets the descriptionColumn's Name.
        /// </summary>
        /// <returns>descriptionColumn's Name</returns>
        public static string GetDescriptorColumn()
        {
            return "FileName";
        }

                #endregion

		#region LoadAndCloseReader method

		/// <summary>
		/// Loads and closes the reader.
		/// </summary>
		/// <param name="rdr">Allows you to use your own IDataReader.</param>
		public void Load(IDataReader rdr)
		{
            Load(rdr, true);
		}

		/// <summary>
		/// Loads and closes the reader.
		/// </summary>
		/// <param name="rdr">Allows you to use your own IDataReader.</param>
		/// <param name="closeReader">if set to <c>true</c> [close reader] after the load.</param>
        public void Load(IDataReader rdr, bool closeReader)
		{
			// Only the first row of the reader is read. When there is no row, isLoaded becomes
			// false and isNew is left unchanged.
			if (rdr.Read())
			{
                try
                {
                    rdr.Load(this);
					isNew = false;
					isLoaded = true;
                }
                catch
                {
                    isLoaded = false;
                    throw;
                }
			}
			else
			{
                isLoaded = false;
			}
            // Passing false leaves the reader open so the caller can keep reading from it.
            if (closeReader)
                rdr.Dispose();
		}

		#endregion

		#region Misc Querys

		/// <summary>
		/// Returns a Methodic ActiveList collection from the Methodics table.
		/// </summary>
		/// <returns>Methodic ActiveList collection.</returns>
		public IQueryable<Methodic> Methodics
		{
			get
			{
                IRepository<Methodic> repo = Methodic.GetRepo();
                // The filter compares against this record's current Id, using the default
                // connection. For a record not yet added, Id is 0, so only rows whose
                // IdResultCalculationFunction is 0 match. The query is deferred and runs when
                // enumerated.
                return repo.GetAll().Where(items => (items.IdResultCalculationFunction == idDbColumn));
			}
		}

		/// <summary>
		/// Returns a ResultFunctionParameter ActiveList collection from the ResultFunctionParameters table.
		/// </summary>
		/// <returns>ResultFunctionParameter ActiveList collection.</returns>
		public IQueryable<ResultFunctionParameter> ResultFunctionParameters
		{
			get
			{
                IRepository<ResultFunctionParameter> repo = ResultFunctionParameter.GetRepo();
                // Same pattern as Methodics: default connection, deferred, filtered on the current
                // Id.
                return repo.GetAll().Where(items => (items.IdResultCalculationFunction == idDbColumn));
			}
		}

		/// <summary>
		/// Returns a Test ActiveList collection from the Tests table.
		/// </summary>
		/// <returns>Test ActiveList collection.</returns>
		public IQueryable<Test> Tests
		{
			get
			{
                IRepository<Test> repo = Test.GetRepo();
                // Same pattern as Methodics: default connection, deferred, filtered on the current
                // Id.
                return repo.GetAll().Where(items => (items.IdResultCalculationFunction == idDbColumn));
			}
		}


		#endregion

		#region SetSchemaDetails

		/// <summary>
		/// Set table columns 'Id' property infos.
		/// </summary>
        [SubSonicPrimaryKey]
		public long Id
		{
			get
			{
				return this.idDbColumn;
			}
            set
            {
                if (idDbColumn != value)
                {
                    // Compares by value, so assigning the current value marks nothing dirty and
                    // raises no event. The column is looked up in the table schema. If the table
                    // has no "Id" column, the value is still stored but the column is never marked
                    // dirty. A column is added to the dirty list only once, matched by name.
                    var col = tbl.Columns.SingleOrDefault(x => x.Name == "Id");
                    this.idDbColumn = value;
                    if (col != null && !this.GetDirtyColumns().Any(x => x.Name == col.Name))
                    {
                        this.GetDirtyColumns().Add(col);
                    }
                    this.OnPropertyChanged("Id");
                }
            }
		}

		/// <summary>
		/// Set table columns 'FileName' property infos.
		/// </summary>
        [SubSonicStringLength(65535)]
        [SubSonicNullString]
		public string FileName
		{
			get
			{
				return this.fileNameDbColumn;
			}
            set
            {
                if (fileNameDbColumn != value)
                {
                    var col = tbl.Columns.SingleOrDefault(x => x.Name == "FileName");
                    this.fileNameDbColumn = value;
                    if (col != null && !this.GetDirtyColumns().Any(x => x.Name == col.Name))
                    {
                        this.GetDirtyColumns().Add(col);
                    }
                    this.OnPropertyChanged("FileName");
                }
            }
		}

		/// <summary>
		/// Set table columns 'CreatedOn' property infos.
		/// </summary>
		public DateTime CreatedOn
		{
			get
			{
				return this.createdOnDbColumn;
			}
            set
            {
                if (createdOnDbColumn != value)
                {
                    var col = tbl.Columns.SingleOrDefault(x => x.Name == "CreatedOn");
                    this.createdOnDbColumn = value;
                    if (col != null && !this.GetDirtyColumns().Any(x => x.Name == col.Name))
                    {
                        this.GetDirtyColumns().Add(col);
                    }
                    this.OnPropertyChanged("CreatedOn");
                }
            }
		}

		/// <summary>
		/// Set table columns 'ModifiedOn' property infos.
		/// </summary>
		public DateTime ModifiedOn
		{
			get
			{
				return this.modifiedOnDbColumn;
			}
            set
            {
                if (modifiedOnDbColumn != value)
                {
                    var col = tbl.Columns.SingleOrDefault(x => x.Name == "ModifiedOn");
                    this.modifiedOnDbColumn = value;
                    if (col != null && !this.GetDirtyColumns().Any(x => x.Name == col.Name))
                    {
                        this.GetDirtyColumns().Add(col);
                    }
                    this.OnPropertyChanged("ModifiedOn");
                }
            }
		}

		/// <summary>
		/// Set table columns 'CreatedBy' property infos.
		/// </summary>
        [SubSonicStringLength(255)]
		public string CreatedBy
		{
			get
			{
				return this.createdByDbColumn;
			}
            set
            {
                if (createdByDbColumn != value)
                {
                    var col = tbl.Columns.SingleOrDefault(x => x.Name == "CreatedBy");
                    this.createdByDbColumn = value;
                    if (col != null && !this.GetDirtyColumns().Any(x => x.Name == col.Name))
                    {
                        this.GetDirtyColumns().Add(col);
                    }
                    this.OnPropertyChanged("CreatedBy");
                }
            }
		}

		/// <summary>
		/// Set table columns 'ModifiedBy' property infos.
		/// </summary>
        [SubSonicStringLength(255)]
		public string ModifiedBy
		{
			get
			{
				return this.modifiedByDbColumn;
			}
            set
            {
                if (modifiedByDbColumn != value)
                {
                    var col = tbl.Columns.SingleOrDefault(x => x.Name == "ModifiedBy");
                    this.modifiedByDbColumn = value;
                    if (col != null && !this.GetDirtyColumns().Any(x => x.Name == col.Name))
                    {
                        this.GetDirtyColumns().Add(col);
                    }
                    this.OnPropertyChanged("ModifiedBy");
                }
            }
		}

		#endregion

		#region Querys

        #region Update, Insert, and Delete Commands

        /// <summary>
        /// Gets the Update Command
        /// </summary>
        public DbCommand GetUpdateCommand()
        {
            // A ModifiedOn the caller set explicitly is already dirty and is kept. Otherwise the
            // current time is stamped before the query is built, so the command includes it. The
            // name is compared in lower case so that column casing does not matter.
            if (!dirtyColumns.Any(x => x.Name.ToLower() == "modifiedon"))
            {
                ModifiedOn = DateTime.Now;
            }
            return this.ToUpdateQuery(db.Provider).GetCommand().ToDbCommand();
        }

        /// <summary>
        /// Gets the Insert Command
        /// </summary>
        public DbCommand GetInsertCommand()
        {
            return this.ToInsertQuery(db.Provider).GetCommand().ToDbCommand();
        }

        /// <summary>
        /// Gets the delete command.
        /// </summary>
        /// <returns></returns>
        public DbCommand GetDeleteCommand()
        {
            return this.ToDeleteQuery(db.Provider).GetCommand().ToDbCommand();
        }

        #endregion

        #region Updating

        /// <summary>
        /// Updates the currect Active Record
        /// </summary>
        public void Update()
        {
            this.Update(db.DataProvider);
        }

		/// <summary>
		/// Updates the specified collection.
		/// </summary>
		/// <param name="collection">The collection.</param>
        public static void Update(IEnumerable<ResultCalculationFunction> collection)
		{
            // Goes straight to the repository with the default connection, so the ModifiedOn and
            // ModifiedBy stamping of the instance Update is not applied to these items.
            GetRepo().Update(collection);
		}

        /// <summary>
        /// Updates the specified provider.
        /// </summary>
        /// <param name="provider">The provider.</param>
        public void Update(IDataProvider provider)
        {
            // ModifiedOn is stamped on every call, so that column is nearly always dirty by the
            // time the count below is checked. ModifiedBy is filled only when empty, so a name
            // already held (for example one loaded from the row) is kept unless Update(username)
            // replaces it.
            if (string.IsNullOrEmpty(ModifiedBy)) ModifiedBy = Environment.UserInfo;
            ModifiedOn = DateTime.Now;
            if (dirtyColumns.Count > 0)
            {
                repo.Update(this, provider);
            }
        }

        #endregion

        #region Adding

        /// <summary>
        /// Adds the current Active Record.
        /// </summary>
        public void Add()
        {
            Add(db.DataProvider);
        }

        #endregion

        #region UpdateByUsername Parameters

        /// <summary>
        /// Updates the specified username.
        /// </summary>
        /// <param name="username">The username.</param>
        public void Update(string username)
        {
            // The given username replaces any existing ModifiedBy, so Update(provider) will not
            // fall back to Environment.UserInfo.
            this.ModifiedBy = username;
            this.Update();
        }

        /// <summary>
        /// Updates the specified username.
        /// </summary>
        /// <param name="username">The username.</param>
        /// <param name="provider">The provider.</param>
        public void Update(string username, IDataProvider provider)
        {
            this.ModifiedBy = username;
            this.Update(provider);
        }

        #endregion

        #region AddByUsername Parameters

        /// <summary>
        /// Adds the specified provider.
        /// </summary>
        /// <param name="provider">The provider.</param>
        public void Add(IDataProvider provider)
        {
            // DateTime.MinValue is the default of an unassigned DateTime and marks "not set". Any
            // other CreatedOn is kept, so a caller can insert with its own creation time.
            if (this.CreatedOn == DateTime.MinValue) this.CreatedOn = DateTime.Now;
            // CreatedBy and ModifiedBy are filled only when null or empty. Add(username) sets
            // CreatedBy first, so that name survives here, while ModifiedBy still falls back to
            // Environment.UserInfo if empty.
            if (string.IsNullOrEmpty(this.CreatedBy)) this.CreatedBy = Environment.UserInfo;
            this.ModifiedOn = DateTime.Now;
            if (string.IsNullOrEmpty(this.ModifiedBy)) this.ModifiedBy = Environment.UserInfo;
            // repo.Add returns the new key. SetKeyValue converts it to long and writes it through
            // the Id setter, so Id becomes dirty and PropertyChanged fires. isNew is cleared only
            // after this succeeds, so a failed insert leaves the record new and Save will try to
            // insert again.
            this.SetKeyValue(repo.Add(this, provider));
            dirtyColumns.Clear();
            isNew = false;
            isLoaded = true;
        }

        /// <summary>
        /// Adds the specified username.
        /// </summary>
        /// <param name="username">The username.</param>
        public void Add(string username)
        {
            // The given username replaces CreatedBy, so Add(provider) keeps it instead of falling
            // back to Environment.UserInfo.
            this.CreatedBy = username;
            this.Add();
        }

        /// <summary>
        /// Adds the specified username.
        /// </summary>
        /// <param name="username">The username.</param>
        /// <param name="provider">The provider.</param>
        public void Add(string username, IDataProvider provider)
        {
            this.CreatedBy = username;
            this.Add(provider);
        }

        #endregion

        #region Save

        /// <summary>
        /// Saves the current Active Record.
        /// </summary>
        public void Save()
        {
            Save(db.DataProvider);
        }

        /// <summary>
        /// Saves the specified provider.
        /// </summary>
        /// <param name="provider">The provider.</param>
        public void Save(IDataProvider provider)
        {
            // isNew alone picks insert or update. Instances built by a constructor start new
            // (Init). Instances returned by SingleOrDefault or SingleOrNew, loaded by Load, or
            // already added are not new.
            if (isNew)
            {
                this.Add(provider);
            }
            else
            {
                this.Update(provider);
            }
        }

        /// <summary>
        /// Saves the specified user name.
        /// </summary>
        /// <param name="username">Name of the user.</param>
        public void Save(string username)
        {
            if (isNew)
            {
                this.Add(username);
            }
            else
            {
                this.Update(username);
            }
        }

        /// <summary>
        /// Saves the specified user name.
        /// </summary>
        /// <param name="username">Name of the user.</param>
        /// <param name="provider">The provider.</param>
        public void Save(string username, IDataProvider provider)
        {
            if (isNew)
            {
                this.Add(username, provider);
            }
            else
            {
                this.Update(username, provider);
            }
        }

        #endregion

        #region Delete

        /// <summary>
        /// Deletes the specified provider.
        /// </summary>
        /// <param name="provider">The provider.</param>
        public int Delete(IDataProvider provider)
        {
            // Deletes by the current key value, so for a record never added this targets Id 0.
            // Returns the row count from the repository.
            var rowsAffected = repo.Delete(this.KeyValue(), provider);
            return rowsAffected;
        }

        /// <summary>
        /// Deletes the Active Record.
        /// </summary>
        public void Delete()
        {
            this.Delete(db.DataProvider);
        }

        /// <summary>
        /// Deletes the records matching the specified expression.
        /// </summary>
        /// <param name="expression">The expression.</param>
        public static int Delete(Expression<Func<ResultCalculationFunction, bool>> expression)
        {
            var repo = GetRepo();
            // Deletes every row matching the expression on the default connection and returns the
            // count. An expression that is always true empties the table.
            return repo.DeleteMany(expression);
        }

        #endregion

        #endregion
	}
}

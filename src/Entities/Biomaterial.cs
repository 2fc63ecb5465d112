/*
 * Represents one row of a biomaterial table as a record. Each column value is held in a private
 * field, and each change is tracked in a list of dirty columns and announced through
 * PropertyChanged. Instances made by a constructor get their own database object and repository,
 * and all property setters depend on the table schema that Init loads. Static members build a
 * fresh repository per call, on the default database or a given connection, for lookups, queries,
 * paging and bulk updates or deletes. Save picks Add or Update from the new flag; both fill the
 * audit fields before writing and then clear the dirty list.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.ComponentModel;
using System.Collections.Generic;
using System.Data;
using SubSonic.Repository;
using SubSonic.Linq.Structure;
using System.Data.Common;
using SubSonic.Schema;
using SubSonic.DataProviders;
using SubSonic.Extensions;
using SubSonic.SqlGeneration.Schema;

namespace DataAccess.Entities
{
	/// <summary>
	/// This is an ActiveRecord class which wraps the Biomaterials table.
	/// </summary>
	public class Biomaterial : IBasicNamedRecord, IBasicRecord, IActiveRecord, ILogRecord, INotifyPropertyChanged
	{
		#region Events
		/// <summary>
		/// PropertyChanged Event Handler
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// PropertyChanged Event.  
        /// </summary>
        /// <param name="propertyName">Name of the property that changed.</param>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // The handler is read and tested before it is invoked, so a record with no subscribers
            // changes values without raising an exception.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
		#endregion
		
		#region ctors
        /// <summary>
        /// Determines if this instance is new or not.
        /// </summary>
        /// <returns>A value indicating if this instance is new or not.</returns>
        public bool IsNew()
        {
            return isNew;
        }

        /// <summary>
        /// Gets a value indicating whether this instance is new.
        /// </summary>
        /// <value><c>true</c> if this instance is new; otherwise, <c>false</c>.</value>
        [SubSonicIgnore]
        public bool IsNewProperty
        {
            get
            {
                return isNew;
            }
        }
        /// <summary>
        /// Sets a value indicating whether this instance is new.
        /// </summary>
        /// <param name="state">if set to <c>true</c> [is new].</param>
        public void SetIsNew(bool state)
        {
            isNew = state;
        }
        private bool isNew;

        /// <summary>
        /// Determines whether this instance is loaded.
        /// </summary>
        /// <returns>A value indicating whether this instance is loaded.</returns>
        public bool IsLoaded()
        {
            return isLoaded;
        }

        /// <summary>
        /// Sets a value indicating whether this instance is loaded.
        /// </summary>
        /// <param name="state"> if set to <c>true</c> [is loaded].</param>
        public void SetIsLoaded(bool state)
        {
            isLoaded = state;
        }
        private bool isLoaded;

        /// <summary>
        /// Gets a value indicating whether this instance is Dirty.
        /// </summary>
        /// <returns>A value indicating whether this instance is Dirty.</returns>
        public bool IsDirty()
        {
            // A record counts as dirty as soon as any tracked column has been set to a different
            // value since creation or the last successful write.
            return dirtyColumns.Count > 0;
        }

        /// <summary>
        /// Gets the Dirty columns.
        /// </summary>
        /// <returns>List of dirty columns</returns>
        public List<IColumn> GetDirtyColumns()
        {
            // This returns the live list itself, not a copy, so anything a caller adds or removes
            // changes what Update treats as dirty.
            return dirtyColumns;
        }
        /// <summary>
        /// Gets the columns.
        /// </summary>
        /// <value>The column names.</value>
        public IList<IColumn> Columns
        {
            get
            {
                // These are the columns of the table schema that Init fetched from the repository,
                // not a list built from this class's properties.
                return tbl.Columns;
            }
        }

        /// <summary>
        /// Each setter adds its column here at most once, matching by column name. Add clears the
        /// list, and Update clears it after a successful write.
        /// </summary>
        private List<IColumn> dirtyColumns;

        /// <summary>
        /// Init must run after repo is assigned, because the schema comes from repo.GetTable().
        /// Every property setter looks up its column in tbl, so no property can be set before Init
        /// has run.
        /// </summary>
        private void Init()
        {
            dirtyColumns = new List<IColumn>();
            // Field initializers such as the empty Name and Code run before any constructor body
            // and bypass the setters, so those starting values never mark a column dirty.
            tbl = repo.GetTable();
            SetIsNew(true);
        }

        /// <summary>
        /// The instance methods that take no provider argument write through this database object's
        /// DataProvider. The command builders use its Provider.
        /// </summary>
        protected readonly ROTOR_DB_dboDB db;

        public Biomaterial(string connectionString, string providerName)
        {
            // The repository is bound to this same database object, so instance reads and writes
            // use the connection given here.
            db = new ROTOR_DB_dboDB(connectionString, providerName);
            repo = new SubSonicRepository<Biomaterial>(db);
            Init();
        }

        public Biomaterial()
        {
            // This uses the default database settings. The static GetRepo also falls back to these
            // settings when it gets an empty connection string.
            db = new ROTOR_DB_dboDB();
            repo = new SubSonicRepository<Biomaterial>(db);
            Init();
        }

        public Biomaterial(Expression<Func<Biomaterial, bool>> expression)
            : this()
        {
            // This chains to the parameterless constructor, so the lookup always uses the default
            // database. The loaded flag takes whatever Boolean repo.Load returns for the
            // expression.
            SetIsLoaded(repo.Load(this, expression));
        }
		#endregion
		
		#region Schema Accessor
		
		/// <summary>
		/// This is the table schema that the setters and Columns read to find column objects by
		/// name.
		/// </summary>
		private ITable tbl;
		/// <summary>
		/// This repository belongs to the instance and is used by Update, Add and Delete. The
		/// static members never use it; they build their own through GetRepo.
		/// </summary>
		private SubSonic.Repository.IRepository<Biomaterial> repo;
		
        internal static IRepository<Biomaterial> GetRepo(string connectionString, string providerName)
        {
            ROTOR_DB_dboDB _db;
            // When the connection string is null or empty, providerName is ignored and the default
            // database settings are used instead.
            if (String.IsNullOrEmpty(connectionString))
            {
                _db = new ROTOR_DB_dboDB();
            }
            else
            {
                _db = new ROTOR_DB_dboDB(connectionString, providerName);
            }
            IRepository<Biomaterial> repo = new SubSonicRepository<Biomaterial>(_db);
            
            return repo;
        }
		
        internal static IRepository<Biomaterial> GetRepo()
        {
            // Passing empty strings sends this overload down the default-database branch above.
            return Biomaterial.GetRepo("", "");
        }
        
        private static Biomaterial SingleOrDefault(IRepository<Biomaterial> repo, Expression<Func<Biomaterial, bool>> expression) 
        {
            // Only the first match is used, so an expression that matches several rows does not
            // throw; the others are ignored.
            Biomaterial single = repo.Find(expression).FirstOrDefault();

            if (single != null)
            {
                // A record found this way is marked loaded and not new, so a later Save on it runs
                // Update rather than Add.
                single.SetIsLoaded(true);
                single.SetIsNew(false);
                return single;
            }
            
            return null;
        }
        
        public static Biomaterial SingleOrDefault(Expression<Func<Biomaterial, bool>> expression)
        {
            IRepository<Biomaterial> repo = Biomaterial.GetRepo();
            return SingleOrDefault(repo, expression);
        }
        
        public static Biomaterial SingleOrDefault(Expression<Func<Biomaterial, bool>> expression, string connectionString, string providerName)
        {
            IRepository<Biomaterial> repo = Biomaterial.GetRepo(connectionString, providerName);
            return SingleOrDefault(repo, expression);
        }

        private static Biomaterial SingleOrNew(IRepository<Biomaterial> repo, Expression<Func<Biomaterial, bool>> expression) 
        {
            // The lookup works the same as in SingleOrDefault. The only difference is what happens
            // when nothing matches.
            Biomaterial single = repo.Find(expression).FirstOrDefault();

            if (single != null)
            {
                single.SetIsLoaded(true);
                single.SetIsNew(false);
                return single;
            }
            
            // The fallback instance always uses the default database, whatever connection the
            // lookup used. It is new and not loaded.
            // The overload that takes a connection string rebinds it to that database.
            single = new Biomaterial();
            return single;
        }
        
        public static Biomaterial SingleOrNew(Expression<Func<Biomaterial, bool>> expression)
        {
            IRepository<Biomaterial> repo = Biomaterial.GetRepo();
            return SingleOrNew(repo, expression);
        }
        
        public static Biomaterial SingleOrNew(Expression<Func<Biomaterial, bool>> expression, string connectionString, string providerName)
        {
            IRepository<Biomaterial> repo = Biomaterial.GetRepo(connectionString, providerName);
            Biomaterial single = SingleOrNew(repo, expression);
            // A record that is found is returned as it is. Only the new fallback is replaced, and
            // only when a non-empty connection string was given, so the fresh record's later Save
            // writes to that connection.
            if (single.IsNew() && !String.IsNullOrEmpty(connectionString))
                single = new Biomaterial(connectionString, providerName);
            return single;
        }
		
        public static bool Exists(Expression<Func<Biomaterial, bool>> expression, string connectionString, string providerName)
        {
            // Any is applied to the queryable from All, so the repository receives the expression
            // and evaluates it, instead of the rows being filtered in memory here.
            return Biomaterial.All(connectionString, providerName).Any(expression);
        }
        
        public static bool Exists(Expression<Func<Biomaterial, bool>> expression)
        {
            return Biomaterial.All().Any(expression);
        }
        
		public static IList<Biomaterial> Find(Expression<Func<Biomaterial, bool>> expression) 
        {
            IRepository<Biomaterial> repo = Biomaterial.GetRepo();
			// ToList runs the query at once, so the returned list is a snapshot taken at the time
			// of the call.
			return repo.Find(expression).ToList();
        }
        
		public static IList<Biomaterial> Find(Expression<Func<Biomaterial, bool>> expression, string connectionString, string providerName) 
        {
            IRepository<Biomaterial> repo = Biomaterial.GetRepo(connectionString, providerName);
			return repo.Find(expression).ToList();
        }

        public static IQueryable<Biomaterial> All(string connectionString, string providerName)
        {
            return Biomaterial.GetRepo(connectionString, providerName).GetAll();
        }
        
        public static IQueryable<Biomaterial> All()
        {
            return Biomaterial.GetRepo().GetAll();
        }
		
        /// <summary>
        /// Returns a paged collection of Query
        /// </summary>
        /// <param name="sortBy">The sort by.</param>
        /// <param name="pageIndex">Index of the page.</param>
        /// <param name="pageSize">Size of the page.</param>
        /// <param name="connectionString">The connection string.</param>
        /// <param name="providerName">Name of the provider.</param>
        /// <returns></returns>
        public static PagedList<Biomaterial> GetPaged(string sortBy, int pageIndex, int pageSize, string connectionString, string providerName)
        {
            // Sorting and paging are handled entirely by the repository's GetPaged. The database
            // is chosen by the same empty-string rule as GetRepo.
            return Biomaterial.GetRepo(connectionString, providerName).GetPaged(sortBy, pageIndex, pageSize);
        }

        /// <summary>
        /// Returns a paged collection of Query
        /// </summary>
        /// <param name="sortBy">The sort by.</param>
        /// <param name="pageIndex">Index of the page.</param>
        /// <param name="pageSize">Size of the page.</param>
        public static PagedList<Biomaterial> GetPaged(string sortBy, int pageIndex, int pageSize)
        {
            return Biomaterial.GetRepo().GetPaged(sortBy, pageIndex, pageSize);
        }

        /// <summary>
        /// Returns a paged collection of Query
        /// </summary>
        /// <param name="pageIndex">Index of the page.</param>
        /// <param name="pageSize">Size of the page.</param>
        /// <param name="connectionString">The connection string.</param>
        /// <param name="providerName">Name of the provider.</param>
        /// <returns></returns>
        public static PagedList<Biomaterial> GetPaged(int pageIndex, int pageSize, string connectionString, string providerName)
        {
            return Biomaterial.GetRepo(connectionString, providerName).GetPaged(pageIndex, pageSize);
        }

        /// <summary>
        /// Returns a paged collection of Query
        /// </summary>
        /// <param name="pageIndex">Index of the page.</param>
        /// <param name="pageSize">Size of the page.</param>
        public static PagedList<Biomaterial> GetPaged(int pageIndex, int pageSize)
        {
            return Biomaterial.GetRepo().GetPaged(pageIndex, pageSize);
        }
				
        #endregion
		
		#region Equals and GetHashCode
        
        public static bool operator ==(Biomaterial a, Biomaterial b)
        {
            // This covers the same instance and also both operands being null, so null == null
            // returns true.
            if (ReferenceEquals(a, b))
            {
                return true;
            }
            // The casts to object stop this check from calling this operator again and recursing.
            if ((object)a == null || (object)b == null)
            {
                return false;
            }
            // The final result comes from Equals, which compares keys only for records that are
            // not new.
            return a.Equals(b);
        }

        public static bool operator !=(Biomaterial a, Biomaterial b)
		{ 
			return !(a == b);
        }
		#endregion

        #region IEditable Members

        public string KeyName()
        {
            // SetKeyValue looks up a property by reflection using this exact name, so it must stay
            // the same as the Id property's name.
            return "Id";
        }

        public object KeyValue()
        {
            return Id;
        }

        #region SetKeyValue

        public void SetKeyValue(object value)
        {
            if (value != null && value != DBNull.Value)
            {
                // This check skips null and DBNull, so a repository Add that returns no key leaves
                // Id unchanged.
                long result = value.ChangeTypeTo<long>();
                // The value is assigned through the Id setter, so it marks Id dirty and raises
                // PropertyChanged. Add clears that dirty entry straight afterwards.
                this.GetType().GetProperty(this.KeyName()).SetValue(this,result, null);
            }
        }

        #endregion

        public override string ToString()
        {
            // ToString and DescriptorValue both show Name. They differ only when Name is null:
            // this falls back to the type name, DescriptorValue to an empty string.
            if (Name != null)
                return Name.ToString();
            else
                return base.ToString();
        }

        public override bool Equals(object obj)
        {
            // Keys are compared only when this record is not new, while obj's new flag is not
            // checked. For example, two loaded records that both have Id 5 are equal, but a new
            // record is equal only to itself.
            if (obj is Biomaterial && this.KeyValue() != null && !isNew)
            {
                return this.KeyValue().Equals(((Biomaterial)obj).KeyValue());
            }
            else
                return base.Equals(obj);

        }

        public override int GetHashCode()
        {
            // The hash follows the same rule as Equals, so loaded records with equal keys get
            // equal hashes, and new records fall back to identity hashing.
            if (!isNew && this.KeyValue() != null)
                return this.KeyValue().GetHashCode();
            else
                return base.GetHashCode();
        }
        #endregion

        #region IBasicNamedRecord Members

        public string DescriptorValue()
        {
            // A null Name gives an empty string here, never null.
            if (Name != null)
                return Name.ToString();
            else
                return string.Empty;
        }

        public string DescriptorColumn()
        {
            return "Name";
        }

        #region GetEntityPrimaryKeyColumnName

        public static string GetKeyColumn()
        {
            return "Id";
        }

        #endregion
        #region GetEntityDescriptorColumnName

        public static string GetDescriptorColumn()
        {
            return "Name";
        }

        #endregion

        #endregion

		#region Foreign Keys
		
        /// <summary>
        /// Returns the ArchivedSamples of this Biomaterial
        /// </summary>
        public IQueryable<ArchivedSample> ArchivedSamples
        {
            get
            {
                IRepository<ArchivedSample> repository = ArchivedSample.GetRepo();
                // Each access builds a repository on the default database, whatever connection
                // this record was created with. The result is an unexecuted query filtered on this
                // record's Id.
                return repository.GetAll().Where(items => items.IdBiomaterial == idDbColumn);
            }
        }

        /// <summary>
        /// Returns the MatrixBiomaterials of this Biomaterial
        /// </summary>
        public IQueryable<MatrixBiomaterial> MatrixBiomaterials
        {
            get
            {
                IRepository<MatrixBiomaterial> repository = MatrixBiomaterial.GetRepo();
                // Like ArchivedSamples, this queries the default database, not the connection this
                // record was built with.
                return repository.GetAll().Where(items => items.IdBiomaterial == idDbColumn);
            }
        }

        /// <summary>
        /// Returns the MethodicBiomaterials of this Biomaterial
        /// </summary>
        public IQueryable<MethodicBiomaterial> MethodicBiomaterials
        {
            get
            {
                IRepository<MethodicBiomaterial> repository = MethodicBiomaterial.GetRepo();
                // Like ArchivedSamples, this queries the default database, not the connection this
                // record was built with.
                return repository.GetAll().Where(items => items.IdBiomaterial == idDbColumn);
            }
        }

        /// <summary>
        /// Returns the Samples of this Biomaterial
        /// </summary>
        public IQueryable<Sample> Samples
        {
            get
            {
                IRepository<Sample> repository = Sample.GetRepo();
                // Like ArchivedSamples, this queries the default database, not the connection this
                // record was built with.
                return repository.GetAll().Where(items => items.IdBiomaterial == idDbColumn);
            }
        }

		#endregion

        #region Typed Columns

        #region Id

        [SubSonicPrimaryKey]
        public long Id
        {
            get
            {
                return idDbColumn;
            }
            set
            {
                // Setting the value it already has does nothing: no dirty mark and no
                // notification. Every column setter below follows this same pattern.
                if( idDbColumn != value)
                {
                    // The column is looked up in the schema by its literal name. If the table has
                    // no such column, the value is still stored, but it is not tracked as dirty.
                    IColumn col = tbl.Columns.SingleOrDefault(x => x.Name == "Id");
                    if( col != null )
                    {
                        // This check stops the same column from being added twice when the
                        // property changes more than once before a save.
                        if (!GetDirtyColumns().Any(x => x.Name == col.Name))
                        {
                            GetDirtyColumns().Add(col);
                        }
                    }
                    // The field is updated after the dirty mark and before the notification, so
                    // PropertyChanged handlers already read the new value.
                    idDbColumn = value;
                    OnPropertyChanged("Id");
                }
            }
        }
          private long idDbColumn;
        #endregion
        #region Name

        [SubSonicStringLength(1024)]
        public string Name
        {
            get
            {
                return nameDbColumn;
            }
            set
            {
                // This is a string comparison by value, so setting null on a record whose Name is
                // the initial empty string counts as a change.
                if( nameDbColumn != value)
                {
                    IColumn col = tbl.Columns.SingleOrDefault(x => x.Name == "Name");
                    if( col != null )
                    {
                        if (!GetDirtyColumns().Any(x => x.Name == col.Name))
                        {
                            GetDirtyColumns().Add(col);
                        }
                    }
                    nameDbColumn = value;
                    OnPropertyChanged("Name");
                }
            }
        }
          /// <summary>
          /// Name starts as an empty string, not null, so ToString and DescriptorValue return an
          /// empty string until a value is assigned.
          /// </summary>
          private string nameDbColumn = "";
        #endregion
        #region Designation

        [SubSonicStringLength(50)]
        public string Designation
        {
            get
            {
                return designationDbColumn;
            }
            set
            {
                if( designationDbColumn != value)
                {
                    IColumn col = tbl.Columns.SingleOrDefault(x => x.Name == "Designation");
                    if( col != null )
                    {
                        if (!GetDirtyColumns().Any(x => x.Name == col.Name))
                        {
                            GetDirtyColumns().Add(col);
                        }
                    }
                    designationDbColumn = value;
                    OnPropertyChanged("Designation");
                }
            }
        }
          private string designationDbColumn;
        #endregion
        #region SystemType

        public int SystemType
        {
            get
            {
                return systemTypeDbColumn;
            }
            set
            {
                if( systemTypeDbColumn != value)
                {
                    IColumn col = tbl.Columns.SingleOrDefault(x => x.Name == "SystemType");
                    if( col != null )
                    {
                        if (!GetDirtyColumns().Any(x => x.Name == col.Name))
                        {
                            GetDirtyColumns().Add(col);
                        }
                    }
                    systemTypeDbColumn = value;
                    OnPropertyChanged("SystemType");
                }
            }
        }
          private int systemTypeDbColumn;
        #endregion
        #region CreatedOn

        public DateTime CreatedOn
        {
            get
            {
                return createdOnDbColumn;
            }
            set
            {
                if( createdOnDbColumn != value)
                {
                    IColumn col = tbl.Columns.SingleOrDefault(x => x.Name == "CreatedOn");
                    if( col != null )
                    {
                        if (!GetDirtyColumns().Any(x => x.Name == col.Name))
                        {
                            GetDirtyColumns().Add(col);
                        }
                    }
                    createdOnDbColumn = value;
                    OnPropertyChanged("CreatedOn");
                }
            }
        }
          private DateTime createdOnDbColumn;
        #endregion
        #region ModifiedOn

        public DateTime ModifiedOn
        {
            get
            {
                return modifiedOnDbColumn;
            }
            set
            {
                if( modifiedOnDbColumn != value)
                {
                    IColumn col = tbl.Columns.SingleOrDefault(x => x.Name == "ModifiedOn");
                    if( col != null )
                    {
                        if (!GetDirtyColumns().Any(x => x.Name == col.Name))
                        {
                            GetDirtyColumns().Add(col);
                        }
                    }
                    modifiedOnDbColumn = value;
                    OnPropertyChanged("ModifiedOn");
                }
            }
        }
          private DateTime modifiedOnDbColumn;
        #endregion
        #region CreatedBy

        [SubSonicStringLength(255)]
        public string CreatedBy
        {
            get
            {
                return createdByDbColumn;
            }
            set
            {
                if( createdByDbColumn != value)
                {
                    IColumn col = tbl.Columns.SingleOrDefault(x => x.Name == "CreatedBy");
                    if( col != null )
                    {
                        if (!GetDirtyColumns().Any(x => x.Name == col.Name))
                        {
                            GetDirtyColumns().Add(col);
                        }
                    }
                    createdByDbColumn = value;
                    OnPropertyChanged("CreatedBy");
                }
            }
        }
          private string createdByDbColumn;
        #endregion
        #region ModifiedBy

        [SubSonicStringLength(255)]
        public string ModifiedBy
        {
            get
            {
                return modifiedByDbColumn;
            }
            set
            {
                if( modifiedByDbColumn != value)
                {
                    IColumn col = tbl.Columns.SingleOrDefault(x => x.Name == "ModifiedBy");
                    if( col != null )
                    {
                        if (!GetDirtyColumns().Any(x => x.Name == col.Name))
                        {
                            GetDirtyColumns().Add(col);
                        }
                    }
                    modifiedByDbColumn = value;
                    OnPropertyChanged("ModifiedBy");
                }
            }
        }
          private string modifiedByDbColumn;
        #endregion
        #region Code

        [SubSonicStringLength(255)]
        [SubSonicNullString]
        public string Code
        {
            get
            {
                return codeDbColumn;
            }
            set
            {
                if( codeDbColumn != value)
                {
                    IColumn col = tbl.Columns.SingleOrDefault(x => x.Name == "Code");
                    if( col != null )
                    {
                        if (!GetDirtyColumns().Any(x => x.Name == col.Name))
                        {
                            GetDirtyColumns().Add(col);
                        }
                    }
                    codeDbColumn = value;
                    OnPropertyChanged("Code");
                }
            }
        }
          /// <summary>
          /// Code starts as an empty string, just as Name does. Designation and the other string
          /// columns start as null.
          /// </summary>
          private string codeDbColumn = "";
        #endregion

        #endregion

        #region Methods

        #region Update
        
        public DbCommand GetUpdateCommand()
        {
            // The timestamp is set only when ModifiedOn is not already dirty, so a value the
            // caller set explicitly is kept in the generated command.
            if (!dirtyColumns.Any(x => x.Name.ToLower() == "modifiedon"))
                ModifiedOn = DateTime.Now;
            // The command is only built here, not executed, and it uses the SQL provider of this
            // record's own database.
            return this.ToUpdateQuery<Biomaterial>(db.Provider).GetCommand().ToDbCommand();
        }

        public DbCommand GetInsertCommand()
        {
            // Unlike Add, this neither fills the audit fields nor changes the new flag or the
            // dirty list.
            return this.ToInsertQuery<Biomaterial>(db.Provider).GetCommand().ToDbCommand();
        }

        public DbCommand GetDeleteCommand()
        {
            return this.ToDeleteQuery<Biomaterial>(db.Provider).GetCommand().ToDbCommand();
        }

        /// <summary>
        /// Updates this instance.
        /// </summary>
		public void Update()
        {
			// This updates through this record's own database, using the same audit handling as
			// the overload that takes a provider.
			this.Update(db.DataProvider);
		}
        
        public static void Update(IEnumerable<Biomaterial> collection)
        {
            // The collection is passed straight to a repository on the default database. The audit
            // fields and each record's dirty list are left untouched.
            GetRepo().Update(collection);
        }

        public void Update(IDataProvider provider)
        {
            // A ModifiedBy set earlier, for example by Update(username), is kept. Only an empty
            // value is replaced with Environment.UserInfo.
            if (string.IsNullOrEmpty(ModifiedBy))
                ModifiedBy = Environment.UserInfo;
            // This stamp goes through the setter, so it marks ModifiedOn dirty whenever the new
            // time differs from the stored one and the table has that column.
            ModifiedOn = DateTime.Now;
            // The repository is called only when at least one column is dirty, and the list is
            // cleared only after repo.Update returns without throwing.
            if (dirtyColumns.Any())
            {
                repo.Update(this, provider);
                dirtyColumns.Clear();
            }
        }
        #endregion
        #region Insert
        /// <summary>
        /// Inserts as new.
        /// </summary>
        public void Add()
        {
			Add(db.DataProvider);
        }
		
        public void Update(string username)
        {
            // ModifiedBy is set first so that the empty-value check inside Update keeps this
            // username.
            ModifiedBy = username;
            this.Update();
        }

        public void Update(string username, IDataProvider provider)
        {
            ModifiedBy = username;
            this.Update(provider);
        }

        public void Add(IDataProvider provider)
        {
            // DateTime.MinValue is the default for a DateTime field that was never set, so only a
            // missing creation time is filled in; a value set by the caller stays.
            if (CreatedOn == DateTime.MinValue)
                CreatedOn = DateTime.Now;
            if (string.IsNullOrEmpty(CreatedBy))
                CreatedBy = Environment.UserInfo;
            // ModifiedOn is always overwritten with the current time on insert, while the creation
            // and user fields are filled only when they are empty.
            ModifiedOn = DateTime.Now;
            if (string.IsNullOrEmpty(ModifiedBy))
                ModifiedBy = Environment.UserInfo;
            // The value that repo.Add returns is taken as the new key. It is converted to long and
            // stored in Id, unless it is null or DBNull.
            SetKeyValue(repo.Add(this, provider));
            // Clearing the list after the key is set also drops the Id entry that SetKeyValue just
            // added. The flags then turn the record into a loaded, existing one, so the next Save
            // runs Update.
            dirtyColumns.Clear();
            isNew = false;
            isLoaded = true;
        }

        public void Add(string username)
        {
            // The username only goes into CreatedBy. ModifiedBy is still filled from
            // Environment.UserInfo inside Add if it is empty.
            CreatedBy = username;
            Add();
        }
        public void Add(string username, IDataProvider provider)
        {
            CreatedBy = username;
            Add(provider);
        }
		/// <summary>
		/// Saves this instance.
		/// </summary>
		public void Save()
        {
			Save(db.DataProvider);
		}
		
		public void Save(IDataProvider provider)
       	{
            // The new flag alone decides between insert and update. A record built by the
            // constructor stays new until Add, Load or a static lookup clears the flag.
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
			// The same username ends up in CreatedBy when a row is inserted and in ModifiedBy when
			// a row is updated.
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
        #endregion
        #region Delete
        /// <summary>
        /// Deletes this instance by its key.
        /// </summary>
        /// <param name="provider">The provider.</param>
        /// <returns></returns>
        public int Delete(IDataProvider provider)
        {
            // Only the key is passed to the repository, and the count it returns is handed back.
            // The record's new, loaded and dirty state is left unchanged.
            int ret = repo.Delete(this.KeyValue(), provider);
            return ret;
        }
        /// <summary>
        /// Deletes this instance.
        /// </summary>
        public void Delete()
        {
            this.Delete(db.DataProvider);
        }
        /// <summary>
        /// Deletes all records matching the expression.
        /// </summary>
        /// <param name="expression">The filter expression.</param>
        public static int Delete(Expression<Func<Biomaterial, bool>> expression)
        {
            IRepository<Biomaterial> repo = GetRepo();
            // This runs on a repository for the default database and returns the repository's
            // result for every row that matches the expression.
            return repo.DeleteMany(expression);
        }
        #endregion
		#region Load
		/// <summary>
		/// Loads the specified RDR.
		/// </summary>
		/// <param name="rdr">The RDR.</param>
		public void Load(IDataReader rdr)
        {
			// This overload always disposes the reader after reading at most one row.
			Load(rdr, true);
        }
		/// <summary>
		/// Loads the specified RDR.
		/// </summary>
		/// <param name="rdr">The RDR.</param>
		/// <param name="closeReader">If set to <c>true</c> [close reader].</param>
        public void Load(IDataReader rdr, bool closeReader)
        {
            // Only the first row is read. Any rows after it are left unread in the reader.
            if (rdr.Read())
            {
                try
                {
                    // The reader's current row is copied into this record through the Load
                    // extension on the reader. If that succeeds, the record is marked loaded and
                    // not new.
                    rdr.Load(this);
                    isNew = false;
                    isLoaded = true;
                }
                catch
                {
                    // If filling fails, the loaded flag is cleared before the exception is
                    // rethrown. The rethrow skips the dispose below, so the reader is then left
                    // open even when closeReader is true.
                    this.isLoaded = false;
                    throw;
                }
            }
            else
            {
                // An empty reader only clears the loaded flag. The new flag and any values already
                // held stay as they were.
                this.isLoaded = false;
            }
			// When closeReader is false, the caller keeps ownership of the reader and must dispose
			// it.
			if (closeReader)
            	rdr.Dispose();
        }
        #endregion

        #endregion
	}
}

/*
 * Maps one row of the SampleOrders table to an object that tracks its own changes and writes
 * itself through a SubSonic repository. The constructor builds a ROTOR_DB_dboDB context and
 * repository, and Init reads the table schema. Each property setter then records its column in
 * dirtyColumns and raises PropertyChanged. Static lookups create a new repository on each call and
 * flag found rows as loaded and not new. Besides the cached lookups for Methodic, Sample and
 * TaskMethodic, SampleResults builds a query for the result rows whose IdOrder equals this Id.
 * Save inserts new records through Add, which fills the audit fields and stores the generated key,
 * and updates all others.
 */
using System.Linq;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Reflection;
using SubSonic.DataProviders;
using SubSonic.Extensions;
using SubSonic.Query;
using SubSonic.Schema;
using SubSonic.SqlGeneration.Schema;
using System.Data.Common;
using SubSonic.Repository;
using System.Data;
namespace DataAccess.Entities
{
	/// <summary>
	/// Table: SampleOrders
	/// Primary Key: Id
	/// </summary>

    public class SampleOrder : IBasicRecord, IActiveRecord, ILogRecord, INotifyPropertyChanged
    {
		#region INotifyPropertyChanged Members

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Reads the handler into a local once, so a subscriber removed between the null check and
		/// the call cannot cause a null reference.
		/// </summary>
		protected virtual void OnPropertyChanged(string propertyName)
		{
			var eh = PropertyChanged;
			if (eh != null)
			{
				eh(this, new PropertyChangedEventArgs(propertyName));
			}
		}


		#endregion

		/// <summary>
		/// Init sets this to true. Add and a successful Load set it to false, and the static
		/// lookups clear it. Save, Equals and GetHashCode depend on it.
		/// </summary>
		bool isNew;
		public bool IsNew()
		{
			return isNew;
		}

		/// <summary>
		/// SubSonicIgnore keeps this binding-friendly view of isNew out of the column mapping.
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
		public bool IsLoaded()
		{
			return isLoaded;
		}

		public void SetIsLoaded(bool state)
		{
			isLoaded = state;
		}

		/// <summary>
		/// Each changed column appears once in this list. Add clears it, and Update writes only
		/// when it is non-empty.
		/// </summary>
		List<IColumn> dirtyColumns;
		public bool IsDirty()
		{
			return (dirtyColumns.Count > 0);
		}

		/// <summary>
		/// Hands out the live list, so any change a caller makes to it is seen by IsDirty and
		/// Update.
		/// </summary>
		public List<IColumn> GetDirtyColumns()
		{
			return dirtyColumns;
		}

		protected readonly ROTOR_DB_dboDB db;
		/// <summary>
		/// Setters find their column by name in this schema. A missing column means the value
		/// changes without being marked dirty.
		/// </summary>
		private ITable tbl;
		public IList<IColumn> Columns
		{
			get
			{
				return tbl.Columns;
			}
		}

		/// <summary>
		/// These fields cache the related records behind the lookup properties. Each is checked
		/// against its key field on every read.
		/// </summary>
		private Methodic methodicDbColumn;
		private Sample sampleDbColumn;
		private DeviceTaskMethodic taskMethodicDbColumn;
		private long idDbColumn;
		private long idSampleDbColumn;
		private long idMethodicDbColumn;
		private long? idTaskMethodicDbColumn;
		/// <summary>
		/// statusDbColumn starts at 0, and reason, comments and lisUserField start as null. Only
		/// CreatedBy and ModifiedBy start as empty strings.
		/// </summary>
		private int statusDbColumn;
		private int? reasonDbColumn;
		private string commentsDbColumn;
		private DateTime createdOnDbColumn;
		private DateTime modifiedOnDbColumn;
		private string createdByDbColumn = "";
		private string modifiedByDbColumn = "";
		private string lisUserFieldDbColumn;
		IRepository<SampleOrder> repo;

		//re-usable init function
		private void Init()
		{
			dirtyColumns = new List<IColumn>();
			// Needs repo to be assigned already, which is why both constructors set repo before
			// calling Init.
			tbl = repo.GetTable();
			// A new object is treated as not stored, so Save sends it to Add.
			SetIsNew(true);
		}

		#region Ctors
		/// <summary>
		/// Passes the connection string on as given, without the empty check that GetRepo applies.
		/// </summary>
		public SampleOrder(string connectionString, string providerName)
		{
			db = new ROTOR_DB_dboDB(connectionString, providerName);
			repo = new SubSonicRepository<SampleOrder>(db);
			Init();
		}

		public SampleOrder()
		{
			db = new ROTOR_DB_dboDB();
			repo = new SubSonicRepository<SampleOrder>(db);
			Init();
		}

		public SampleOrder(Expression<Func<SampleOrder, bool>> expression) : this()
		{
			// Stores the boolean result of repo.Load as isLoaded after filling this object from
			// the first matching row.
			SetIsLoaded(repo.Load(this, expression));
			if (isLoaded)
			{
				
			}
		}
		#endregion
		#region Load by param
		
		/// <summary>
		/// Builds a fresh context and repository on every call. An empty or null connection string
		/// selects the default connection and ignores providerName.
		/// </summary>
		internal static IRepository<SampleOrder> GetRepo(string connectionString, string providerName)
		{
			ROTOR_DB_dboDB _db;
			if (String.IsNullOrEmpty(connectionString))
			{
				_db = new ROTOR_DB_dboDB();
			}
			else
			{
				_db = new ROTOR_DB_dboDB(connectionString, providerName);
			}
			IRepository<SampleOrder> _repo = new SubSonicRepository<SampleOrder>(_db);
			return _repo;
		}
		internal static IRepository<SampleOrder> GetRepo()
		{
			return GetRepo("", "");
		}

		/// <summary>
		/// Takes the first match, not a unique one. A hit is flagged loaded and not new so that
		/// Save updates it, and no match gives null.
		/// </summary>
		private static SampleOrder SingleOrDefault(IRepository<SampleOrder> repo, Expression<Func<SampleOrder, bool>> expression)
		{
			var results = repo.Find(expression).FirstOrDefault();
			if (results != null)
			{
				results.SetIsLoaded(true);
				results.SetIsNew(false);
				return results;
			}
			return null;
			
		}
				
		public static SampleOrder SingleOrDefault(Expression<Func<SampleOrder, bool>> expression)
		{
			var repo = GetRepo();
			return SingleOrDefault(repo, expression);
		}
		
		public static SampleOrder SingleOrDefault(Expression<Func<SampleOrder, bool>> expression, string connectionString, string providerName)
		{
			var repo = GetRepo(connectionString, providerName);
			return SingleOrDefault(repo, expression);
		}


		/// <summary>
		/// Returns an unsaved new object instead of null when nothing matches, so a following Save
		/// inserts it.
		/// </summary>
		private static SampleOrder SingleOrNew(IRepository<SampleOrder> repo, Expression<Func<SampleOrder, bool>> expression)
		{
			var results = repo.Find(expression).FirstOrDefault();
			if (results != null)
			{
				results.SetIsLoaded(true);
				results.SetIsNew(false);
				return results;
			}
			else
				{
				// The fresh record comes from the parameterless constructor, so it is bound to the
				// default database even when a connection string was given.
				// The overload that takes a connection string rebinds it to that database.
				results = new SampleOrder();
				}
            return results;
		}


		   public static SampleOrder SingleOrNew(Expression<Func<SampleOrder, bool>> expression)
			{
				var repo = GetRepo();
				return SingleOrNew(repo, expression);
			}


		   public static SampleOrder SingleOrNew(Expression<Func<SampleOrder, bool>> expression, string connectionString, string providerName)
			{
				var repo = GetRepo(connectionString, providerName);
				SampleOrder single = SingleOrNew(repo, expression);
				// Only the freshly created object is new at this point. An empty connection string
				// keeps the default-bound object, the same connection GetRepo searched.
				if (single.IsNew() && !String.IsNullOrEmpty(connectionString))
					single = new SampleOrder(connectionString, providerName);
				return single;
			}

				
		public static bool Exists(Expression<Func<SampleOrder, bool>> expression, string connectionString, string providerName)
		{
			// Where and Any are composed onto the IQueryable from All and handed to its query
			// provider.
			return (All(connectionString, providerName).Where(expression).Any());
		}


		public static bool Exists(Expression<Func<SampleOrder, bool>> expression)
		{
			return (All().Where(expression).Any());
		}
		

        /// <summary>
        /// Materializes the results with ToList, without calling SetIsNew or SetIsLoaded on them.
        /// </summary>
        public static IList<SampleOrder> Find(Expression<Func<SampleOrder, bool>> expression)
		{
			var repo = GetRepo();
			return repo.Find(expression).ToList();
		}
		
		public static IList<SampleOrder> Find(Expression<Func<SampleOrder, bool>> expression, string connectionString, string providerName)
		{
			var repo = GetRepo(connectionString, providerName);
			return repo.Find(expression).ToList();
		}


        public static IQueryable<SampleOrder> All(string connectionString, string providerName)
		{
			return GetRepo(connectionString, providerName).GetAll();
		}


        public static IQueryable<SampleOrder> All()
		{
			return GetRepo().GetAll();
		}

		/// <summary>
		/// Sorting and paging are done by the repository's GetPaged. The overloads without sortBy
		/// pass no ordering.
		/// </summary>
		public static PagedList<SampleOrder> GetPaged(string sortBy, int pageIndex, int pageSize, string connectionString, string providerName)
		{
			return GetRepo(connectionString, providerName).GetPaged(sortBy, pageIndex, pageSize);
		}

		public static PagedList<SampleOrder> GetPaged(string sortBy, int pageIndex, int pageSize)
		{
			return GetRepo().GetPaged(sortBy, pageIndex, pageSize);
		}
		
		public static PagedList<SampleOrder> GetPaged(int pageIndex, int pageSize, string connectionString, string providerName)
		{
			return GetRepo(connectionString, providerName).GetPaged(pageIndex, pageSize);
		}

		public static PagedList<SampleOrder> GetPaged(int pageIndex, int pageSize)
		{
			return GetRepo().GetPaged(pageIndex, pageSize);
		}


        #endregion
        #region Equality & Descriptor

        /// <summary>
        /// Same reference or both null gives true, exactly one null gives false, and otherwise
        /// Equals decides. Casting to object stops the null checks from calling this operator
        /// again.
        /// </summary>
        public static bool operator ==(SampleOrder a, SampleOrder b)
		{
			if (ReferenceEquals(a, b))
			{
				return true;
			}

			if (((object)a == null) || ((object)b == null))
			{
				return false;
			}

			return a.Equals(b);
		}

		public static bool operator !=(SampleOrder a, SampleOrder b)
		{
			return !(a == b);
		}

		/// <summary>
		/// SetKeyValue finds the key property by reflection using this name, so it must stay equal
		/// to the Id property's name.
		/// </summary>
		public string KeyName() { return "Id"; }
		public object KeyValue() { return Id; }

		/// <summary>
		/// Converts the key returned by an insert to long and assigns it through the Id setter,
		/// which dirties Id and raises PropertyChanged. Null or DBNull is ignored.
		/// </summary>
		public void SetKeyValue(object value)
		{
			if (value != null && value != DBNull.Value)
			{
				var settable = value.ChangeTypeTo<long>();
				this.GetType().GetProperty(KeyName()).SetValue(this, settable, null);
			}
		}
		/// <summary>
		/// Returns Comments when set, and otherwise the type name. Comments starts as null, so a
		/// new order prints the type name.
		/// </summary>
		public override string ToString()
		{
			if (this.Comments != null)
				return this.Comments.ToString();

			return base.ToString();
		}
		/// <summary>
		/// Saved orders compare by Id, and new ones by reference. Example: two saved orders with Id
		/// 7 are equal, but a new order with Id 7 equals only itself.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj is SampleOrder && this.KeyValue() != null && !this.isNew)
			{
				return this.KeyValue().Equals(((SampleOrder)obj).KeyValue());
			}

			return base.Equals(obj);
		}

		/// <summary>
		/// Follows Equals, so the hash changes when Add flips isNew and sets Id. Keep that in mind
		/// for an order stored in a hash-based collection across Add.
		/// </summary>
		public override int GetHashCode()
		{
			if (!this.isNew && this.KeyValue() != null)
			{
				return this.KeyValue().GetHashCode();
			}

			return base.GetHashCode();
		}
		
		public string DescriptorValue()
		{
			if (this.Comments != null)
				return this.Comments.ToString();
			else
				return string.Empty;
		}

		public string DescriptorColumn()
		{
			return "Comments";
		}

		public static string GetKeyColumn()
		{
			return "Id";
		}
        
		public static string GetDescriptorColumn()
		{
			return "Comments";
		}

		#endregion
		#region One To Many




		/// <summary>
		/// Builds a new query on every access through SampleResult's GetRepo and caches nothing.
		/// The filter uses this record's Id, which for an unsaved order stays 0 until Add stores
		/// the generated key.
		/// </summary>
		public IQueryable<SampleResult> SampleResults
		
		{
			get
			{
				var repo = SampleResult.GetRepo();
				return repo.GetAll().Where(items => items.IdOrder == idDbColumn);
			}
		}
		#endregion
		#region Foreign one to one lookups

		public Methodic Methodic
		{
			get
			{
				// Queries again when the cache is empty or holds another Id than IdMethodic. A
				// miss stores null, so each later read queries again.
				if (methodicDbColumn == null || methodicDbColumn.Id != idMethodicDbColumn)
				{
					methodicDbColumn = DataAccess.Entities.Methodic.SingleOrDefault(x => x.Id == idMethodicDbColumn);
				}
				return methodicDbColumn;
			}
			set
			{
				if (value == null)
				{
					// IdMethodic is not nullable, so clearing stores -1 and marks that column
					// dirty.
					IdMethodic = -1;
					methodicDbColumn = null;
				}
				else
				{
					// Copies the related Id through the key's setter, which dirties it, and caches
					// the object so the next read skips the query.
					IdMethodic = value.Id;
					methodicDbColumn = value;
				}
			}
		}

		public Sample Sample
		{
			get
			{
				// Refetches when IdSample was changed directly, so the cached object never
				// refers to another id. A miss returns null, and the next access queries again.
				if (sampleDbColumn == null || sampleDbColumn.Id != idSampleDbColumn)
				{
					sampleDbColumn = DataAccess.Entities.Sample.SingleOrDefault(x => x.Id == idSampleDbColumn);
				}
				return sampleDbColumn;
			}
			set
			{
				if (value == null)
				{
					// IdSample is not nullable, so clearing stores -1. The next read then looks
					// for a Sample with Id -1.
					IdSample = -1;
					sampleDbColumn = null;
				}
				else
				{
					IdSample = value.Id;
					sampleDbColumn = value;
				}
			}
		}

		public DeviceTaskMethodic TaskMethodic
		{
			get
			{
				// A null key means no linked record and drops the cache. Otherwise the cached
				// object is refetched when it refers to another id.
				if (idTaskMethodicDbColumn.HasValue)
				{
					if (taskMethodicDbColumn == null || taskMethodicDbColumn.Id != idTaskMethodicDbColumn.Value)
					{
						// Reads the key into a local long so the expression compares with a plain
						// value rather than the nullable field.
						long id = idTaskMethodicDbColumn.Value;
						taskMethodicDbColumn = DataAccess.Entities.DeviceTaskMethodic.SingleOrDefault(x => x.Id == id);
					}
				}
				else
				{
					taskMethodicDbColumn = null;
				}
				return taskMethodicDbColumn;
			}
			set
			{
				if (value == null)
				{
					// The link is optional, so clearing it stores null.
					IdTaskMethodic = null;
					taskMethodicDbColumn = null;
				}
				else
				{
					IdTaskMethodic = value.Id;
					taskMethodicDbColumn = value;
				}
			}
		}

		#endregion
		#region Props

		[SubSonicPrimaryKey]
		public long Id
		{
			get
			{
				return idDbColumn;
			}
			set
			{
				// Every setter works this way. Only a real change looks up the column, stores the
				// value, adds the column to dirtyColumns once and raises PropertyChanged, so
				// assigning the current value has no effect.
				if (idDbColumn != value)
				{
				    // LINQ SingleOrDefault throws when tbl has duplicate column names, and gives
				    // null when the column is absent.
				    var col = tbl.Columns.SingleOrDefault(x => x.Name == "Id");
					idDbColumn = value;
				    if(null != col)
                    {
                        var dirty = GetDirtyColumns();
                        // The check by name keeps a column from being listed twice.
                        if (!dirty.Any(x => x.Name == col.Name))
                        {
                            GetDirtyColumns().Add(col);
                        }
                    }
					OnPropertyChanged("Id");
				}
			}
		}

		public long IdSample
		{
			get
			{
				return idSampleDbColumn;
			}
			set
			{
				if (idSampleDbColumn != value)
				{
				    var col = tbl.Columns.SingleOrDefault(x => x.Name == "IdSample");
					idSampleDbColumn = value;
				    if(null != col)
                    {
                        var dirty = GetDirtyColumns();
                        if (!dirty.Any(x => x.Name == col.Name))
                        {
                            GetDirtyColumns().Add(col);
                        }
                    }
					OnPropertyChanged("IdSample");
				}
			}
		}

		public long IdMethodic
		{
			get
			{
				return idMethodicDbColumn;
			}
			set
			{
				if (idMethodicDbColumn != value)
				{
				    var col = tbl.Columns.SingleOrDefault(x => x.Name == "IdMethodic");
					idMethodicDbColumn = value;
				    if(null != col)
                    {
                        var dirty = GetDirtyColumns();
                        if (!dirty.Any(x => x.Name == col.Name))
                        {
                            GetDirtyColumns().Add(col);
                        }
                    }
					OnPropertyChanged("IdMethodic");
				}
			}
		}

		public long? IdTaskMethodic
		{
			get
			{
				return idTaskMethodicDbColumn;
			}
			set
			{
				// Nullable comparison counts null to null as no change, and null to a value as a
				// change.
				if (idTaskMethodicDbColumn != value)
				{
				    var col = tbl.Columns.SingleOrDefault(x => x.Name == "IdTaskMethodic");
					idTaskMethodicDbColumn = value;
				    if(null != col)
                    {
                        var dirty = GetDirtyColumns();
                        if (!dirty.Any(x => x.Name == col.Name))
                        {
                            GetDirtyColumns().Add(col);
                        }
                    }
					OnPropertyChanged("IdTaskMethodic");
				}
			}
		}

		public int Status
		{
			get
			{
				return statusDbColumn;
			}
			set
			{
				if (statusDbColumn != value)
				{
				    var col = tbl.Columns.SingleOrDefault(x => x.Name == "Status");
					statusDbColumn = value;
				    if(null != col)
                    {
                        var dirty = GetDirtyColumns();
                        if (!dirty.Any(x => x.Name == col.Name))
                        {
                            GetDirtyColumns().Add(col);
                        }
                    }
					OnPropertyChanged("Status");
				}
			}
		}

		public int? Reason
		{
			get
			{
				return reasonDbColumn;
			}
			set
			{
				if (reasonDbColumn != value)
				{
				    var col = tbl.Columns.SingleOrDefault(x => x.Name == "Reason");
					reasonDbColumn = value;
				    if(null != col)
                    {
                        var dirty = GetDirtyColumns();
                        if (!dirty.Any(x => x.Name == col.Name))
                        {
                            GetDirtyColumns().Add(col);
                        }
                    }
					OnPropertyChanged("Reason");
				}
			}
		}

		/// <summary>
		/// Comments is the descriptor column that ToString and DescriptorValue return.
		/// </summary>
		[SubSonicNullString]
		[SubSonicStringLength(1000)]
		public string Comments
		{
			get
			{
				return commentsDbColumn;
			}
			set
			{
				if (commentsDbColumn != value)
				{
				    var col = tbl.Columns.SingleOrDefault(x => x.Name == "Comments");
					commentsDbColumn = value;
				    if(null != col)
                    {
                        var dirty = GetDirtyColumns();
                        if (!dirty.Any(x => x.Name == col.Name))
                        {
                            GetDirtyColumns().Add(col);
                        }
                    }
					OnPropertyChanged("Comments");
				}
			}
		}

		/// <summary>
		/// Stays DateTime.MinValue until set, and Add fills it with the current time only in that
		/// case.
		/// </summary>
		public DateTime CreatedOn
		{
			get
			{
				return createdOnDbColumn;
			}
			set
			{
				if (createdOnDbColumn != value)
				{
				    var col = tbl.Columns.SingleOrDefault(x => x.Name == "CreatedOn");
					createdOnDbColumn = value;
				    if(null != col)
                    {
                        var dirty = GetDirtyColumns();
                        if (!dirty.Any(x => x.Name == col.Name))
                        {
                            GetDirtyColumns().Add(col);
                        }
                    }
					OnPropertyChanged("CreatedOn");
				}
			}
		}

		public DateTime ModifiedOn
		{
			get
			{
				return modifiedOnDbColumn;
			}
			set
			{
				if (modifiedOnDbColumn != value)
				{
				    var col = tbl.Columns.SingleOrDefault(x => x.Name == "ModifiedOn");
					modifiedOnDbColumn = value;
				    if(null != col)
                    {
                        var dirty = GetDirtyColumns();
                        if (!dirty.Any(x => x.Name == col.Name))
                        {
                            GetDirtyColumns().Add(col);
                        }
                    }
					OnPropertyChanged("ModifiedOn");
				}
			}
		}

		[SubSonicStringLength(255)]
		public string CreatedBy
		{
			get
			{
				return createdByDbColumn;
			}
			set
			{
				if (createdByDbColumn != value)
				{
				    var col = tbl.Columns.SingleOrDefault(x => x.Name == "CreatedBy");
					createdByDbColumn = value;
				    if(null != col)
                    {
                        var dirty = GetDirtyColumns();
                        if (!dirty.Any(x => x.Name == col.Name))
                        {
                            GetDirtyColumns().Add(col);
                        }
                    }
					OnPropertyChanged("CreatedBy");
				}
			}
		}

		[SubSonicStringLength(255)]
		public string ModifiedBy
		{
			get
			{
				return modifiedByDbColumn;
			}
			set
			{
				if (modifiedByDbColumn != value)
				{
				    var col = tbl.Columns.SingleOrDefault(x => x.Name == "ModifiedBy");
					modifiedByDbColumn = value;
				    if(null != col)
                    {
                        var dirty = GetDirtyColumns();
                        if (!dirty.Any(x => x.Name == col.Name))
                        {
                            GetDirtyColumns().Add(col);
                        }
                    }
					OnPropertyChanged("ModifiedBy");
				}
			}
		}

		[SubSonicNullString]
		[SubSonicStringLength(255)]
		public string LisUserField
		{
			get
			{
				return lisUserFieldDbColumn;
			}
			set
			{
				if (lisUserFieldDbColumn != value)
				{
				    var col = tbl.Columns.SingleOrDefault(x => x.Name == "LisUserField");
					lisUserFieldDbColumn = value;
				    if(null != col)
                    {
                        var dirty = GetDirtyColumns();
                        if (!dirty.Any(x => x.Name == col.Name))
                        {
                            GetDirtyColumns().Add(col);
                        }
                    }
					OnPropertyChanged("LisUserField");
				}
			}
		}

		#endregion
		#region Update PK Collections

		#endregion
		#region Deep Save

		#endregion
        #region Database Execution
        public DbCommand GetUpdateCommand()
        {
            // Stamps ModifiedOn with the current time unless it is already dirty, matched
            // case-insensitively, so a ModifiedOn set by the caller is kept. The command is
            // returned, not executed.
            if (!dirtyColumns.Any(x => x.Name.ToLower() == "modifiedon"))
            {
                ModifiedOn = DateTime.Now;
            }
			QueryCommand result = SubSonic.Extensions.Database.ToUpdateQuery<SampleOrder>(this, db.Provider).GetCommand();
			return result.ToDbCommand();
		}

		public DbCommand GetInsertCommand()
		{
			// Fills no audit fields, unlike Add.
			QueryCommand result = SubSonic.Extensions.Database.ToInsertQuery<SampleOrder>(this, db.Provider).GetCommand();
			return result.ToDbCommand();
		}

		public DbCommand GetDeleteCommand()
		{
			QueryCommand result = SubSonic.Extensions.Database.ToDeleteQuery<SampleOrder>(this, db.Provider).GetCommand();
			return result.ToDbCommand();
		}

		public void Update()
		{
			Update(db.DataProvider);
		}

		public static void Update(IEnumerable<SampleOrder> collection)
		{
			// Runs through a new default-connection repository and does not stamp audit fields on
			// the orders.
			GetRepo().Update(collection);
		}

		public void Update(IDataProvider provider)
        {
			// ModifiedOn is reset every time, and the new time dirties its column. The count check
			// below therefore passes even when no other column changed.
			if (string.IsNullOrEmpty(this.ModifiedBy))
				this.ModifiedBy = Environment.UserInfo;
			this.ModifiedOn = DateTime.Now;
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
			// Assigning ModifiedBy first keeps this name through the empty check in
			// Update(IDataProvider).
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
		    // Fills the audit fields before inserting: CreatedOn only while it is MinValue,
		    // CreatedBy and ModifiedBy only when empty, and ModifiedOn always.
		    if (this.CreatedOn == DateTime.MinValue) CreatedOn = DateTime.Now;
			if (string.IsNullOrEmpty(this.CreatedBy))
					this.CreatedBy = Environment.UserInfo;
			this.ModifiedOn = DateTime.Now;
			if (string.IsNullOrEmpty(this.ModifiedBy))
				this.ModifiedBy = Environment.UserInfo;
			// The Id change made by SetKeyValue is dirty, so the list is cleared after it. The
			// order then counts as saved, and the next Save updates it.
			this.SetKeyValue(repo.Add(this, provider));
			dirtyColumns.Clear();
			isNew = false;
			isLoaded = true;
		}

		public void Add(string username)
		{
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
			// Decides between insert and update from isNew only.
			if (this.isNew)
			{
				this.Add(provider);
			}
			else
			{
				this.Update(provider);
			}
		}

		public void Save(string username)
		{
			// The username is stored as CreatedBy when inserting and as ModifiedBy when updating.
			if (this.isNew)
			{
				this.Add(username);
			}
			else
			{
				this.Update(username);
			}
		}

		public void Save(string username, IDataProvider provider)
		{
			if (this.isNew)
			{
				this.Add(username, provider);
			}
			else
			{
				this.Update(username, provider);
			}
		}

		public int Delete(IDataProvider provider)
		{
			// Deletes the row with this key through the repository and returns its int result. The
			// isNew and isLoaded flags are not changed.
			var result = repo.Delete(this.KeyValue(), provider);
			return result;
		}

		public void Delete()
		{
			Delete(db.DataProvider);
		}
		
		public static int Delete(Expression<Func<SampleOrder, bool>> expression)
		{
			var repo = GetRepo();
			// Removes all rows that match the expression, using a default-connection repository.
			return repo.DeleteMany(expression);
		}

		public void Load(IDataReader rdr)
		{
			// Closes the reader after its first row. Use the overload below with closeReader set
			// to false to keep reading.
			Load(rdr, true);
		}
		
		public void Load(IDataReader rdr, bool closeReader)
		{
			// Maps at most one row. If mapping throws, isLoaded is reset and the exception leaves
			// before the dispose step. No row sets isLoaded to false and leaves isNew unchanged.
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

			if (closeReader)
				rdr.Dispose();
        }
        #endregion
    }
}

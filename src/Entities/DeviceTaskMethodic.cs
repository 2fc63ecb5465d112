/*
 * Maps rows of the DeviceTaskMethodics table to objects through SubSonic with per-instance
 * database and repository, a change list kept by the property setters, and Save choosing insert or
 * update from isNew. Three lookup properties, Methodic, Serie and Task, fetch the referenced
 * record by its key column on first read and keep it until that key changes. Seven collection
 * properties return lazy queries on the default database for rows whose foreign key equals this
 * record's Id. Add and Update stamp the audit columns before the repository call, and the key
 * returned by an insert becomes Id.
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
	/// Table: DeviceTaskMethodics
	/// Primary Key: Id
	/// </summary>

    public class DeviceTaskMethodic : IBasicRecord, IActiveRecord, ILogRecord, INotifyPropertyChanged
    {
		#region INotifyPropertyChanged Members

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Reads the event into a local before the null test, so the handler list cannot become
		/// null between the test and the call.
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
		/// Cleared by Add, by Load on a row and by the static lookup helpers; Save inserts while it
		/// is set.
		/// </summary>
		bool isNew;
		public bool IsNew()
		{
			return isNew;
		}

		/// <summary>
		/// Property form of isNew that binding can read; SubSonicIgnore excludes it from the mapped
		/// columns.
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
		/// Holds each changed column once; Add clears it, and the instance Update calls the
		/// repository only when it is non-empty.
		/// </summary>
		List<IColumn> dirtyColumns;
		public bool IsDirty()
		{
			return (dirtyColumns.Count > 0);
		}

		public List<IColumn> GetDirtyColumns()
		{
			return dirtyColumns;
		}

		/// <summary>
		/// Database chosen at construction; instance persistence methods without an explicit
		/// provider use its DataProvider.
		/// </summary>
		protected readonly ROTOR_DB_dboDB db;
		private ITable tbl;
		public IList<IColumn> Columns
		{
			get
			{
				return tbl.Columns;
			}
		}

		/// <summary>
		/// Cache for the Methodic lookup, trusted only while its Id equals idMethodicDbColumn.
		/// </summary>
		private Methodic methodicDbColumn;
		/// <summary>
		/// Cache for Serie; the getter clears it whenever IdSerie is null.
		/// </summary>
		private ReagentSerie serieDbColumn;
		private DeviceTask taskDbColumn;
		private long idDbColumn;
		private long idTaskDbColumn;
		private long idMethodicDbColumn;
		/// <summary>
		/// Nullable key; null is the only value the Serie getter treats as no linked record.
		/// </summary>
		private long? idSerieDbColumn;
		private int reagentsStateDbColumn;
		/// <summary>
		/// Color, CreatedBy and ModifiedBy start as empty strings rather than null, so ToString
		/// gives an empty string on a fresh record, and Add still treats the empty user columns as
		/// unset.
		/// </summary>
		private string colorDbColumn = "";
		private int statusDbColumn;
		private string errorMessageDbColumn;
		private DateTime createdOnDbColumn;
		private DateTime modifiedOnDbColumn;
		private string createdByDbColumn = "";
		private string modifiedByDbColumn = "";
		private short isUseUserProcSettingsDbColumn;
		IRepository<DeviceTaskMethodic> repo;

		//re-usable init function
		private void Init()
		{
			// Runs after repo is assigned because it reads the table schema from it; the setters
			// need tbl from here on.
			dirtyColumns = new List<IColumn>();
			tbl = repo.GetTable();
			SetIsNew(true);
		}

		#region Ctors
		/// <summary>
		/// Binds to the given connection rather than the default database.
		/// </summary>
		public DeviceTaskMethodic(string connectionString, string providerName)
		{
			db = new ROTOR_DB_dboDB(connectionString, providerName);
			repo = new SubSonicRepository<DeviceTaskMethodic>(db);
			Init();
		}

		public DeviceTaskMethodic()
		{
			db = new ROTOR_DB_dboDB();
			repo = new SubSonicRepository<DeviceTaskMethodic>(db);
			Init();
		}

		public DeviceTaskMethodic(Expression<Func<DeviceTaskMethodic, bool>> expression) : this()
		{
			// Fills this instance from the first row matching the expression; isLoaded tells
			// whether any row matched.
			SetIsLoaded(repo.Load(this, expression));
			if (isLoaded)
			{
				
			}
		}
		#endregion
		#region Load by param
		
		/// <summary>
		/// A new database object and repository per call; a null or empty connection string means
		/// the default database, and providerName is ignored in that case.
		/// </summary>
		internal static IRepository<DeviceTaskMethodic> GetRepo(string connectionString, string providerName)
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
			IRepository<DeviceTaskMethodic> _repo = new SubSonicRepository<DeviceTaskMethodic>(_db);
			return _repo;
		}
		internal static IRepository<DeviceTaskMethodic> GetRepo()
		{
			return GetRepo("", "");
		}

		/// <summary>
		/// Null on a miss; a hit is marked loaded and not new so that Save updates it.
		/// </summary>
		private static DeviceTaskMethodic SingleOrDefault(IRepository<DeviceTaskMethodic> repo, Expression<Func<DeviceTaskMethodic, bool>> expression)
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
				
		public static DeviceTaskMethodic SingleOrDefault(Expression<Func<DeviceTaskMethodic, bool>> expression)
		{
			var repo = GetRepo();
			return SingleOrDefault(repo, expression);
		}
		
		public static DeviceTaskMethodic SingleOrDefault(Expression<Func<DeviceTaskMethodic, bool>> expression, string connectionString, string providerName)
		{
			var repo = GetRepo(connectionString, providerName);
			return SingleOrDefault(repo, expression);
		}


		/// <summary>
		/// Never null: a miss returns a fresh new record, which Save inserts.
		/// </summary>
		private static DeviceTaskMethodic SingleOrNew(IRepository<DeviceTaskMethodic> repo, Expression<Func<DeviceTaskMethodic, bool>> expression)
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
				results = new DeviceTaskMethodic();
				}
            return results;
		}


		   public static DeviceTaskMethodic SingleOrNew(Expression<Func<DeviceTaskMethodic, bool>> expression)
			{
				var repo = GetRepo();
				return SingleOrNew(repo, expression);
			}


		   public static DeviceTaskMethodic SingleOrNew(Expression<Func<DeviceTaskMethodic, bool>> expression, string connectionString, string providerName)
			{
				var repo = GetRepo(connectionString, providerName);
				DeviceTaskMethodic single = SingleOrNew(repo, expression);
				if (single.IsNew() && !String.IsNullOrEmpty(connectionString))
					single = new DeviceTaskMethodic(connectionString, providerName);
				return single;
			}

				
		/// <summary>
		/// Both Exists overloads add the filter to the table query and evaluate Any on it instead
		/// of building a list through Find.
		/// </summary>
		public static bool Exists(Expression<Func<DeviceTaskMethodic, bool>> expression, string connectionString, string providerName)
		{
			return (All(connectionString, providerName).Where(expression).Any());
		}


		public static bool Exists(Expression<Func<DeviceTaskMethodic, bool>> expression)
		{
			return (All().Where(expression).Any());
		}
		

        /// <summary>
        /// Returns a materialized list; the results keep whatever flags the repository left, unlike
        /// SingleOrDefault.
        /// </summary>
        public static IList<DeviceTaskMethodic> Find(Expression<Func<DeviceTaskMethodic, bool>> expression)
		{
			var repo = GetRepo();
			return repo.Find(expression).ToList();
		}
		
		public static IList<DeviceTaskMethodic> Find(Expression<Func<DeviceTaskMethodic, bool>> expression, string connectionString, string providerName)
		{
			var repo = GetRepo(connectionString, providerName);
			return repo.Find(expression).ToList();
		}


        /// <summary>
        /// Returns the query itself; nothing runs until it is enumerated.
        /// </summary>
        public static IQueryable<DeviceTaskMethodic> All(string connectionString, string providerName)
		{
			return GetRepo(connectionString, providerName).GetAll();
		}


        public static IQueryable<DeviceTaskMethodic> All()
		{
			return GetRepo().GetAll();
		}

		/// <summary>
		/// sortBy names the ordering column; pageIndex and pageSize pass to the repository
		/// unchanged.
		/// </summary>
		public static PagedList<DeviceTaskMethodic> GetPaged(string sortBy, int pageIndex, int pageSize, string connectionString, string providerName)
		{
			return GetRepo(connectionString, providerName).GetPaged(sortBy, pageIndex, pageSize);
		}

		public static PagedList<DeviceTaskMethodic> GetPaged(string sortBy, int pageIndex, int pageSize)
		{
			return GetRepo().GetPaged(sortBy, pageIndex, pageSize);
		}
		
		public static PagedList<DeviceTaskMethodic> GetPaged(int pageIndex, int pageSize, string connectionString, string providerName)
		{
			return GetRepo(connectionString, providerName).GetPaged(pageIndex, pageSize);
		}

		public static PagedList<DeviceTaskMethodic> GetPaged(int pageIndex, int pageSize)
		{
			return GetRepo().GetPaged(pageIndex, pageSize);
		}


        #endregion
        #region Equality & Descriptor

        /// <summary>
        /// ReferenceEquals settles the same object and two nulls; the casts to object test for one
        /// null without recursing into this operator.
        /// </summary>
        public static bool operator ==(DeviceTaskMethodic a, DeviceTaskMethodic b)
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

		public static bool operator !=(DeviceTaskMethodic a, DeviceTaskMethodic b)
		{
			return !(a == b);
		}

		public string KeyName() { return "Id"; }
		public object KeyValue() { return Id; }

		/// <summary>
		/// ChangeTypeTo turns whatever key type the insert returned into long, and the reflection
		/// call goes through the Id setter, so Id is marked dirty and PropertyChanged fires. A null
		/// or DBNull key leaves Id as it was.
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
		/// Uses Color, the descriptor column, as display text; the type name appears only if Color
		/// was set to null.
		/// </summary>
		public override string ToString()
		{
			if (this.Color != null)
				return this.Color.ToString();

			return base.ToString();
		}
		/// <summary>
		/// Compares by Id only when this record is not new, since KeyValue is a boxed long and
		/// never null. Example: two separately loaded objects with Id 12 are equal; two new records
		/// both with Id 0 are not, because both fall back to reference equality.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj is DeviceTaskMethodic && this.KeyValue() != null && !this.isNew)
			{
				return this.KeyValue().Equals(((DeviceTaskMethodic)obj).KeyValue());
			}

			return base.Equals(obj);
		}

		/// <summary>
		/// Same rule as Equals, so a record's hash changes when Add clears isNew.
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
			if (this.Color != null)
				return this.Color.ToString();
			else
				return string.Empty;
		}

		public string DescriptorColumn()
		{
			return "Color";
		}

		public static string GetKeyColumn()
		{
			return "Id";
		}
        
		public static string GetDescriptorColumn()
		{
			return "Color";
		}

		#endregion
		#region One To Many




		/// <summary>
		/// Each collection property builds a fresh repository on the default database and filters
		/// by this record's id field, which is read when the query executes; nothing is fetched
		/// until the result is enumerated.
		/// </summary>
		public IQueryable<CalibrationTaskMethodic> CalibrationTaskMethodics
		
		{
			get
			{
				var repo = CalibrationTaskMethodic.GetRepo();
				return repo.GetAll().Where(items => items.IdTaskMethodic == idDbColumn);
			}
		}
		public IQueryable<DeviceTaskMethodicPosition> DeviceTaskMethodicPositions
		
		{
			get
			{
				var repo = DeviceTaskMethodicPosition.GetRepo();
				return repo.GetAll().Where(items => items.IdTaskMethodic == idDbColumn);
			}
		}
		/// <summary>
		/// This and ResultFunctionParameterValues filter on IdDeviceTaskMethodic; the other five
		/// collections filter on IdTaskMethodic.
		/// </summary>
		public IQueryable<GraphComponentValue> GraphComponentValues
		
		{
			get
			{
				var repo = GraphComponentValue.GetRepo();
				return repo.GetAll().Where(items => items.IdDeviceTaskMethodic == idDbColumn);
			}
		}
		public IQueryable<ResultFunctionParameterValue> ResultFunctionParameterValues
		
		{
			get
			{
				var repo = ResultFunctionParameterValue.GetRepo();
				return repo.GetAll().Where(items => items.IdDeviceTaskMethodic == idDbColumn);
			}
		}
		public IQueryable<RunResult> RunResults
		
		{
			get
			{
				var repo = RunResult.GetRepo();
				return repo.GetAll().Where(items => items.IdTaskMethodic == idDbColumn);
			}
		}
		public IQueryable<SampleOrder> SampleOrders
		
		{
			get
			{
				var repo = SampleOrder.GetRepo();
				return repo.GetAll().Where(items => items.IdTaskMethodic == idDbColumn);
			}
		}
		public IQueryable<SampleResult> SampleResults
		
		{
			get
			{
				var repo = SampleResult.GetRepo();
				return repo.GetAll().Where(items => items.IdTaskMethodic == idDbColumn);
			}
		}
		#endregion
		#region Foreign one to one lookups

		/// <summary>
		/// Returns the cache unless it is empty or holds a different id, in which case it queries
		/// the default database. A miss leaves the cache null, so later reads query again. Example:
		/// after IdMethodic changes from 3 to 5, the next read drops the cached record 3 and loads
		/// 5.
		/// </summary>
		public Methodic Methodic
		{
			get
			{
				if (methodicDbColumn == null || methodicDbColumn.Id != idMethodicDbColumn)
				{
					methodicDbColumn = DataAccess.Entities.Methodic.SingleOrDefault(x => x.Id == idMethodicDbColumn);
				}
				return methodicDbColumn;
			}
			// Setting null writes -1 into IdMethodic, which marks it dirty, and clears the cache;
			// setting a record copies its Id and caches it, so the next read needs no query while
			// the ids match.
			set
			{
				if (value == null)
				{
					IdMethodic = -1;
					methodicDbColumn = null;
				}
				else
				{
					IdMethodic = value.Id;
					methodicDbColumn = value;
				}
			}
		}

		public ReagentSerie Serie
		{
			get
			{
				// A null key means no linked record and drops the cache. Otherwise the cached
				// object is refetched when it refers to another id.
				if (idSerieDbColumn.HasValue)
				{
					if (serieDbColumn == null || serieDbColumn.Id != idSerieDbColumn.Value)
					{
						// Copies the key into a local so the query expression compares against a
						// plain long instead of reading the nullable field.
						long id = idSerieDbColumn.Value;
						serieDbColumn = DataAccess.Entities.ReagentSerie.SingleOrDefault(x => x.Id == id);
					}
				}
				else
				{
					serieDbColumn = null;
				}
				return serieDbColumn;
			}
			set
			{
				if (value == null)
				{
					// The link is optional, so clearing it stores null.
					IdSerie = null;
					serieDbColumn = null;
				}
				else
				{
					// Copies the key and keeps the object, so the next read finds matching ids and
					// skips the query.
					IdSerie = value.Id;
					serieDbColumn = value;
				}
			}
		}

		public DeviceTask Task
		{
			get
			{
				// Refetches when IdTask was changed directly, so the cached object never
				// refers to another id. A miss returns null, and the next access queries again.
				if (taskDbColumn == null || taskDbColumn.Id != idTaskDbColumn)
				{
					taskDbColumn = DataAccess.Entities.DeviceTask.SingleOrDefault(x => x.Id == idTaskDbColumn);
				}
				return taskDbColumn;
			}
			// IdTask is a plain long, so clearing the link stores -1 there, as the Methodic setter
			// does, rather than null.
			set
			{
				if (value == null)
				{
					IdTask = -1;
					taskDbColumn = null;
				}
				else
				{
					IdTask = value.Id;
					taskDbColumn = value;
				}
			}
		}

		#endregion
		#region Props

		/// <summary>
		/// Setters share one pattern: no effect when the value is unchanged; otherwise look the
		/// column up in tbl by name, store the value, add the column to the change list if absent
		/// and raise PropertyChanged. A name missing from the schema stores the value without
		/// marking it dirty.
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
				if (idDbColumn != value)
				{
				    var col = tbl.Columns.SingleOrDefault(x => x.Name == "Id");
					idDbColumn = value;
				    if(null != col)
                    {
                        var dirty = GetDirtyColumns();
                        if (!dirty.Any(x => x.Name == col.Name))
                        {
                            GetDirtyColumns().Add(col);
                        }
                    }
					OnPropertyChanged("Id");
				}
			}
		}

		public long IdTask
		{
			get
			{
				return idTaskDbColumn;
			}
			set
			{
				if (idTaskDbColumn != value)
				{
				    var col = tbl.Columns.SingleOrDefault(x => x.Name == "IdTask");
					idTaskDbColumn = value;
				    if(null != col)
                    {
                        var dirty = GetDirtyColumns();
                        if (!dirty.Any(x => x.Name == col.Name))
                        {
                            GetDirtyColumns().Add(col);
                        }
                    }
					OnPropertyChanged("IdTask");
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

		public long? IdSerie
		{
			get
			{
				return idSerieDbColumn;
			}
			set
			{
				// Lifted comparison on long?: null against null counts as unchanged, so clearing
				// an empty link neither marks the column nor raises PropertyChanged, while null to
				// 5 or 5 to null is a change.
				if (idSerieDbColumn != value)
				{
				    var col = tbl.Columns.SingleOrDefault(x => x.Name == "IdSerie");
					idSerieDbColumn = value;
				    if(null != col)
                    {
                        var dirty = GetDirtyColumns();
                        if (!dirty.Any(x => x.Name == col.Name))
                        {
                            GetDirtyColumns().Add(col);
                        }
                    }
					OnPropertyChanged("IdSerie");
				}
			}
		}

		public int ReagentsState
		{
			get
			{
				return reagentsStateDbColumn;
			}
			set
			{
				if (reagentsStateDbColumn != value)
				{
				    var col = tbl.Columns.SingleOrDefault(x => x.Name == "ReagentsState");
					reagentsStateDbColumn = value;
				    if(null != col)
                    {
                        var dirty = GetDirtyColumns();
                        if (!dirty.Any(x => x.Name == col.Name))
                        {
                            GetDirtyColumns().Add(col);
                        }
                    }
					OnPropertyChanged("ReagentsState");
				}
			}
		}

		[SubSonicStringLength(9)]
		public string Color
		{
			get
			{
				return colorDbColumn;
			}
			set
			{
				if (colorDbColumn != value)
				{
				    var col = tbl.Columns.SingleOrDefault(x => x.Name == "Color");
					colorDbColumn = value;
				    if(null != col)
                    {
                        var dirty = GetDirtyColumns();
                        if (!dirty.Any(x => x.Name == col.Name))
                        {
                            GetDirtyColumns().Add(col);
                        }
                    }
					OnPropertyChanged("Color");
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

		/// <summary>
		/// SubSonicNullString and SubSonicLongString declare ErrorMessage as a nullable long text
		/// column; its field starts null, unlike Color and the user columns.
		/// </summary>
		[SubSonicNullString]
		[SubSonicLongString]
		public string ErrorMessage
		{
			get
			{
				return errorMessageDbColumn;
			}
			set
			{
				if (errorMessageDbColumn != value)
				{
				    var col = tbl.Columns.SingleOrDefault(x => x.Name == "ErrorMessage");
					errorMessageDbColumn = value;
				    if(null != col)
                    {
                        var dirty = GetDirtyColumns();
                        if (!dirty.Any(x => x.Name == col.Name))
                        {
                            GetDirtyColumns().Add(col);
                        }
                    }
					OnPropertyChanged("ErrorMessage");
				}
			}
		}

		/// <summary>
		/// Starts as DateTime.MinValue, the value Add treats as not yet set.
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

		public short IsUseUserProcSettings
		{
			get
			{
				return isUseUserProcSettingsDbColumn;
			}
			set
			{
				if (isUseUserProcSettingsDbColumn != value)
				{
				    var col = tbl.Columns.SingleOrDefault(x => x.Name == "IsUseUserProcSettings");
					isUseUserProcSettingsDbColumn = value;
				    if(null != col)
                    {
                        var dirty = GetDirtyColumns();
                        if (!dirty.Any(x => x.Name == col.Name))
                        {
                            GetDirtyColumns().Add(col);
                        }
                    }
					OnPropertyChanged("IsUseUserProcSettings");
				}
			}
		}

		#endregion
		#region Update PK Collections

		#endregion
		#region Deep Save

		#endregion
        #region Database Execution
        /// <summary>
        /// Sets ModifiedOn to now unless an edit already made it dirty (name compared ignoring
        /// case), then returns the SubSonic update command unexecuted, without touching the flags.
        /// </summary>
        public DbCommand GetUpdateCommand()
        {
            if (!dirtyColumns.Any(x => x.Name.ToLower() == "modifiedon"))
            {
                ModifiedOn = DateTime.Now;
            }
			QueryCommand result = SubSonic.Extensions.Database.ToUpdateQuery<DeviceTaskMethodic>(this, db.Provider).GetCommand();
			return result.ToDbCommand();
		}

		/// <summary>
		/// Insert command only; unlike Add it fills no audit columns and takes no key back.
		/// </summary>
		public DbCommand GetInsertCommand()
		{
			QueryCommand result = SubSonic.Extensions.Database.ToInsertQuery<DeviceTaskMethodic>(this, db.Provider).GetCommand();
			return result.ToDbCommand();
		}

		public DbCommand GetDeleteCommand()
		{
			QueryCommand result = SubSonic.Extensions.Database.ToDeleteQuery<DeviceTaskMethodic>(this, db.Provider).GetCommand();
			return result.ToDbCommand();
		}

		public void Update()
		{
			Update(db.DataProvider);
		}

		/// <summary>
		/// Sends the collection to one default-database repository; the audit stamping of the
		/// instance Update does not apply to these records.
		/// </summary>
		public static void Update(IEnumerable<DeviceTaskMethodic> collection)
		{
			GetRepo().Update(collection);
		}

		/// <summary>
		/// ModifiedBy is taken from Environment.UserInfo only when empty, while ModifiedOn is
		/// always set to now. That assignment marks ModifiedOn dirty whenever the time differs, so
		/// the dirty check below rarely skips the write.
		/// </summary>
		public void Update(IDataProvider provider)
        {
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

		/// <summary>
		/// Sets ModifiedBy first; Update then keeps it because it is no longer empty, unless
		/// username is null or empty.
		/// </summary>
		public void Update(string username)
		{
			ModifiedBy = username;
			this.Update();
		}

		public void Update(string username, IDataProvider provider)
		{
			ModifiedBy = username;
			this.Update(provider);
		}

		/// <summary>
		/// Fills CreatedOn while still MinValue and any empty user column, stamps ModifiedOn and
		/// inserts. SetKeyValue writes the returned key through the Id setter, which adds Id to the
		/// change list, so the list is cleared only afterwards; the record then counts as stored
		/// and loaded.
		/// </summary>
		public void Add(IDataProvider provider)
		{
		    if (this.CreatedOn == DateTime.MinValue) CreatedOn = DateTime.Now;
			if (string.IsNullOrEmpty(this.CreatedBy))
					this.CreatedBy = Environment.UserInfo;
			this.ModifiedOn = DateTime.Now;
			if (string.IsNullOrEmpty(this.ModifiedBy))
				this.ModifiedBy = Environment.UserInfo;
			this.SetKeyValue(repo.Add(this, provider));
			dirtyColumns.Clear();
			isNew = false;
			isLoaded = true;
		}

		/// <summary>
		/// Stores username in CreatedBy; ModifiedBy still comes from Environment.UserInfo when
		/// empty.
		/// </summary>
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

		/// <summary>
		/// Dispatches on isNew alone, not on whether Id is set or a matching row exists.
		/// </summary>
		public void Save(IDataProvider provider)
		{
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

		/// <summary>
		/// Deletes the row with the current Id through this instance's repository and returns its
		/// result; isNew and isLoaded stay as they were.
		/// </summary>
		public int Delete(IDataProvider provider)
		{
			var result = repo.Delete(this.KeyValue(), provider);
			return result;
		}

		public void Delete()
		{
			Delete(db.DataProvider);
		}
		
		/// <summary>
		/// Removes all rows matching the expression on the default database in one DeleteMany call.
		/// </summary>
		public static int Delete(Expression<Func<DeviceTaskMethodic, bool>> expression)
		{
			var repo = GetRepo();
			return repo.DeleteMany(expression);
		}

		public void Load(IDataReader rdr)
		{
			Load(rdr, true);
		}
		
		/// <summary>
		/// Maps only the first row. A mapping failure resets isLoaded and rethrows; an empty reader
		/// resets isLoaded without touching isNew. The reader is disposed when closeReader is true
		/// and no exception occurred.
		/// </summary>
		public void Load(IDataReader rdr, bool closeReader)
		{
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

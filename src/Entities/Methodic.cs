/*
 * Maps one row of the Methodic table onto an object that tracks its own state and saves itself
 * through a SubSonic repository. Every constructor builds a ROTOR_DB_dboDB context and a
 * repository. Init then loads the table schema and marks the object new, and from then on each
 * property setter records its column in a shared dirty list and raises PropertyChanged. Static
 * methods build a fresh repository on each call, from an explicit connection string or the default
 * one, to find, page, test existence and delete rows. Save chooses Add or Update from the isNew
 * flag, which Add, a finder match and Load clear. Navigation properties fetch related rows by id
 * through their own default repositories.
 */
using System;
using System.Linq.Expressions;
using System.Linq;
using System.ComponentModel;
using System.Data.Common;
using System.Collections.Generic;
using System.Data;
using SubSonic.Schema;
using SubSonic.DataProviders;
using SubSonic.Repository;
using SubSonic.Extensions;
using SubSonic.SqlGeneration.Schema;

namespace DataAccess.Entities
{
	public partial class Methodic : IBasicNameDescriptionRecord, IBasicNamedRecord, IBasicRecord, IActiveRecord, ILogRecord, INotifyPropertyChanged
    {
        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Every property setter calls this, but only when the value actually changes. With no
        /// subscribers the null check makes it a no-op.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion    

        #region Automatic Entity Tracking
       
        /// <summary>
        /// True from Init until Add succeeds, a finder matches a row or Load reads one. Save,
        /// Equals and GetHashCode all branch on it.
        /// </summary>
        private bool isNew;
        public bool IsNew()
        {
            return this.isNew;
        }
        /// <summary>
        /// Exposes the same flag as IsNew() in property form. SubSonicIgnore keeps SubSonic from
        /// treating it as a table column.
        /// </summary>
        [SubSonicIgnore]
        public bool IsNewProperty
        {
            get { return this.isNew; }
        }

        /// <summary>
        /// The single-row finders call this with false after a match, so a later Save updates the
        /// row instead of inserting it.
        /// </summary>
        public void SetIsNew(bool state)
        {
            this.isNew = state;
        }

        /// <summary>
        /// The finders, the expression constructor, Add and a successful Load set this flag. Load
        /// clears it when no row is read or when mapping throws.
        /// </summary>
        private bool isLoaded;
        public bool IsLoaded()
        {
            return this.isLoaded;
        }

        public void SetIsLoaded(bool state)
        {
            this.isLoaded = state;
        }
       
        /// <summary>
        /// Columns changed since construction or since the last Add. Setters append a column at
        /// most once, Add clears the list and Update leaves it as it is. Init creates it, so every
        /// constructor path has a list before any setter runs.
        /// </summary>
        private List<IColumn> dirtyColumns;
        public bool IsDirty()
        {
            return this.dirtyColumns.Count > 0;
        }

        /// <summary>
        /// Returns the live list, not a copy. Setters add to it through this method, and anything a
        /// caller adds or removes changes IsDirty and the check in Update.
        /// </summary>
        public List<IColumn> GetDirtyColumns()
        {
            return this.dirtyColumns;
        }

        /// <summary>
        /// Schema fetched once per instance in Init. Setters look up their column here by name, so
        /// a property with no column of that name changes value without being marked dirty.
        /// </summary>
        private ITable tbl;
        private IRepository<Methodic> repo;

        public IList<IColumn> Columns
        {
            get
            {
                return this.tbl.Columns;
            }
        }

        /// <summary>
        /// Requires repo to be assigned already, because it asks the repository for the table. That
        /// is why every constructor sets db and repo before calling it. It also marks the instance
        /// new, so Save inserts until something clears the flag.
        /// </summary>
        private void Init()
        {
            dirtyColumns = new List<IColumn>();
            tbl = repo.GetTable();
            SetIsNew(true);
        }
        #endregion

        #region ctor        

		public Methodic(string connectionString, string providerName)
		{
			// The order matters: db, then repo, then Init, because Init reads the schema through
			// repo.
			db = new ROTOR_DB_dboDB(connectionString, providerName);
			repo = new SubSonicRepository<Methodic>(db);
			Init();
		}
        /// <summary>
        /// Creates an empty Methodic object.
        /// </summary>
        public Methodic()
        {
			// Uses the parameterless context, so this instance reads and writes the default
			// database. The new instance that SingleOrNew returns is built this way.
			db = new ROTOR_DB_dboDB();
			repo = new SubSonicRepository<Methodic>(db);
            Init();
        }
        /// <summary>
        /// The default constructor runs first, so this instance is bound to the default database.
        /// It then fills itself from the first row that matches expression, and IsLoaded takes the
        /// boolean that repo.Load returns. isNew is left as Init set it.
        /// </summary>
        public Methodic(Expression<Func<Methodic, bool>> expression) : this()
		{
			SetIsLoaded(repo.Load(this, expression));
		}
        #endregion

		
		#region Linq 2 Subsonic
		/// <summary>
		/// A null or empty connectionString selects the parameterless context and ignores
		/// providerName; otherwise both are passed on. Each call builds a new context and
		/// repository, and nothing is cached.
		/// </summary>
		internal static IRepository<Methodic> GetRepo(string connectionString, string providerName)
		{
		    var db = string.IsNullOrEmpty(connectionString) ? new ROTOR_DB_dboDB() : new ROTOR_DB_dboDB(connectionString, providerName);
			IRepository<Methodic> repo = new SubSonicRepository<Methodic>(db);
			return repo; 
		}

		internal static IRepository<Methodic> GetRepo()
		{
			// The empty strings send this call to the default context in the overload above.
			return GetRepo("","");
		}

		// if it's null, returns a new object
		private static Methodic SingleOrDefault(IRepository<Methodic> repo, Expression<Func<Methodic, bool>> expression)
		{
			// Only the first match is used. The `is` test is false here only when the query
			// returned nothing, and in that case null is returned. A match is flagged loaded and
			// not new, so Save on it performs an update.
			var result = repo.Find(expression).FirstOrDefault();
			if (result is Methodic) 
			{
				var data = (Methodic)result;
                data.SetIsLoaded(true);
                data.SetIsNew(false);
				return data;
			} 
			return null;
		}
		/// <summary>
        /// 
        /// Returns a Methodic class object.
        /// 
		/// </summary>
        public static Methodic SingleOrDefault(Expression<Func<Methodic, bool>> expression)
        {
			// Runs the lookup on the default connection.
			var repo = GetRepo();
			return SingleOrDefault(repo, expression);		
	   }
		public static Methodic SingleOrDefault(Expression<Func<Methodic, bool>> expression, string connectionString, string providerName)
		{
			var repo = GetRepo(connectionString, providerName);
			return SingleOrDefault(repo, expression);
		}

		private static Methodic SingleOrNew(IRepository<Methodic> repo, Expression<Func<Methodic, bool>> expression)
		{
			// Same lookup as SingleOrDefault. When nothing matches it returns a fresh instance on
			// the default connection that is still flagged new, so a caller can fill it in and
			// Save inserts it.
			var result = repo.Find(expression).FirstOrDefault();
			if (result is Methodic)
			{
				var data = (Methodic)result;
                data.SetIsLoaded(true);
                data.SetIsNew(false);
				return data;
			}

			var newResult = new Methodic();
			return newResult;
		}
		public static Methodic SingleOrNew(Expression<Func<Methodic, bool>> expression)
		{
			var repo = GetRepo();
			return SingleOrNew(repo, expression);	
		}

		public static Methodic SingleOrNew(Expression<Func<Methodic, bool>> expression, string connectionString, string providerName)
		{
			var repo = GetRepo(connectionString, providerName);
			Methodic single = SingleOrNew(repo, expression);
			// A fresh instance from the private overload is bound to the default database. When an
			// explicit connection string was given, it is replaced by one built on that
			// connection, so a later Save writes to the database that was searched. A matched row
			// is returned unchanged.
			if (single.IsNew() && !String.IsNullOrEmpty(connectionString))
				single = new Methodic(connectionString, providerName);
			return single;	
		}

		public static bool Exists(Expression<Func<Methodic, bool>> expression, string connectionString, string providerName)
		{
			// Applies the predicate with Queryable.Any on the query for all rows of the chosen
			// database, so the predicate is composed onto the query rather than run against a
			// loaded list.
			return Methodic.All(connectionString, providerName).Any(expression);
		}

		public static bool Exists(Expression<Func<Methodic, bool>> expression)
		{
			return Methodic.All().Any(expression);
		}

		public static IList<Methodic> Find(Expression<Func<Methodic, bool>> expression)
		{
			var repo = GetRepo();
			// Loads all matches into a list. Unlike SingleOrDefault, this code sets neither
			// IsLoaded nor IsNew on the returned objects.
			return repo.Find(expression).ToList();
		}
		public static IList<Methodic> Find(Expression<Func<Methodic, bool>> expression, string connectionString, string providerName)
		{
			var repo = GetRepo(connectionString, providerName);
			return repo.Find(expression).ToList();
		}
	
		/// <summary>
        /// 
        /// Returns an IQueryable of Methodic class.	
        /// 
		/// </summary>
		public static IQueryable<Methodic> All(string connectionString, string providerName)
		{
            // Returns a deferred query. Nothing runs until it is enumerated or executed.
            return GetRepo(connectionString, providerName).GetAll();
		}

		public static IQueryable<Methodic> All()
		{
			return GetRepo().GetAll();
		}

        public static PagedList<Methodic> GetPaged(string sortBy, int pageIndex, int pageSize, string connectionString, string providerName)
        {
			// Sorting and paging are left entirely to the repository's GetPaged.
			return GetRepo(connectionString, providerName).GetPaged(sortBy, pageIndex, pageSize);
        }

		public static PagedList<Methodic> GetPaged(string sortBy, int pageIndex, int pageSize)
		{
			return GetRepo().GetPaged(sortBy, pageIndex, pageSize);
		}

        public static PagedList<Methodic> GetPaged(int pageIndex, int pageSize, string connectionString, string providerName)
        {
			return GetRepo(connectionString, providerName).GetPaged(pageIndex, pageSize);
        }

		public static PagedList<Methodic> GetPaged(int pageIndex, int pageSize)
		{
			return GetRepo().GetPaged(pageIndex, pageSize);
        }
	    #endregion

        #region Equals, ==, !=, ToString, GetHashCode overrides		
        /// <summary>
        /// The reference check also covers both sides being null. The casts to object keep the null
        /// checks from calling this operator again. In every other case Equals decides, so two
        /// loaded rows with the same Id compare equal.
        /// </summary>
        public static bool operator ==(Methodic a, Methodic b)
        {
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

        public static bool operator !=(Methodic a, Methodic b)
        {
            return !(a == b);
        }

		#region IActiveRecord Members

		/// <summary>
		/// Must match the name of the key property, because SetKeyValue finds that property through
		/// reflection by this string. GetKeyColumn returns the same name.
		/// </summary>
		public string KeyName()
		{
			return "Id";
		}

		public object KeyValue()
		{
			return this.Id;
		}

		/// <summary>
		/// null and DBNull are ignored and leave Id unchanged. Any other value is converted to long
		/// with ChangeTypeTo, so an int 42 becomes 42L. It is then written through the Id setter,
		/// which marks the Id column dirty and raises PropertyChanged.
		/// </summary>
		public void SetKeyValue(object value)
		{
			if (value != null && value != DBNull.Value)
			{
				var settable = value.ChangeTypeTo<long>();
				this.GetType().GetProperty(this.KeyName()).SetValue(this, settable, null);
			}
		}
		#endregion

        /// <summary>
        /// Falls back to object.ToString, which is the type's full name, when Name is null.
        /// </summary>
        public override string ToString()
        {
            if(this.Name != null)
            {
                return this.Name.ToString();
            }
            else
            {
                return base.ToString();
            }
        }
        /// <summary>
        /// KeyValue boxes a long, so it is never null, and the key branch runs whenever obj is a
        /// Methodic and this instance is not new. Only this instance's flag is checked. A loaded
        /// row with Id 5 equals any Methodic whose Id is 5, while a new instance compares by
        /// reference, so the result can depend on which side is new.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is Methodic && this.KeyValue() != null && !this.isNew)
            {
                return this.KeyValue().Equals(((Methodic)obj).KeyValue());
            }
            else
            {
                return base.Equals(obj);
            }
        }
        
        /// <summary>
        /// Follows Equals: the hash is the key's hash once the instance is no longer new and the
        /// reference hash before that. The hash therefore changes when Add or a finder clears
        /// isNew, so an instance must not sit in a hash-based collection across that change.
        /// </summary>
        public override int GetHashCode()
        {
            if(!this.isNew && this.KeyValue() != null)
            {
                return this.KeyValue().GetHashCode();
            }
            else
            {
                return base.GetHashCode();
            }
        }
        #endregion	
		
		#region IDescriptiveRecord Members

		/// <summary>
		/// Returns Name, or an empty string instead of null. ToString falls back to the type name
		/// instead.
		/// </summary>
		public string DescriptorValue()
		{
            if(this.Name != null)
            {
                return this.Name.ToString();
            }
            else
            {
                return string.Empty;
            }
		}

		public string DescriptorColumn()
		{
			return "Name";
		}

		/// <summary>
		/// Static versions of KeyName and DescriptorColumn for callers that have no instance. Each
		/// must name an existing property.
		/// </summary>
		public static string GetKeyColumn()
		{
			return "Id";
		}
		public static string GetDescriptorColumn()
		{
			return "Name";
		}
		#endregion


		#region One To Many Methods
		
		// one to many, FK:  FK_ARCHIVED_DEVICE_TASK_METHODIC_METHODIC
		public IQueryable<ArchivedDeviceTaskMethodic> ArchivedDeviceTaskMethodics
		{
			// Every one-to-many property in this region works the same way. Each read builds a new
			// repository on the default connection, not on this instance's db, and returns a
			// deferred query. The filter reads idDbColumn through this instance when the query
			// executes, so an unsaved object with Id 0 matches rows whose IdMethodic is 0.
			get
			{
				var repo = ArchivedDeviceTaskMethodic.GetRepo();
				return repo.GetAll().Where(items => items.IdMethodic == idDbColumn);
			}       
		}
		
		// one to many, FK:  FK_ARCHIVED_SAMPLE_ORDER_METHODIC
		public IQueryable<ArchivedSampleOrder> ArchivedSampleOrders
		{
			get
			{
				var repo = ArchivedSampleOrder.GetRepo();
				return repo.GetAll().Where(items => items.IdMethodic == idDbColumn);
			}       
		}
		
		// one to many, FK:  FK_CHANNEL_SETTING_METHODIC
		public IQueryable<ChannelSetting> ChannelSettings
		{
			get
			{
				var repo = ChannelSetting.GetRepo();
				return repo.GetAll().Where(items => items.IdMethodic == idDbColumn);
			}       
		}
		
		// one to many, FK:  FK_CONFIGURABLE_PARAMETER_METHODIC_BASE
		public IQueryable<ConfigurableParameter> ConfigurableParameters
		{
			get
			{
				var repo = ConfigurableParameter.GetRepo();
				return repo.GetAll().Where(items => items.IdMethodic == idDbColumn);
			}       
		}
		
		// one to many, FK:  FK_DEVICE_TASK_METHODIC_METHODIC
		public IQueryable<DeviceTaskMethodic> DeviceTaskMethodics
		{
			get
			{
				var repo = DeviceTaskMethodic.GetRepo();
				return repo.GetAll().Where(items => items.IdMethodic == idDbColumn);
			}       
		}
		
		// one to many, FK:  FK_FILTER_FUNCTION_PARAMETER_VALUE_METHODIC
		public IQueryable<FilterFunctionParameterValue> FilterFunctionParameterValues
		{
			get
			{
				var repo = FilterFunctionParameterValue.GetRepo();
				return repo.GetAll().Where(items => items.IdMethodic == idDbColumn);
			}       
		}
		
		// one to many, FK:  FK_GRAPH_METHODIC
		public IQueryable<Graph> Graphs
		{
			get
			{
				var repo = Graph.GetRepo();
				return repo.GetAll().Where(items => items.IdMethodic == idDbColumn);
			}       
		}
		
		// one to many, FK:  FK_METHODIC_BIOMATERIAL_METHODIC
		public IQueryable<MethodicBiomaterial> MethodicBiomaterials
		{
			get
			{
				var repo = MethodicBiomaterial.GetRepo();
				return repo.GetAll().Where(items => items.IdMethodic == idDbColumn);
			}       
		}
		
		// one to many, FK:  FK_REACTION_MIX_METHODIC
		public IQueryable<ReactionMix> ReactionMixes
		{
			get
			{
				var repo = ReactionMix.GetRepo();
				return repo.GetAll().Where(items => items.IdMethodic == idDbColumn);
			}       
		}
		
		// one to many, FK:  FK_REAGENT_METHODIC
		public IQueryable<Reagent> Reagents
		{
			get
			{
				var repo = Reagent.GetRepo();
				return repo.GetAll().Where(items => items.IdMethodic == idDbColumn);
			}       
		}
		
		// one to many, FK:  FK_REAGENT_SERIE_METHODIC
		public IQueryable<ReagentSerie> ReagentSeries
		{
			get
			{
				var repo = ReagentSerie.GetRepo();
				return repo.GetAll().Where(items => items.IdMethodic == idDbColumn);
			}       
		}
		
		// one to many, FK:  FK_RESULT_INTERPRETATION_MATRIX_METHODIC
		public IQueryable<ResultInterpretationMatrix> ResultInterpretationMatrices
		{
			get
			{
				var repo = ResultInterpretationMatrix.GetRepo();
				return repo.GetAll().Where(items => items.IdMethodic == idDbColumn);
			}       
		}
		
		// one to many, FK:  FK_SAMPLE_ORDER_METHODIC
		public IQueryable<SampleOrder> SampleOrders
		{
			get
			{
				var repo = SampleOrder.GetRepo();
				// Like the others, this is re-queried on each enumeration and is not cached.
				return repo.GetAll().Where(items => items.IdMethodic == idDbColumn);
			}       
		}
		
		// one to many, FK:  FK_TEST_METHODIC
		public IQueryable<Test> Tests
		{
			get
			{
				var repo = Test.GetRepo();
				return repo.GetAll().Where(items => items.IdMethodic == idDbColumn);
			}       
		}
        #endregion	
        #region Foreign Keys
        /// <summary>
        /// The data context each instance writes through. Update, Add, Save, Delete and the command
        /// builders use its DataProvider or Provider. Only the constructors set it.
        /// </summary>
        protected readonly ROTOR_DB_dboDB db;

        private MethodicCompatibility compatibilityDbColumn = null;

        /// <summary>
        /// En el caso de ser NULL indica que la metodica es compatible con todos los modelos de maquinas
        /// </summary>
        public MethodicCompatibility Compatibility
        {
            get
            {
                // Reloads whenever the cache is empty or holds a different Id than
                // IdCompatibility. For example, setting IdCompatibility to 7 while the cache holds
                // row 3 triggers a fresh lookup on the default connection. When no row matches,
                // the cache stays null and every later read queries again.
                if (compatibilityDbColumn == null || compatibilityDbColumn.Id != idCompatibilityDbColumn)
				{
					compatibilityDbColumn = MethodicCompatibility.SingleOrDefault(x => x.Id == idCompatibilityDbColumn);
				}
				return compatibilityDbColumn;
            }
            set
            {
                // Clearing writes -1 to the non-nullable IdCompatibility, which marks it dirty,
                // and drops the cache. Assigning copies value.Id and caches value, so the next
                // read needs no query.
                if (value == null)
                {
                    this.IdCompatibility = -1;
                    compatibilityDbColumn = null;
                }
                else
                {
                    this.IdCompatibility = value.Id;
                    compatibilityDbColumn = value;
                }
            }
        }
        
        private DeviceModel deviceModelDbColumn = null;

        /// <summary>
        /// Identifica la máquina en la que se ejecutan las metodicas 
        /// </summary>
        public DeviceModel DeviceModel
        {
            get
            {
                // Same cache rule as Compatibility, keyed on IdDeviceModel and looked up on the
                // default connection.
                if (deviceModelDbColumn == null || deviceModelDbColumn.Id != idDeviceModelDbColumn)
				{
					deviceModelDbColumn = DeviceModel.SingleOrDefault(x => x.Id == idDeviceModelDbColumn);
				}
				return deviceModelDbColumn;
            }
            set
            {
                // Null is stored as -1 because IdDeviceModel cannot hold null.
                if (value == null)
                {
                    this.IdDeviceModel = -1;
                    deviceModelDbColumn = null;
                }
                else
                {
                    this.IdDeviceModel = value.Id;
                    deviceModelDbColumn = value;
                }
            }
        }
        
        private FilterFunction filterFunctionDbColumn = null;

        public FilterFunction FilterFunction
        {
            get
            {
                // IdFilterFunction is nullable. With no id the lookup is skipped and whatever is
                // cached is returned. With an id, the lifted != treats the cache as stale when its
                // Id differs.
                if (idFilterFunctionDbColumn != null && (filterFunctionDbColumn == null || filterFunctionDbColumn.Id != idFilterFunctionDbColumn))
                {
                    filterFunctionDbColumn = FilterFunction.SingleOrDefault(x => x.Id == idFilterFunctionDbColumn);
                }
                return filterFunctionDbColumn;
            }
            set
            {
                // Null becomes a null id rather than -1, because this key is nullable.
                if (value == null)
                {
                    this.IdFilterFunction = default(long?);
                    filterFunctionDbColumn = null;
                }
                else
                {
                    this.IdFilterFunction = value.Id;
                    filterFunctionDbColumn = value;
                }
            }
        }
        
        private MethodicGroup groupDbColumn = null;

        /// <summary>
        /// Agrupador logico
        /// </summary>
        public MethodicGroup Group
        {
            get
            {
                // Same cache rule as Compatibility, keyed on IdGroup.
                if (groupDbColumn == null || groupDbColumn.Id != idGroupDbColumn)
				{
					groupDbColumn = MethodicGroup.SingleOrDefault(x => x.Id == idGroupDbColumn);
				}
				return groupDbColumn;
            }
            set
            {
                // Null is stored as -1 because IdGroup cannot hold null.
                if (value == null)
                {
                    this.IdGroup = -1;
                    groupDbColumn = null;
                }
                else
                {
                    this.IdGroup = value.Id;
                    groupDbColumn = value;
                }
            }
        }
        
        private ReagentSerie lastUsedSerieDbColumn = null;

        /// <summary>
        /// Id del ultimo lote de reactivo que ha sido utilizado y almacenado en la maquina.
        /// </summary>
        public ReagentSerie LastUsedSerie
        {
            get
            {
                // Nullable key, handled as in FilterFunction: with a null IdLastUsedSerie no query
                // is made.
                if (idLastUsedSerieDbColumn != null && (lastUsedSerieDbColumn == null || lastUsedSerieDbColumn.Id != idLastUsedSerieDbColumn))
                {
                    lastUsedSerieDbColumn = ReagentSerie.SingleOrDefault(x => x.Id == idLastUsedSerieDbColumn);
                }
                return lastUsedSerieDbColumn;
            }
            set
            {
                if (value == null)
                {
                    this.IdLastUsedSerie = default(long?);
                    lastUsedSerieDbColumn = null;
                }
                else
                {
                    this.IdLastUsedSerie = value.Id;
                    lastUsedSerieDbColumn = value;
                }
            }
        }
        
        private ResultCalculationFunction resultCalculationFunctionDbColumn = null;

        public ResultCalculationFunction ResultCalculationFunction
        {
            get
            {
                // Nullable key, handled as in FilterFunction: with a null
                // IdResultCalculationFunction no query is made.
                if (idResultCalculationFunctionDbColumn != null && (resultCalculationFunctionDbColumn == null || resultCalculationFunctionDbColumn.Id != idResultCalculationFunctionDbColumn))
                {
                    resultCalculationFunctionDbColumn = ResultCalculationFunction.SingleOrDefault(x => x.Id == idResultCalculationFunctionDbColumn);
                }
                return resultCalculationFunctionDbColumn;
            }
            set
            {
                if (value == null)
                {
                    this.IdResultCalculationFunction = default(long?);
                    resultCalculationFunctionDbColumn = null;
                }
                else
                {
                    this.IdResultCalculationFunction = value.Id;
                    resultCalculationFunctionDbColumn = value;
                }
            }
        }
        #endregion

		#region Properties
        /// <summary>
        /// Backing field of the key. The one-to-many queries above read it directly.
        /// </summary>
        private long idDbColumn;
        /// <summary>
        /// Every property below uses the same setter. If the new value equals the current one,
        /// nothing happens. Otherwise the setter stores it, finds the column of the same name in
        /// tbl, adds that column to the dirty list if no entry with that name exists, and raises
        /// PropertyChanged. Changing Id from 0 to 12 adds one Id entry, and setting 12 again adds
        /// nothing.
        /// </summary>
        [SubSonicPrimaryKey]
        public long Id
        {
            get { return idDbColumn; }
            set
            {
                if (idDbColumn != value)
                {
                    idDbColumn = value;
                    // LINQ SingleOrDefault throws if the schema lists two columns with this name.
                    // A missing column only skips dirty tracking.
                    var col = tbl.Columns.SingleOrDefault(x => x.Name == "Id");
                    if (col != null)
                    {
                        // Matching by name keeps one entry per column however often the value
                        // changes.
                        if (!GetDirtyColumns().Any(x => x.Name == col.Name))
                        {
                            GetDirtyColumns().Add(col);
                        }
                    }
                    OnPropertyChanged("Id");
                }
            }
        }

        private string nameDbColumn;
        [SubSonicStringLength(255)]
        public string Name
        {
            get { return nameDbColumn; }
            set
            {
                // String != compares contents, so assigning an equal string is ignored, while
                // going from null to an empty string counts as a change.
                if (nameDbColumn != value)
                {
                    nameDbColumn = value;
                    var col = tbl.Columns.SingleOrDefault(x => x.Name == "Name");
                    if (col != null)
                    {
                        if (!GetDirtyColumns().Any(x => x.Name == col.Name))
                        {
                            GetDirtyColumns().Add(col);
                        }
                    }
                    OnPropertyChanged("Name");
                }
            }
        }

        private string shortNameDbColumn;
        [SubSonicStringLength(255)]
        public string ShortName
        {
            get { return shortNameDbColumn; }
            set
            {
                if (shortNameDbColumn != value)
                {
                    shortNameDbColumn = value;
                    var col = tbl.Columns.SingleOrDefault(x => x.Name == "ShortName");
                    if (col != null)
                    {
                        if (!GetDirtyColumns().Any(x => x.Name == col.Name))
                        {
                            GetDirtyColumns().Add(col);
                        }
                    }
                    OnPropertyChanged("ShortName");
                }
            }
        }

        private string descriptionDbColumn;
        [SubSonicStringLength(65535)]
        [SubSonicNullString]
        public string Description
        {
            get { return descriptionDbColumn; }
            set
            {
                if (descriptionDbColumn != value)
                {
                    descriptionDbColumn = value;
                    var col = tbl.Columns.SingleOrDefault(x => x.Name == "Description");
                    if (col != null)
                    {
                        if (!GetDirtyColumns().Any(x => x.Name == col.Name))
                        {
                            GetDirtyColumns().Add(col);
                        }
                    }
                    OnPropertyChanged("Description");
                }
            }
        }

        private string codeDbColumn;
        [SubSonicNullString]
        [SubSonicStringLength(255)]
        public string Code
        {
            get { return codeDbColumn; }
            set
            {
                if (codeDbColumn != value)
                {
                    codeDbColumn = value;
                    var col = tbl.Columns.SingleOrDefault(x => x.Name == "Code");
                    if (col != null)
                    {
                        if (!GetDirtyColumns().Any(x => x.Name == col.Name))
                        {
                            GetDirtyColumns().Add(col);
                        }
                    }
                    OnPropertyChanged("Code");
                }
            }
        }

        /// <summary>
        /// Non-nullable foreign key. The Group setter writes -1 here when given null.
        /// </summary>
        private long idGroupDbColumn;
        public long IdGroup
        {
            get { return idGroupDbColumn; }
            set
            {
                if (idGroupDbColumn != value)
                {
                    idGroupDbColumn = value;
                    var col = tbl.Columns.SingleOrDefault(x => x.Name == "IdGroup");
                    if (col != null)
                    {
                        if (!GetDirtyColumns().Any(x => x.Name == col.Name))
                        {
                            GetDirtyColumns().Add(col);
                        }
                    }
                    OnPropertyChanged("IdGroup");
                }
            }
        }

        /// <summary>
        /// Non-nullable foreign key. The Compatibility setter writes -1 here when given null.
        /// </summary>
        private long idCompatibilityDbColumn;
        public long IdCompatibility
        {
            get { return idCompatibilityDbColumn; }
            set
            {
                if (idCompatibilityDbColumn != value)
                {
                    idCompatibilityDbColumn = value;
                    var col = tbl.Columns.SingleOrDefault(x => x.Name == "IdCompatibility");
                    if (col != null)
                    {
                        if (!GetDirtyColumns().Any(x => x.Name == col.Name))
                        {
                            GetDirtyColumns().Add(col);
                        }
                    }
                    OnPropertyChanged("IdCompatibility");
                }
            }
        }

        /// <summary>
        /// Non-nullable foreign key. The DeviceModel setter writes -1 here when given null.
        /// </summary>
        private long idDeviceModelDbColumn;
        public long IdDeviceModel
        {
            get { return idDeviceModelDbColumn; }
            set
            {
                if (idDeviceModelDbColumn != value)
                {
                    idDeviceModelDbColumn = value;
                    var col = tbl.Columns.SingleOrDefault(x => x.Name == "IdDeviceModel");
                    if (col != null)
                    {
                        if (!GetDirtyColumns().Any(x => x.Name == col.Name))
                        {
                            GetDirtyColumns().Add(col);
                        }
                    }
                    OnPropertyChanged("IdDeviceModel");
                }
            }
        }

        /// <summary>
        /// Nullable foreign key. Null means no row, and the LastUsedSerie getter skips its lookup
        /// in that case.
        /// </summary>
        private long? idLastUsedSerieDbColumn;
        public long? IdLastUsedSerie
        {
            get { return idLastUsedSerieDbColumn; }
            set
            {
                // Lifted comparison: null to null is no change, and null to 5 is a change.
                if (idLastUsedSerieDbColumn != value)
                {
                    idLastUsedSerieDbColumn = value;
                    var col = tbl.Columns.SingleOrDefault(x => x.Name == "IdLastUsedSerie");
                    if (col != null)
                    {
                        if (!GetDirtyColumns().Any(x => x.Name == col.Name))
                        {
                            GetDirtyColumns().Add(col);
                        }
                    }
                    OnPropertyChanged("IdLastUsedSerie");
                }
            }
        }

        private long? idFilterFunctionDbColumn;
        public long? IdFilterFunction
        {
            get { return idFilterFunctionDbColumn; }
            set
            {
                if (idFilterFunctionDbColumn != value)
                {
                    idFilterFunctionDbColumn = value;
                    var col = tbl.Columns.SingleOrDefault(x => x.Name == "IdFilterFunction");
                    if (col != null)
                    {
                        if (!GetDirtyColumns().Any(x => x.Name == col.Name))
                        {
                            GetDirtyColumns().Add(col);
                        }
                    }
                    OnPropertyChanged("IdFilterFunction");
                }
            }
        }

        private long? idResultCalculationFunctionDbColumn;
        public long? IdResultCalculationFunction
        {
            get { return idResultCalculationFunctionDbColumn; }
            set
            {
                if (idResultCalculationFunctionDbColumn != value)
                {
                    idResultCalculationFunctionDbColumn = value;
                    var col = tbl.Columns.SingleOrDefault(x => x.Name == "IdResultCalculationFunction");
                    if (col != null)
                    {
                        if (!GetDirtyColumns().Any(x => x.Name == col.Name))
                        {
                            GetDirtyColumns().Add(col);
                        }
                    }
                    OnPropertyChanged("IdResultCalculationFunction");
                }
            }
        }

        private DateTime? publicationDateDbColumn;
        public DateTime? PublicationDate
        {
            get { return publicationDateDbColumn; }
            set
            {
                if (publicationDateDbColumn != value)
                {
                    publicationDateDbColumn = value;
                    var col = tbl.Columns.SingleOrDefault(x => x.Name == "PublicationDate");
                    if (col != null)
                    {
                        if (!GetDirtyColumns().Any(x => x.Name == col.Name))
                        {
                            GetDirtyColumns().Add(col);
                        }
                    }
                    OnPropertyChanged("PublicationDate");
                }
            }
        }

        private int statusDbColumn;
        public int Status
        {
            get { return statusDbColumn; }
            set
            {
                if (statusDbColumn != value)
                {
                    statusDbColumn = value;
                    var col = tbl.Columns.SingleOrDefault(x => x.Name == "Status");
                    if (col != null)
                    {
                        if (!GetDirtyColumns().Any(x => x.Name == col.Name))
                        {
                            GetDirtyColumns().Add(col);
                        }
                    }
                    OnPropertyChanged("Status");
                }
            }
        }

        /// <summary>
        /// Initialized directly rather than through the setter, so a new instance starts at 0
        /// without Version being marked dirty.
        /// </summary>
        private long versionDbColumn = 0L;
        public long Version
        {
            get { return versionDbColumn; }
            set
            {
                if (versionDbColumn != value)
                {
                    versionDbColumn = value;
                    var col = tbl.Columns.SingleOrDefault(x => x.Name == "Version");
                    if (col != null)
                    {
                        if (!GetDirtyColumns().Any(x => x.Name == col.Name))
                        {
                            GetDirtyColumns().Add(col);
                        }
                    }
                    OnPropertyChanged("Version");
                }
            }
        }

        /// <summary>
        /// Initialized directly, so the 0 default is not marked dirty.
        /// </summary>
        private int isAllowReuseCalibrationDbColumn = 0;
        public int IsAllowReuseCalibration
        {
            get { return isAllowReuseCalibrationDbColumn; }
            set
            {
                if (isAllowReuseCalibrationDbColumn != value)
                {
                    isAllowReuseCalibrationDbColumn = value;
                    var col = tbl.Columns.SingleOrDefault(x => x.Name == "IsAllowReuseCalibration");
                    if (col != null)
                    {
                        if (!GetDirtyColumns().Any(x => x.Name == col.Name))
                        {
                            GetDirtyColumns().Add(col);
                        }
                    }
                    OnPropertyChanged("IsAllowReuseCalibration");
                }
            }
        }

        /// <summary>
        /// Defaults to DateTime.MinValue, which Add treats as not set.
        /// </summary>
        private DateTime createdOnDbColumn;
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
                        {
                            GetDirtyColumns().Add(col);
                        }
                    }
                    OnPropertyChanged("CreatedOn");
                }
            }
        }

        private DateTime modifiedOnDbColumn;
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
                        {
                            GetDirtyColumns().Add(col);
                        }
                    }
                    OnPropertyChanged("ModifiedOn");
                }
            }
        }

        /// <summary>
        /// Add fills this from Environment.UserInfo when it is null or empty.
        /// </summary>
        private string createdByDbColumn;
        [SubSonicStringLength(255)]
        public string CreatedBy
        {
            get { return createdByDbColumn; }
            set
            {
                if (createdByDbColumn != value)
                {
                    createdByDbColumn = value;
                    var col = tbl.Columns.SingleOrDefault(x => x.Name == "CreatedBy");
                    if (col != null)
                    {
                        if (!GetDirtyColumns().Any(x => x.Name == col.Name))
                        {
                            GetDirtyColumns().Add(col);
                        }
                    }
                    OnPropertyChanged("CreatedBy");
                }
            }
        }

        private string modifiedByDbColumn;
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
                        {
                            GetDirtyColumns().Add(col);
                        }
                    }
                    OnPropertyChanged("ModifiedBy");
                }
            }
        }

        /// <summary>
        /// Starts as an empty string rather than null and, being set directly, is not marked dirty.
        /// </summary>
        private string printTemplateFilePathDbColumn = "";
        [SubSonicNullString]
        [SubSonicStringLength(255)]
        public string PrintTemplateFilePath
        {
            get { return printTemplateFilePathDbColumn; }
            set
            {
                if (printTemplateFilePathDbColumn != value)
                {
                    printTemplateFilePathDbColumn = value;
                    var col = tbl.Columns.SingleOrDefault(x => x.Name == "PrintTemplateFilePath");
                    if (col != null)
                    {
                        if (!GetDirtyColumns().Any(x => x.Name == col.Name))
                        {
                            GetDirtyColumns().Add(col);
                        }
                    }
                    OnPropertyChanged("PrintTemplateFilePath");
                }
            }
        }

        /// <summary>
        /// Initialized directly, so the 0 default is not marked dirty.
        /// </summary>
        private int oldStatusDbColumn = 0;
        public int OldStatus
        {
            get { return oldStatusDbColumn; }
            set
            {
                if (oldStatusDbColumn != value)
                {
                    oldStatusDbColumn = value;
                    var col = tbl.Columns.SingleOrDefault(x => x.Name == "OldStatus");
                    if (col != null)
                    {
                        if (!GetDirtyColumns().Any(x => x.Name == col.Name))
                        {
                            GetDirtyColumns().Add(col);
                        }
                    }
                    OnPropertyChanged("OldStatus");
                }
            }
        }
        #endregion
	
		#region Commands
        /// <summary>
        /// Stamps ModifiedOn with the local time unless that column is already dirty, so an
        /// explicitly assigned ModifiedOn is kept. Names are compared in lower case. The stamp
        /// itself adds ModifiedOn to the dirty list before the update query is built against
        /// db.Provider.
        /// </summary>
        public DbCommand GetUpdateCommand()
        {
            if(!this.dirtyColumns.Any(x => x.Name.ToLower() == "modifiedon"))
            { 
                this.ModifiedOn = DateTime.Now;
            }
            return this.ToUpdateQuery(db.Provider).GetCommand().ToDbCommand();
        }
		/// <summary>
		/// Unlike Add, this fills no audit columns, so CreatedOn and CreatedBy are whatever the
		/// caller assigned.
		/// </summary>
		public DbCommand GetInsertCommand()
        {
           return this.ToInsertQuery(db.Provider).GetCommand().ToDbCommand();
        }
        public DbCommand GetDeleteCommand()
        {
            return this.ToDeleteQuery(db.Provider).GetCommand().ToDbCommand();
        }
        #endregion

		#region Saving
		public void Update()
		{
			this.Update(db.DataProvider);
		}
        /// <summary>
        /// Uses a new repository on the default connection and touches neither the audit columns
        /// nor the dirty lists of the items.
        /// </summary>
        public static void Update(IEnumerable<Methodic> collection)
        {
            var repo = GetRepo();
            repo.Update(collection);
        }
        public void Update(IDataProvider provider)
        {
            // ModifiedBy is kept when already set, for example by Update(username), and only
            // filled from Environment.UserInfo when null or empty.
            if (string.IsNullOrEmpty(this.ModifiedBy))
                this.ModifiedBy = Environment.UserInfo;
            // Assigning the current time normally marks ModifiedOn dirty, so the check below
            // passes even when no other property changed. It fails only if nothing else is dirty
            // and ModifiedOn already equals this exact instant.
            this.ModifiedOn = DateTime.Now;
            if (dirtyColumns.Count > 0)
            {
                repo.Update(this, provider);
            }
        }

		public void Add()
		{
			Add(db.DataProvider);
		}

        /// <summary>
        /// The username overwrites ModifiedBy, so the fallback in Update(provider) does not apply.
        /// </summary>
        public void Update(string username)
        {
            this.ModifiedBy = username;
            this.Update();
        }
        public void Update(string username, IDataProvider provider)
        {
            this.ModifiedBy = username;
            this.Update(provider);
        }
		public void Add (IDataProvider provider)
		{
            // DateTime.MinValue is the backing field's default, so only a CreatedOn the caller set
            // is kept.
            if (this.CreatedOn == DateTime.MinValue)
            {
                this.CreatedOn = DateTime.Now;
            }
            if (string.IsNullOrEmpty(this.CreatedBy))
            {
                this.CreatedBy = Environment.UserInfo;
            }
            // ModifiedOn is always stamped on insert, unlike CreatedOn.
            this.ModifiedOn = DateTime.Now;
            if (string.IsNullOrEmpty(this.ModifiedBy))
            {
                this.ModifiedBy = Environment.UserInfo;
            }
            // repo.Add returns the new key, which SetKeyValue writes into Id. A null or DBNull
            // result leaves Id as it was.
            SetKeyValue(repo.Add(this, provider));
            // Clearing after the key is written also drops the Id entry that SetKeyValue just
            // added. The object then starts clean with isNew false, and the next Save updates.
            dirtyColumns.Clear();
            isNew = false;
            isLoaded = true;
		}

        /// <summary>
        /// CreatedBy is overwritten, while ModifiedBy still falls back to Environment.UserInfo when
        /// empty.
        /// </summary>
        public void Add(string username)
        {
            this.CreatedBy = username;
            this.Add();
        }
        public void Add(string username, IDataProvider provider)
        {
            this.CreatedBy = username;
            this.Add(provider);
        }

        public void Save()
        {
            Save(db.DataProvider);
        }
        public void Save(IDataProvider provider)
        {
            // The only decision is isNew. It is true after construction or after SingleOrNew finds
            // nothing, and false after a finder match, Add or Load.
            if (this.isNew)
                Add(provider);
            else
                this.Update(provider);
        }

        public void Save(string username)
        {
            // Same dispatch, with the username passed on as CreatedBy for an insert or ModifiedBy
            // for an update.
            if (this.isNew)
                Add(username);
            else
                this.Update(username);
        }
        public void Save(string username, IDataProvider provider)
        {
            if (this.isNew)
                Add(username, provider);
            else
                this.Update(username, provider);
        }
		#endregion	
						
		#region Deleting
		/// <summary>
		/// Deletes the specified provider.
		/// </summary>
		/// <param name="provider">The provider.</param>
		public int Delete(IDataProvider provider)
		{
			// Deletes by key value through this instance's repository and returns the repository's
			// int result. The object's flags and fields are left unchanged.
			var result = repo.Delete(KeyValue(), provider);
			return result;

		}

		public void Delete()
		{
			this.Delete(db.DataProvider);
		}

		public static int Delete(Expression<Func<Methodic, bool>> expression)
		{
			// Deletes every row matching expression on the default connection.
			IRepository<Methodic> repo = GetRepo();
			return repo.DeleteMany(expression);
		}
		#endregion	
		
		#region Loading
		public void Load(IDataReader rdr, bool closeReader)
		{
			// Reads at most one row. Read advances the reader, and rdr.Load maps that row onto
			// this object. When there is no row, isLoaded becomes false and isNew keeps its value.
			if (rdr.Read())
			{
				try
				{
					rdr.Load(this);
					this.isNew = false;
					this.isLoaded = true;
				}
				catch
				{
					// A mapping failure clears isLoaded and rethrows. The rethrow skips the
					// dispose below, so the reader stays open in that case.
					this.isLoaded = false;
					throw;
				}
			}
			else
			{ 
				this.isLoaded = false;
			}
	
			// Passing false lets the caller keep the reader open for more rows. Load(rdr) always
			// passes true.
			if (closeReader) 
				rdr.Dispose();
		}
		public void Load(IDataReader rdr)
		{
			Load(rdr, true);
		}
		#endregion	
	}
}

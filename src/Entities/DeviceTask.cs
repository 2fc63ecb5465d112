/*
 * Maps one row of the DeviceTask table to an object that can load, insert, update and delete
 * itself through a SubSonic repository bound to a ROTOR_DB_dboDB database. Each instance keeps a
 * list of dirty columns that the property setters fill and Add clears. It also keeps isNew and
 * isLoaded flags, and isNew decides whether Save inserts or updates. Static helpers build a fresh
 * repository on each call, on the default connection or a given one, for lookups, queries, paging
 * and bulk work. Related rows are read lazily through the foreign-key properties. Add, any Update
 * that writes, and the instance Delete each save a UserAction log entry through the instance's own
 * data provider.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using SubSonic.Schema;
using SubSonic.DataProviders;
using SubSonic.Repository;
using System.ComponentModel;
using System.Data.Common;
using System.Data;
using SubSonic.SqlGeneration.Schema;
using SubSonic.Extensions;
using SubSonic.Query;

namespace DataAccess.Entities
{
	/// <summary>
	/// This is an ActiveRecord class which wraps the DeviceTask table.
	/// </summary>
	public class DeviceTask : IBasicNamedRecord, IBasicRecord, IActiveRecord, ILogRecord, INotifyPropertyChanged
	{
		
        /// <summary>
        /// Raised by each property setter only when the stored value actually changes, with that
        /// property's name as the argument.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Invokes the handlers synchronously on the calling thread. With no subscribers the call
        /// does nothing.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

		/// <summary>
		/// True from Init until a row is loaded or inserted. Save reads it to choose between Add
		/// and Update, and Equals and GetHashCode use it to switch between key identity and
		/// reference identity.
		/// </summary>
		bool isNew = false;
        public bool IsNew()
        {
            return this.isNew;
        }
        /// <summary>
        /// Marked SubSonicIgnore so the mapper does not treat this read-only view of isNew as a
        /// table column.
        /// </summary>
        [SubSonicIgnore()]
        public bool IsNewProperty
        {
            get { return this.isNew; }
        }
        public void SetIsNew(bool state)
        {
            this.isNew = state;
        }

        /// <summary>
        /// Set when a row was read into this instance or inserted by Add. An empty or failed Load
        /// clears it, and Delete leaves it unchanged.
        /// </summary>
        bool isLoaded = false;
        public bool IsLoaded()
        {
            return isLoaded;
        }
        public void SetIsLoaded(bool state)
        {
            isLoaded = state;
        }

		/// <summary>
		/// Columns changed since construction or the last Add. A column enters at most once because
		/// the setters check by name. It is created in Init, so it is not null after construction,
		/// and Update does not empty it.
		/// </summary>
		List<IColumn> dirtyColumns;
		public bool IsDirty()
        {
			return this.dirtyColumns.Count > 0;
        }
        public List<IColumn> GetDirtyColumns()
        {
			return this.dirtyColumns;
        }

        /// <summary>
        /// Exposes the schema columns of the repository's table, the same list the setters search
        /// by name.
        /// </summary>
        public IList<IColumn> Columns
        {
            get
            {
                return tbl.Columns;
            }
        }

		/// <summary>
		/// Each instance holds its own database object, chosen by the constructor. Instance
		/// operations called without a provider argument use its DataProvider.
		/// </summary>
		protected readonly ROTOR_DB_dboDB db;
		private ITable tbl;
		private IRepository<DeviceTask> repo;

		/// <summary>
		/// Must run after repo is assigned, because it asks the repository for the table schema;
		/// both constructors assign db and repo first. It leaves the instance marked as new.
		/// </summary>
		void Init()
        {
            dirtyColumns = new List<IColumn>();
			tbl = repo.GetTable();
            SetIsNew(true);
        }

		public DeviceTask(string connectionString, string providerName)
        {
			db = new ROTOR_DB_dboDB(connectionString, providerName);	
			repo = new SubSonicRepository<DeviceTask>(db);					
            Init();
        }


		/// <summary>
		/// Uses the database object's default connection.
		/// </summary>
		public DeviceTask()
        {
			db = new ROTOR_DB_dboDB();
			repo = new SubSonicRepository<DeviceTask>(db);					
            Init();
        }
		
		/// <summary>
		/// Chains to the default constructor, so the lookup uses the default connection. repo.Load
		/// fills this instance's properties from a matching row.
		/// </summary>
		public DeviceTask(Expression<Func<DeviceTask, bool>> expression) : this()
		{
            // isNew is cleared only when a matching row was loaded.
            SetIsLoaded(repo.Load(this, expression));
            SetIsNew(!IsLoaded());
		}
		
		/// <summary>
		/// Builds a new database object and repository on each call. A null or empty connection
		/// string selects the default connection and ignores providerName.
		/// </summary>
		internal static IRepository<DeviceTask> GetRepo(string connectionString, string providerName)
        {
			ROTOR_DB_dboDB db;
            if (String.IsNullOrEmpty(connectionString))
            {
				db = new ROTOR_DB_dboDB();			
			}
            else
            {
				db = new ROTOR_DB_dboDB(connectionString, providerName);			
			}
			IRepository<DeviceTask> repo = new SubSonicRepository<DeviceTask>(db);												
			return repo;
        }
		
		internal static IRepository<DeviceTask> GetRepo()
        {
			// Passing empty strings routes to the default-connection branch above.
			return GetRepo("", "");
        }
		
        /// <summary>
        /// Takes the first match when several rows fit and returns null when none do. The flags are
        /// set so that Save on the result updates the row instead of inserting a copy.
        /// </summary>
        private static DeviceTask SingleOrDefault(IRepository<DeviceTask> repo, Expression<Func<DeviceTask, bool>> expression)
        {
		    DeviceTask single = repo.Find(expression).FirstOrDefault();
		    if (single != null)
		    {				
                single.SetIsLoaded(true);
                single.SetIsNew(false);

                return single;
            }
            else
                return null;
        }
        
        public static DeviceTask SingleOrDefault(Expression<Func<DeviceTask, bool>> expression)
        {
            IRepository<DeviceTask> repo = GetRepo();
		    return SingleOrDefault(repo, expression);
        }

        public static DeviceTask SingleOrDefault(Expression<Func<DeviceTask, bool>> expression, string connectionString, string providerName)
        {
            IRepository<DeviceTask> repo = GetRepo(connectionString, providerName);
		    return SingleOrDefault(repo, expression);
        }

        /// <summary>
        /// Same lookup as SingleOrDefault, but a miss yields a new unsaved instance instead of
        /// null, so callers get a non-null result.
        /// </summary>
        private static DeviceTask SingleOrNew(IRepository<DeviceTask> repo, Expression<Func<DeviceTask, bool>> expression)
        {
		    DeviceTask single = repo.Find(expression).FirstOrDefault();
		    if (single != null)
		    {
                single.SetIsLoaded(true);
                single.SetIsNew(false);

                return single;
            }
            else
            {
                // The fallback instance always uses the default connection, even when the caller
                // passed a connection string.
                // The overload that takes a connection string rebinds it to that database.
                single = new DeviceTask();
				
                return single;
            }
        }
        public static DeviceTask SingleOrNew(Expression<Func<DeviceTask, bool>> expression)
        {
            IRepository<DeviceTask> repo = GetRepo();
		    return SingleOrNew(repo, expression);
        }
        
        /// <summary>
        /// Example: with no match and a non-empty connection string, the private helper returns an
        /// instance on the default connection, and the check below replaces it with one bound to
        /// the given connection. With an empty connection string the default-connection instance is
        /// kept.
        /// </summary>
        public static DeviceTask SingleOrNew(Expression<Func<DeviceTask, bool>> expression, string connectionString, string providerName)
        {
            IRepository<DeviceTask> repo = GetRepo(connectionString, providerName);
		    DeviceTask single = SingleOrNew(repo, expression);
		    if (single.IsNew() && !String.IsNullOrEmpty(connectionString))
		    	single = new DeviceTask(connectionString, providerName);
		    return single;
        }

        /// <summary>
        /// Delegates to All with the same connection and applies Any to that query.
        /// </summary>
        public static bool Exists(Expression<Func<DeviceTask, bool>> expression, string connectionString, string providerName)
        {
			return DeviceTask.All(connectionString, providerName).Any(expression);
        }

        public static bool Exists(Expression<Func<DeviceTask, bool>> expression)
        {
			return DeviceTask.All().Any(expression);
        }
		
		
		/// <summary>
		/// Unlike SingleOrDefault, this method does not change IsNew or IsLoaded on the returned
		/// objects.
		/// </summary>
		public static IList<DeviceTask> Find(Expression<Func<DeviceTask, bool>> expression)
        {
			IRepository<DeviceTask> repo = GetRepo();
			return repo.Find(expression).ToList<DeviceTask>();
        }

		public static IList<DeviceTask> Find(Expression<Func<DeviceTask, bool>> expression, string connectionString, string providerName)
        {
			IRepository<DeviceTask> repo = GetRepo(connectionString, providerName);
			return repo.Find(expression).ToList<DeviceTask>();
        }

		/// <summary>
		/// Returns a query that has not run yet. Each call creates its own repository and database
		/// object.
		/// </summary>
		public static IQueryable<DeviceTask> All(string connectionString, string providerName)
        {
            return GetRepo(connectionString, providerName).GetAll();
        }
        
        public static IQueryable<DeviceTask> All()
        {
            return GetRepo().GetAll();
        }

		/// <summary>
		/// Forwards to the repository's paging. sortBy, pageIndex and pageSize are passed through
		/// without checks.
		/// </summary>
		public static PagedList<DeviceTask> GetPaged(string sortBy, int pageIndex, int pageSize, string connectionString, string providerName)
        {
            return GetRepo(connectionString, providerName).GetPaged(sortBy, pageIndex, pageSize);
        }
        
        public static PagedList<DeviceTask> GetPaged(string sortBy, int pageIndex, int pageSize)
        {
            return GetRepo().GetPaged(sortBy, pageIndex, pageSize);
        }
        
        public static PagedList<DeviceTask> GetPaged(int pageIndex, int pageSize, string connectionString, string providerName)
        {
            return GetRepo(connectionString, providerName).GetPaged(pageIndex, pageSize);
        }
        
        public static PagedList<DeviceTask> GetPaged(int pageIndex, int pageSize)
        {
            return GetRepo().GetPaged(pageIndex, pageSize);
        }
		
		/// <summary>
		/// Uses the default connection and writes all items in one repository call. No UserAction
		/// entries are logged here.
		/// </summary>
		public static void Update(IEnumerable<DeviceTask> collection)
        {
			GetRepo().Update(collection);
        }

        /// <summary>
        /// Returns true when both are null or the same reference, and false when exactly one is
        /// null. Otherwise Equals decides, so two loaded records with the same Id compare equal.
        /// </summary>
        public static bool operator ==(DeviceTask left, DeviceTask right)
        {
            if (ReferenceEquals(left, right))
                return true;
            if (((object)left == null) || ((object)right == null))
                return false;
            return left.Equals(right);
        }

        public static bool operator !=(DeviceTask left, DeviceTask right)
        {
            return !(left == right);
        }

        /// <summary>
        /// The key name must match the Id property, because SetKeyValue finds that property by
        /// reflection using this string.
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
        /// Null and DBNull are ignored. Any other value, such as the key the repository returns on
        /// insert, is converted to long and assigned through the Id setter. That setter marks Id
        /// dirty and raises PropertyChanged.
        /// </summary>
        public void SetKeyValue(object value)
        {
            if (value != null && value != DBNull.Value)
            {
                var settable = value.ChangeTypeTo<long>();
                this.GetType().GetProperty(this.KeyName()).SetValue(this, settable, null);
            }
        }

        /// <summary>
        /// Falls back to the default object text when Comment is null.
        /// </summary>
        public override string ToString()
        {
            if (this.Comment != null)
                return this.Comment.ToString();
            return base.ToString();
        }

        /// <summary>
        /// Compares by key only when this instance is not new; a new instance is equal only to
        /// itself. Example: two loaded records with Id 7 are equal even as different objects, while
        /// two unsaved records with the default Id 0 are not.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is DeviceTask && this.KeyValue() != null && !this.isNew)
            {
                DeviceTask compare = (DeviceTask)obj;
                return compare.KeyValue().Equals(this.KeyValue()) ? true : this.KeyValue().Equals(compare.KeyValue());
            }
            return base.Equals(obj);
        }

        /// <summary>
        /// Keeps the hash in step with Equals. Because it switches on isNew, a record's hash
        /// changes when Add or a load clears that flag. A record placed in a hashed collection
        /// while new is therefore looked up under a different hash afterwards.
        /// </summary>
        public override int GetHashCode()
        {
            if (!this.isNew && this.KeyValue() != null)
                return this.KeyValue().GetHashCode();
            return base.GetHashCode();
        }

        /// <summary>
        /// Returns empty text rather than null when Comment is null, unlike ToString.
        /// </summary>
        public string DescriptorValue()
        {
            if (this.Comment != null)
                return this.Comment.ToString();
            return string.Empty;
        }

        public string DescriptorColumn()
        {
            return "Comment";
        }

        public static string GetKeyColumn()
        {
            return "Id";
        }

        public static string GetDescriptorColumn()
        {
            return "Comment";
        }
		
        /// <summary>
        /// Built on each access from the related type's repository and filtered by this record's
        /// idDbColumn. The query runs only when enumerated. TaskMethodics caches one materialized
        /// copy of it.
        /// </summary>
        public IQueryable<DeviceTaskMethodic> DeviceTaskMethodics
		{
			get
			{
				IRepository<DeviceTaskMethodic> repo = DeviceTaskMethodic.GetRepo();
				return repo.GetAll().Where(items => items.IdTask == this.idDbColumn);
			}
		}		
		
		#region ' Foreign Keys '
		
		/// <summary>
		/// Cache for Compatibility, refreshed whenever its Id no longer matches
		/// idCompatibilityDbColumn.
		/// </summary>
		MethodicCompatibility compatibilityDbColumn = null;
        		
		/// <summary>
		/// Returns a MethodicCompatibility ActiveRecord object related to this DeviceTask
		/// 
		/// </summary>
		public MethodicCompatibility Compatibility
		{
			// Example: the cache holds compatibility 3 and IdCompatibility becomes 5, so the next
			// read queries for 5. When no row matches, the cache stays null and every read queries
			// again.
			get
            {
				if(compatibilityDbColumn == null || compatibilityDbColumn.Id != idCompatibilityDbColumn)			
				{	
					compatibilityDbColumn = MethodicCompatibility.SingleOrDefault(x => x.Id == this.idCompatibilityDbColumn);
				}
			    return compatibilityDbColumn;
			}
			// Null stores -1 as the id and clears the cache. Otherwise the id is copied and the
			// given object becomes the cache, so the next read does not query.
			set 
			{
				if(value == null)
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
		Device deviceDbColumn = null;
        		
		/// <summary>
		/// Returns a Device ActiveRecord object related to this DeviceTask
		/// 
		/// </summary>
		public Device Device
		{
			// With IdDevice null the getter never queries and returns the current cache as it is.
			// Otherwise it reloads when the cache is empty or its Id differs.
			get
            {
				if(idDeviceDbColumn.HasValue && (deviceDbColumn == null || deviceDbColumn.Id != idDeviceDbColumn))				
				{
					deviceDbColumn = Device.SingleOrDefault(x => x.Id == this.idDeviceDbColumn);
				}
			    return deviceDbColumn;
			}
			// Null clears both the nullable id and the cache, with no -1 marker because IdDevice
			// can hold null.
			set 
			{
				if(value == null)
				{
					this.IdDevice = null;
					deviceDbColumn = null;
				}
				else
				{
					this.IdDevice = value.Id;					
					deviceDbColumn = value;				
				}
			}
		}	
		DeviceModel deviceModelDbColumn = null;
        		
		/// <summary>
		/// Returns a DeviceModel ActiveRecord object related to this DeviceTask
		/// 
		/// </summary>
		public DeviceModel DeviceModel
		{
			// Same refresh rule as Compatibility: reloads when the cache is empty or its Id
			// differs from IdDeviceModel.
			get
            {
				if(deviceModelDbColumn == null || deviceModelDbColumn.Id != idDeviceModelDbColumn)			
				{	
					deviceModelDbColumn = DeviceModel.SingleOrDefault(x => x.Id == this.idDeviceModelDbColumn);
				}
			    return deviceModelDbColumn;
			}
			// Null stores -1 as the id, as Compatibility does.
			set 
			{
				if(value == null)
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
        
        /// <summary>
        /// Like DeviceTaskMethodics, this builds a fresh filtered query on each access and does not
        /// cache it.
        /// </summary>
        public IQueryable<RunResult> RunResults
		{
			get
			{
				IRepository<RunResult> repo = RunResult.GetRepo();
				return repo.GetAll().Where(items => items.IdTask == this.idDbColumn);
			}
		}		
        
        public IQueryable<SampleResult> SampleResults
		{
			get
			{
				IRepository<SampleResult> repo = SampleResult.GetRepo();
				return repo.GetAll().Where(items => items.IdTask == this.idDbColumn);
			}
		}		
		#endregion
		
		#region ' Props '
		
        /// <summary>
        /// Each setter below follows this pattern. On a real change it stores the value, adds the
        /// same-named column from tbl to dirtyColumns if it is absent, then raises PropertyChanged.
        /// Setting an equal value does nothing. If the name is missing from the table schema, the
        /// value still changes but nothing is marked dirty.
        /// </summary>
        [SubSonicPrimaryKey()]
		public long Id
	    {
		    get
		    {
			    return this.idDbColumn;
		    }
		    set
		    {
			    if (this.idDbColumn != value)
			    {
			        this.idDbColumn = value;
				    IColumn col = tbl.Columns.SingleOrDefault(x => x.Name == "Id");
				    if(col != null && !(this.GetDirtyColumns().Any(x => x.Name == col.Name)))
					    this.GetDirtyColumns().Add(col);
					this.OnPropertyChanged("Id");
			    }
		    }
	    }

		/// <summary>
		/// Nullable. The Device getter reads it to decide whether to query at all.
		/// </summary>
		public long? IdDevice
	    {
		    get
		    {
			    return this.idDeviceDbColumn;
		    }
		    set
		    {
			    if (this.idDeviceDbColumn != value)
			    {
			        this.idDeviceDbColumn = value;
				    IColumn col = tbl.Columns.SingleOrDefault(x => x.Name == "IdDevice");
				    if(col != null && !(this.GetDirtyColumns().Any(x => x.Name == col.Name)))
					    this.GetDirtyColumns().Add(col);
					this.OnPropertyChanged("IdDevice");
			    }
		    }
	    }

		/// <summary>
		/// Comment also serves as the descriptor value and the ToString text.
		/// </summary>
		[SubSonicNullString()]
		[SubSonicStringLength(65535)]
		public string Comment
	    {
		    get
		    {
			    return this.commentDbColumn;
		    }
		    set
		    {
			    if (this.commentDbColumn != value)
			    {
			        this.commentDbColumn = value;
				    IColumn col = tbl.Columns.SingleOrDefault(x => x.Name == "Comment");
				    if(col != null && !(this.GetDirtyColumns().Any(x => x.Name == col.Name)))
					    this.GetDirtyColumns().Add(col);
					this.OnPropertyChanged("Comment");
			    }
		    }
	    }

		public int RotorIndex
	    {
		    get
		    {
			    return this.rotorIndexDbColumn;
		    }
		    set
		    {
			    if (this.rotorIndexDbColumn != value)
			    {
			        this.rotorIndexDbColumn = value;
				    IColumn col = tbl.Columns.SingleOrDefault(x => x.Name == "RotorIndex");
				    if(col != null && !(this.GetDirtyColumns().Any(x => x.Name == col.Name)))
					    this.GetDirtyColumns().Add(col);
					this.OnPropertyChanged("RotorIndex");
			    }
		    }
	    }

		/// <summary>
		/// logthis casts Status to DeviceTaskStatus, and CanBeCalculated tests it.
		/// </summary>
		public int Status
	    {
		    get
		    {
			    return this.statusDbColumn;
		    }
		    set
		    {
			    if (this.statusDbColumn != value)
			    {
			        this.statusDbColumn = value;
				    IColumn col = tbl.Columns.SingleOrDefault(x => x.Name == "Status");
				    if(col != null && !(this.GetDirtyColumns().Any(x => x.Name == col.Name)))
					    this.GetDirtyColumns().Add(col);
					this.OnPropertyChanged("Status");
			    }
		    }
	    }

		/// <summary>
		/// Holds -1 after Compatibility is set to null.
		/// </summary>
		public long IdCompatibility
	    {
		    get
		    {
			    return this.idCompatibilityDbColumn;
		    }
		    set
		    {
			    if (this.idCompatibilityDbColumn != value)
			    {
			        this.idCompatibilityDbColumn = value;
				    IColumn col = tbl.Columns.SingleOrDefault(x => x.Name == "IdCompatibility");
				    if(col != null && !(this.GetDirtyColumns().Any(x => x.Name == col.Name)))
					    this.GetDirtyColumns().Add(col);
					this.OnPropertyChanged("IdCompatibility");
			    }
		    }
	    }

		public DateTime? LaunchDate
	    {
		    get
		    {
			    return this.launchDateDbColumn;
		    }
		    set
		    {
			    if (this.launchDateDbColumn != value)
			    {
			        this.launchDateDbColumn = value;
				    IColumn col = tbl.Columns.SingleOrDefault(x => x.Name == "LaunchDate");
				    if(col != null && !(this.GetDirtyColumns().Any(x => x.Name == col.Name)))
					    this.GetDirtyColumns().Add(col);
					this.OnPropertyChanged("LaunchDate");
			    }
		    }
	    }

		/// <summary>
		/// Add treats DateTime.MinValue, the field's default, as unset and stamps the current time.
		/// </summary>
		public DateTime CreatedOn
	    {
		    get
		    {
			    return this.createdOnDbColumn;
		    }
		    set
		    {
			    if (this.createdOnDbColumn != value)
			    {
			        this.createdOnDbColumn = value;
				    IColumn col = tbl.Columns.SingleOrDefault(x => x.Name == "CreatedOn");
				    if(col != null && !(this.GetDirtyColumns().Any(x => x.Name == col.Name)))
					    this.GetDirtyColumns().Add(col);
					this.OnPropertyChanged("CreatedOn");
			    }
		    }
	    }

		/// <summary>
		/// Add and Update(provider) always overwrite this. GetUpdateCommand keeps a value the
		/// caller set, because it only stamps when the column is not already dirty.
		/// </summary>
		public DateTime ModifiedOn
	    {
		    get
		    {
			    return this.modifiedOnDbColumn;
		    }
		    set
		    {
			    if (this.modifiedOnDbColumn != value)
			    {
			        this.modifiedOnDbColumn = value;
				    IColumn col = tbl.Columns.SingleOrDefault(x => x.Name == "ModifiedOn");
				    if(col != null && !(this.GetDirtyColumns().Any(x => x.Name == col.Name)))
					    this.GetDirtyColumns().Add(col);
					this.OnPropertyChanged("ModifiedOn");
			    }
		    }
	    }

		[SubSonicStringLength(255)]
		public string CreatedBy
	    {
		    get
		    {
			    return this.createdByDbColumn;
		    }
		    set
		    {
			    if (this.createdByDbColumn != value)
			    {
			        this.createdByDbColumn = value;
				    IColumn col = tbl.Columns.SingleOrDefault(x => x.Name == "CreatedBy");
				    if(col != null && !(this.GetDirtyColumns().Any(x => x.Name == col.Name)))
					    this.GetDirtyColumns().Add(col);
					this.OnPropertyChanged("CreatedBy");
			    }
		    }
	    }

		[SubSonicStringLength(255)]
		public string ModifiedBy
	    {
		    get
		    {
			    return this.modifiedByDbColumn;
		    }
		    set
		    {
			    if (this.modifiedByDbColumn != value)
			    {
			        this.modifiedByDbColumn = value;
				    IColumn col = tbl.Columns.SingleOrDefault(x => x.Name == "ModifiedBy");
				    if(col != null && !(this.GetDirtyColumns().Any(x => x.Name == col.Name)))
					    this.GetDirtyColumns().Add(col);
					this.OnPropertyChanged("ModifiedBy");
			    }
		    }
	    }

		public short IsArchived
	    {
		    get
		    {
			    return this.isArchivedDbColumn;
		    }
		    set
		    {
			    if (this.isArchivedDbColumn != value)
			    {
			        this.isArchivedDbColumn = value;
				    IColumn col = tbl.Columns.SingleOrDefault(x => x.Name == "IsArchived");
				    if(col != null && !(this.GetDirtyColumns().Any(x => x.Name == col.Name)))
					    this.GetDirtyColumns().Add(col);
					this.OnPropertyChanged("IsArchived");
			    }
		    }
	    }

		[SubSonicNullString()]
		[SubSonicStringLength(255)]
		public string Name
	    {
		    get
		    {
			    return this.nameDbColumn;
		    }
		    set
		    {
			    if (this.nameDbColumn != value)
			    {
			        this.nameDbColumn = value;
				    IColumn col = tbl.Columns.SingleOrDefault(x => x.Name == "Name");
				    if(col != null && !(this.GetDirtyColumns().Any(x => x.Name == col.Name)))
					    this.GetDirtyColumns().Add(col);
					this.OnPropertyChanged("Name");
			    }
		    }
	    }

		[SubSonicNullString()]
		[SubSonicLongStringAttribute()]
		public string AdditionalInfo
	    {
		    get
		    {
			    return this.additionalInfoDbColumn;
		    }
		    set
		    {
			    if (this.additionalInfoDbColumn != value)
			    {
			        this.additionalInfoDbColumn = value;
				    IColumn col = tbl.Columns.SingleOrDefault(x => x.Name == "AdditionalInfo");
				    if(col != null && !(this.GetDirtyColumns().Any(x => x.Name == col.Name)))
					    this.GetDirtyColumns().Add(col);
					this.OnPropertyChanged("AdditionalInfo");
			    }
		    }
	    }

		public long IdDeviceModel
	    {
		    get
		    {
			    return this.idDeviceModelDbColumn;
		    }
		    set
		    {
			    if (this.idDeviceModelDbColumn != value)
			    {
			        this.idDeviceModelDbColumn = value;
				    IColumn col = tbl.Columns.SingleOrDefault(x => x.Name == "IdDeviceModel");
				    if(col != null && !(this.GetDirtyColumns().Any(x => x.Name == col.Name)))
					    this.GetDirtyColumns().Add(col);
					this.OnPropertyChanged("IdDeviceModel");
			    }
		    }
	    }

		public int Orientation
	    {
		    get
		    {
			    return this.orientationDbColumn;
		    }
		    set
		    {
			    if (this.orientationDbColumn != value)
			    {
			        this.orientationDbColumn = value;
				    IColumn col = tbl.Columns.SingleOrDefault(x => x.Name == "Orientation");
				    if(col != null && !(this.GetDirtyColumns().Any(x => x.Name == col.Name)))
					    this.GetDirtyColumns().Add(col);
					this.OnPropertyChanged("Orientation");
			    }
		    }
	    }

		[SubSonicNullString()]
		[SubSonicStringLength(255)]
		public string Email
	    {
		    get
		    {
			    return this.emailDbColumn;
		    }
		    set
		    {
			    if (this.emailDbColumn != value)
			    {
			        this.emailDbColumn = value;
				    IColumn col = tbl.Columns.SingleOrDefault(x => x.Name == "Email");
				    if(col != null && !(this.GetDirtyColumns().Any(x => x.Name == col.Name)))
					    this.GetDirtyColumns().Add(col);
					this.OnPropertyChanged("Email");
			    }
		    }
	    }

		[SubSonicNullString()]
		[SubSonicStringLength(255)]
		public string ArchivePassword
	    {
		    get
		    {
			    return this.archivePasswordDbColumn;
		    }
		    set
		    {
			    if (this.archivePasswordDbColumn != value)
			    {
			        this.archivePasswordDbColumn = value;
				    IColumn col = tbl.Columns.SingleOrDefault(x => x.Name == "ArchivePassword");
				    if(col != null && !(this.GetDirtyColumns().Any(x => x.Name == col.Name)))
					    this.GetDirtyColumns().Add(col);
					this.OnPropertyChanged("ArchivePassword");
			    }
		    }
	    }

		/// <summary>
		/// Defaults for a new record. Numeric columns start at 0; Name, Email and ArchivePassword
		/// start as empty text; Comment and AdditionalInfo start as null. The non-nullable dates
		/// start at DateTime.MinValue, which Add checks for CreatedOn.
		/// </summary>
		int rotorIndexDbColumn = 0;
		int statusDbColumn = 0;
		long idCompatibilityDbColumn = 0;
		DateTime createdOnDbColumn;
		DateTime modifiedOnDbColumn;
		string createdByDbColumn;
		string modifiedByDbColumn;
		short isArchivedDbColumn = 0;
		string nameDbColumn = "";
		long idDeviceModelDbColumn = 0;
		int orientationDbColumn = 0;
		string emailDbColumn = "";
		string archivePasswordDbColumn = "";
		long idDbColumn;
		long? idDeviceDbColumn = null;
		DateTime? launchDateDbColumn = null;
		string commentDbColumn = null;
		string additionalInfoDbColumn = null;
		/// <summary>
		/// Filled on the first read of TaskMethodics and not refreshed afterwards.
		/// </summary>
		List<DeviceTaskMethodic> taskMethodics;

		#endregion
		
		#region ' Velcro Methods '
			
		
		
		#region ' Update/Insert/Delete Commands '
		
		/// <summary>
		/// Stamps ModifiedOn only if no dirty column matches that name, compared
		/// case-insensitively, so an explicit ModifiedOn survives. The stamp goes through the
		/// setter, which adds the column to the update.
		/// </summary>
		public DbCommand GetUpdateCommand()
		{
		    if (!this.dirtyColumns.Any(x => x.Name.ToLower() == "modifiedon"))
            {
                this.ModifiedOn = DateTime.Now;
            }
            return this.ToUpdateQuery(db.Provider).GetCommand().ToDbCommand();
        }
	
	    /// <summary>
	    /// Builds the commands from the current values without executing them or changing any
	    /// flags.
	    /// </summary>
	    public DbCommand GetInsertCommand()
	    {
		    return this.ToInsertQuery(db.Provider).GetCommand().ToDbCommand();
	    }
	    
	    public DbCommand GetDeleteCommand()
	    {
		    return this.ToDeleteQuery(db.Provider).GetCommand().ToDbCommand();
	    }
	    
	    public void Update()
	    {
		    this.Update(db.DataProvider);
	    }
	
	    /// <summary>
	    /// Audit fields are filled first. Setting ModifiedOn through its setter marks that column
	    /// dirty whenever the new time differs from the stored one, so the count check usually
	    /// passes even when no other property changed. The log entry is written only when the
	    /// repository update runs, and dirtyColumns is not cleared afterwards.
	    /// </summary>
	    public void Update(IDataProvider provider)
	    {
			if (string.IsNullOrEmpty(ModifiedBy)) ModifiedBy = Environment.UserInfo;
		    ModifiedOn = DateTime.Now;
			if (this.dirtyColumns.Count > 0)
			{
	            this.repo.Update(this, provider);
				logthis(DataAccess.Enums.UserAction.Modify);
			}
	    }	
	    
	    public void Add()
	    {
		    this.Add(db.DataProvider);
	    }
	    /// <summary>
	    /// Overwrites ModifiedBy even when it is already set.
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
        /// Order matters here. Audit fields are filled before the insert so they are written. The
        /// key returned by the repository goes through SetKeyValue, and only then is dirtyColumns
        /// cleared, so the Id change it marks is not carried into a later Update. The log runs last
        /// so it records the new Id.
        /// </summary>
        public void Add(IDataProvider provider)
	    {
			if (CreatedOn == DateTime.MinValue) CreatedOn = DateTime.Now;
			if (string.IsNullOrEmpty(CreatedBy)) CreatedBy = Environment.UserInfo;
			ModifiedOn = DateTime.Now;
			if (string.IsNullOrEmpty(ModifiedBy)) ModifiedBy = Environment.UserInfo;
			SetKeyValue(this.repo.Add(this, provider));
			dirtyColumns.Clear();
	        this.isNew = false;
            this.isLoaded = true;
			logthis(DataAccess.Enums.UserAction.Create);
        }
        /// <summary>
        /// Sets CreatedBy before Add, which then keeps it because it is no longer empty.
        /// </summary>
        public void Add(string username)
        {
			CreatedBy = username;
            this.Add();
        }
        public void Add(string username, IDataProvider provider)
        {
			CreatedBy = username;
            this.Add(provider);
        }
        public void Save()
        {
            this.Save(db.DataProvider);
        }
        /// <summary>
        /// Example: a record from the expression constructor that found no row is still new, so
        /// Save inserts it. A record returned by SingleOrDefault is updated instead.
        /// </summary>
        public void Save(IDataProvider provider)
        {
            if(this.isNew)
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
            if(this.isNew)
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
            if(this.isNew)
            {
                this.Add(username, provider);
            } 
            else
            {        
                this.Update(username, provider);
            }
        }
        /// <summary>
        /// Deletes by key only and logs a Delete entry whatever count is returned. IsNew and
        /// IsLoaded are left unchanged.
        /// </summary>
        public int Delete(IDataProvider provider)
	    {
		    int deleted = this.repo.Delete(this.KeyValue(), provider);
			logthis(DataAccess.Enums.UserAction.Delete);
			return deleted;
	    }
	    
		public void Delete()
        {
            this.Delete(db.DataProvider);		
        }
        
		/// <summary>
		/// Bulk delete on the default connection. It returns the repository's count and writes no
		/// UserAction entries.
		/// </summary>
		public static int Delete(Expression<Func<DeviceTask, bool>> expression)
        {
			IRepository<DeviceTask> repo = GetRepo();
			return repo.DeleteMany(expression);
        }

        public void Load(IDataReader rdr)
        {
            this.Load(rdr, true);
        }

        /// <summary>
        /// Reads at most one row. With no row, isLoaded is cleared and isNew is left as it was. On
        /// a load error, isLoaded is cleared and the exception is rethrown before the disposal
        /// below, so the reader stays open then.
        /// </summary>
        public void Load(IDataReader rdr, bool closeReader)
        {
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
                    this.isLoaded = false;
                    throw;
                }
            }
            else
            {
                this.isLoaded = false;
            }
            if (closeReader)
                rdr.Dispose();
        }
    
		#endregion
		
		#endregion

        /// <summary>
        /// Ignored by the mapper. It materializes DeviceTaskMethodics once, and later changes in
        /// the database are not seen through this instance.
        /// </summary>
        [SubSonicIgnore()]
        public List<DeviceTaskMethodic> TaskMethodics
        {
            get
            {
                if (this.taskMethodics == null)
                {
                    this.taskMethodics = this.DeviceTaskMethodics.ToList();
                }
                return this.taskMethodics;
            }
        }

        /// <summary>
        /// Builds the log entry from the action code, a resource description and a resource format
        /// filled with Id and the text for Status. It saves the entry through this instance's db
        /// provider, not the provider passed to Add, Update or Delete.
        /// </summary>
        private void logthis(DataAccess.Enums.UserAction actiontype)
        {
            UserAction action = new UserAction()
            {
                Action = (int)actiontype,
                ActionDescription = DataAccess.Properties.Resources.DeviceTaskActionDescr,
                EntitiesInfo = string.Format(DataAccess.Properties.Resources.DeviceTaskActionDetails, this.Id,
                    Utilities.Converters.BasicEnumConverter<DataAccess.Enums.DeviceTaskStatusEnumConverter, DataAccess.Enums.DeviceTaskStatus>.Convert((DataAccess.Enums.DeviceTaskStatus)this.Status))
            };
            action.Save(db.DataProvider);
        }

        /// <summary>
        /// Ignored by the mapper. Because Status is an int, the test holds only for 1 or 4; for
        /// example, 2 and 3 both give false.
        /// </summary>
        [SubSonicIgnore()]
        public bool CanBeCalculated
        {
            get
            {
                return (Status > 0 && Status < 2) || Status == 4;
            }
        }
	}
}

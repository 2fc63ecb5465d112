/*
 * Maps one row of the DeviceModel table to an object and gives it active-record style persistence
 * through a SubSonic repository. Each instance owns its own database object and repository. On
 * construction it fetches the table schema so the property setters can record which columns
 * changed. Static helpers build a fresh repository on each call, from a given connection string or
 * the default one, for lookups, paging and bulk deletes. Save picks Add or Update from the isNew
 * flag. Add stamps the audit columns and stores the key the repository returns, while Update
 * writes only when some column is dirty and then clears the dirty list.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;
using System.Collections.Generic;
using System.ComponentModel;
using SubSonic;
using SubSonic.DataProviders;
using SubSonic.Extensions;
using SubSonic.Query;
using SubSonic.Repository;
using SubSonic.Schema;
using SubSonic.SqlGeneration.Schema;
namespace DataAccess.Entities
{
    /// <summary>
    /// Strongly-typed record for the DeviceModel table.
    /// </summary>
    public class DeviceModel : IBasicNamedRecord, INotifyPropertyChanged, ILogRecord
    {
        /// <summary>        
        /// Event for property change notifications
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>        
        /// Raises the <see cref="DeviceModel.PropertyChanged"/> event.
        /// </summary>
        /// <param name="propertyName">The property which value has been changed.</param>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Copying the delegate to a local means a handler removed between the null check and
            // the call cannot leave a null to invoke.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Returns a value indicating if this object is new.
        /// </summary>
        public bool IsNew()
        {
            return isNew;
        }

        /// <summary>
        /// (SubSonic) used to determine New, since similar columns can be used on different projects.
        /// </summary>
        [SubSonicIgnore]
        public bool IsNewProperty
        {
            get { return isNew; }
        }

        /// <summary>
        /// Sets the IsNew (SubSonic) property, to indicate if the object is new.
        /// </summary>
        /// <param name="state">State of the IsNew flag.</param>
        public void SetIsNew(bool state)
        {
            isNew = state;
        }

        /// <summary>
        /// Returns a value indicating whether this instance is loaded from the db.
        /// </summary>
        public bool IsLoaded()
        {
            return isLoaded;
        }

        /// <summary>
        /// Sets the IsLoaded (SubSonic) property, to indicate if the object is loaded.
        /// </summary>
        /// <param name="state">State of the IsLoaded flag.</param>
        public void SetIsLoaded(bool state)
        {
            isLoaded = state;
        }

        /// <summary>
        /// Determines if the object has changed since last save.
        /// </summary>
        public bool IsDirty()
        {
            return dirtyColumns.Count > 0;
        }

        /// <summary>
        /// Returns the columns changed since last save.
        /// </summary>
        public List<IColumn> GetDirtyColumns()
        {
            return dirtyColumns;
        }
        
        /// <summary>
        /// Init sets this to true; Add, a successful Load or a lookup that finds a row clears it.
        /// Save reads it to choose insert or update, and Equals and GetHashCode compare keys only
        /// once it is false.
        /// </summary>
        private bool isNew;
        private bool isLoaded;
        /// <summary>
        /// Exposes the schema fetched in Init, so it is only available after a constructor has run.
        /// </summary>
        public IList<IColumn> Columns {get { return tbl.Columns; } }
        /// <summary>
        /// Each instance holds its own database object, and Add, Update, Delete and the command
        /// builders use its provider unless one is passed in.
        /// </summary>
        protected readonly ROTOR_DB_dboDB db;
        private ITable tbl;
        /// <summary>
        /// Holds the columns changed since the last Add or Update. Each property setter adds its
        /// column at most once, matched by name, and IsDirty reads the count.
        /// </summary>
        private List<IColumn> dirtyColumns;
        private IRepository<DeviceModel> repo;
        
        /// <summary>
        /// Must run after repo is assigned, since the schema comes from it, and before any property
        /// setter, because the setters look up their column in tbl.
        /// </summary>
        private void Init()
        {
            dirtyColumns = new List<IColumn>();
            tbl = repo.GetTable();
            SetIsNew(true);
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceModel"/> class.
        /// </summary>
        public DeviceModel(string connectionString, string providerName)
        {
            db = new ROTOR_DB_dboDB(connectionString, providerName);
            repo = new SubSonicRepository<DeviceModel>(db);
            Init();
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceModel"/> class.
        /// </summary>
        public DeviceModel()
        {
            db = new ROTOR_DB_dboDB();
            repo = new SubSonicRepository<DeviceModel>(db);
            Init();
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceModel"/> class.
        /// </summary>
        /// <param name="expression">The where expression.</param>
        public DeviceModel(Expression<Func<DeviceModel, bool>> expression) : this()
        {
            // The chained constructor has already built the repository and schema, so Load can
            // fill this instance, and its result becomes the loaded flag.
            SetIsLoaded(repo.Load(this, expression));
        }

        internal static IRepository<DeviceModel> GetRepo(string connectionString, string providerName)
        {
            ROTOR_DB_dboDB db;
            // A null or empty connection string selects the parameterless database constructor,
            // and providerName is then ignored. GetRepo() relies on this by passing two empty
            // strings.
            if(String.IsNullOrEmpty(connectionString))
            {
                db= new ROTOR_DB_dboDB();
            }
            else
            {
                db= new ROTOR_DB_dboDB(connectionString, providerName);
            }
            IRepository<DeviceModel> repo = new SubSonicRepository<DeviceModel>(db);
            return repo;
        }

        internal static IRepository<DeviceModel> GetRepo()
        {
            return GetRepo("", "");
        }

        private static DeviceModel SingleOrDefault(IRepository<DeviceModel> repo, Expression<Func<DeviceModel, bool>> expression)
        {
            // Only the first match is taken, so several matching rows raise no error. A found
            // record is marked loaded and not new so that Save updates it rather than inserting
            // it.
            var results = repo.Find(expression).FirstOrDefault();
            if (results != null)
            {
                results.SetIsLoaded(true);
                results.SetIsNew(false);
                return results;
            }
            return null;
        }

        public static DeviceModel SingleOrDefault(Expression<Func<DeviceModel, bool>> expression)
        {
            IRepository<DeviceModel> repo = GetRepo();
            return SingleOrDefault(repo, expression);
        }

        public static DeviceModel SingleOrDefault(Expression<Func<DeviceModel, bool>> expression, string connectionString, string providerName)
        {
            IRepository<DeviceModel> repo = GetRepo(connectionString, providerName);
            return SingleOrDefault(repo, expression);
        }

        private static DeviceModel SingleOrNew(IRepository<DeviceModel> repo, Expression<Func<DeviceModel, bool>> expression)
        {
            var results = repo.Find(expression).FirstOrDefault();
            if (results != null){
                results.SetIsLoaded(true);
                results.SetIsNew(false);
                return results;
            }
            
            // No match yields a fresh instance built on the default connection and still flagged
            // new, so Save on it inserts.
            results= new DeviceModel();
            return results;
        }

        public static DeviceModel SingleOrNew(Expression<Func<DeviceModel, bool>> expression)
        {
            IRepository<DeviceModel> repo = GetRepo();
            return SingleOrNew(repo, expression);
        }

        public static DeviceModel SingleOrNew(Expression<Func<DeviceModel, bool>> expression, string connectionString, string providerName)
        {
            IRepository<DeviceModel> repo = GetRepo(connectionString, providerName);
            DeviceModel single = SingleOrNew(repo, expression);
            // The private helper always builds its fallback on the default connection. When a
            // connection string was given, that fallback is replaced by one bound to the same
            // connection, so a later Save goes to the database that was searched.
            if (single.IsNew() && !String.IsNullOrEmpty(connectionString))
                single = new DeviceModel(connectionString, providerName);
            return single;
        }
        
        public static bool Exists(Expression<Func<DeviceModel, bool>> expression, string connectionString, string providerName)
        {
            // Any is applied to the queryable from GetAll, so the predicate goes to the query
            // provider rather than being run over rows already in memory.
            return DeviceModel.All(connectionString, providerName).Any(expression);
        }
        
        public static bool Exists(Expression<Func<DeviceModel, bool>> expression)
        {
            return DeviceModel.All().Any(expression);
        }

        public static IList<DeviceModel> Find(Expression<Func<DeviceModel, bool>> expression)
        {
            IRepository<DeviceModel> repo = GetRepo();
            // The results are materialized into a list. Unlike SingleOrDefault, this does not set
            // their new and loaded flags.
            return repo.Find(expression).ToList();
        }

        public static IList<DeviceModel> Find(Expression<Func<DeviceModel, bool>> expression, string connectionString, string providerName)
        {
            IRepository<DeviceModel> repo = GetRepo(connectionString, providerName);
            return repo.Find(expression).ToList();
        }

        public static IQueryable<DeviceModel> All(string connectionString, string providerName)        
        {
            return GetRepo(connectionString, providerName).GetAll();
        }

        public static IQueryable<DeviceModel> All()
        {
            return GetRepo().GetAll();
        }

        /// <summary>
        /// Sorting and paging are left to the repository, on a fresh repository for each call.
        /// </summary>
        public static PagedList<DeviceModel> GetPaged(string sortBy, int pageIndex, int pageSize, string connectionString, string providerName)
        {
            return GetRepo(connectionString, providerName).GetPaged(sortBy, pageIndex, pageSize);
        }

        public static PagedList<DeviceModel> GetPaged(string sortBy, int pageIndex, int pageSize)
        {
            return GetRepo().GetPaged(sortBy, pageIndex, pageSize);
        }

        public static PagedList<DeviceModel> GetPaged(int pageIndex, int pageSize, string connectionString, string providerName)
        {
            return GetRepo(connectionString, providerName).GetPaged(pageIndex, pageSize);
        }

        public static PagedList<DeviceModel> GetPaged(int pageIndex, int pageSize)
        {
            return GetRepo().GetPaged(pageIndex, pageSize);
        }


        /// <summary>
        /// Returns true if both records are the same instance or equal.
        /// </summary>
        public static bool operator== (DeviceModel a, DeviceModel b)
        {
            // Identical operands, including two nulls, count as equal. The null tests that follow
            // cast to object so they do not call this operator again.
            if (System.Object.ReferenceEquals(a, b))
            {
                return true;
            }
            // If one is null, but not both, return false.
            if (((object)a == null) || ((object)b == null))
            {
                return false;
            }
            // Non-null operands defer to Equals, which compares keys only for saved records and
            // otherwise falls back to reference identity.
            return a.Equals(b);
        }
        /// <summary>
        /// Returns true if the two records differ.
        /// </summary>
        public static bool operator!= (DeviceModel a, DeviceModel b)
        {
            return !(a == b);
        }

        public string KeyName()
        {
            return "Id";
        }

        public object KeyValue()
        {
            return Id;
        }

        public void SetKeyValue(object value)
        {
            // Null and DBNull leave the key unchanged. Any other value is converted to long and
            // written through the Id property by reflection, so the setter runs, marks the Id
            // column dirty and raises PropertyChanged. For example, a decimal 42 from an insert
            // becomes Id 42.
            if(value!= null && value!=DBNull.Value)
            {
                var convertedValue= value.ChangeTypeTo<long>();

                GetType().GetProperty(KeyName()).SetValue(this, convertedValue, null);
            }
        }

        public override string ToString()
        {
            // DLLPath is the descriptor column, so it also serves as the display text; when it is
            // null, the base class text is returned.
            if(DLLPath!=null)
            {
                return DLLPath.ToString();
            }
            return base.ToString();
        }

        public override bool Equals(object obj)
        {
            // Id is a long, so the boxed key is never null and the test turns on isNew. Two saved
            // records are equal when their Id values match, while an unsaved record equals only
            // itself.
            if(obj is DeviceModel && KeyValue()!=null && !isNew)
            {
                return KeyValue().Equals(((DeviceModel)obj).KeyValue());
            }
            return base.Equals (obj);
        }
        
        public override int GetHashCode()
        {
            // Mirrors Equals: saved records hash by key and unsaved ones by identity, so an
            // instance's hash changes once Add clears isNew.
            if(!isNew && KeyValue()!=null)
            {
                return KeyValue().GetHashCode();
            }
            return base.GetHashCode();
        }

        public string DescriptorValue()
        {
            if(DLLPath!=null)
            {
                return DLLPath.ToString();
            }
            return string.Empty;
        }
        
        public string DescriptorColumn()
        {
            return "DLLPath";
        }

        public static string GetKeyColumn()
        {
            return "Id";
        }

        public static string GetDescriptorColumn()
        {
            return "DLLPath";
        }
        #region ActiveRecord support

        public IQueryable<ArchivedDeviceTask> ArchivedDeviceTasks
        {
            get
            {
                IRepository<ArchivedDeviceTask> repo = ArchivedDeviceTask.GetRepo();
                // The related query always uses a repository on the default connection, whatever
                // connection this instance was built with. The filter compares against this
                // record's Id.
                return repo.GetAll().Where(items => items.IdDeviceModel == idDbColumn);
            }
        }    
    
        public IQueryable<Device> Devices
        {
            get
            {
                IRepository<Device> repo = Device.GetRepo();
                // Follows the same pattern as ArchivedDeviceTasks but matches the devices' IdModel
                // column against this Id.
                return repo.GetAll().Where(items => items.IdModel == idDbColumn);
            }
        }    
    
        public IQueryable<DeviceTask> DeviceTasks
        {
            get
            {
                IRepository<DeviceTask> repo = DeviceTask.GetRepo();
                return repo.GetAll().Where(items => items.IdDeviceModel == idDbColumn);
            }
        }    
    
        public IQueryable<Methodic> Methodics
        {
            get
            {
                IRepository<Methodic> repo = Methodic.GetRepo();
                return repo.GetAll().Where(items => items.IdDeviceModel == idDbColumn);
            }
        }    
    
        #endregion
    
    	private long idDbColumn;
	
	    private string dLLPathDbColumn;
	
	    private DateTime createdOnDbColumn;
	
	    private DateTime modifiedOnDbColumn;
	
	    private string createdByDbColumn;
	
	    private string modifiedByDbColumn;
    
	    private string nameDbColumn;
  
        [SubSonicPrimaryKey]
		public long Id
		{
			get { return this.idDbColumn; }
			set
			{
			    // Assigning an equal value does nothing: no dirty mark and no event. A column
			    // missing from the schema still takes the value and raises the event, but it is
			    // never marked dirty.
			    if (this.idDbColumn != value)
			    {
					this.idDbColumn = value;
					IColumn col= tbl.Columns.SingleOrDefault(x => x.Name == "Id");
					if (col != null &&
					    !GetDirtyColumns().Any(x => x.Name == col.Name))
					{
					    GetDirtyColumns().Add(col);
					}
					this.OnPropertyChanged("Id");
				}
			}
		}
		  
        [SubSonicStringLength(65535)]
		public string DLLPath
		{
			get { return this.dLLPathDbColumn; }
			set
			{
			    // Uses the same change-tracking pattern as Id: the value is stored, the column is
			    // marked dirty once, and the event is raised only on a real change.
			    if (this.dLLPathDbColumn != value)
			    {
					this.dLLPathDbColumn = value;
					IColumn col= tbl.Columns.SingleOrDefault(x => x.Name == "DLLPath");
					if (col != null &&
					    !GetDirtyColumns().Any(x => x.Name == col.Name))
					{
					    GetDirtyColumns().Add(col);
					}
					this.OnPropertyChanged("DLLPath");
				}
			}
		}
		  
		public DateTime CreatedOn
		{
			get { return this.createdOnDbColumn; }
			set
			{
			    if (this.createdOnDbColumn != value)
			    {
					this.createdOnDbColumn = value;
					IColumn col= tbl.Columns.SingleOrDefault(x => x.Name == "CreatedOn");
					if (col != null &&
					    !GetDirtyColumns().Any(x => x.Name == col.Name))
					{
					    GetDirtyColumns().Add(col);
					}
					this.OnPropertyChanged("CreatedOn");
				}
			}
		}
		  
		public DateTime ModifiedOn
		{
			get { return this.modifiedOnDbColumn; }
			set
			{
			    if (this.modifiedOnDbColumn != value)
			    {
					this.modifiedOnDbColumn = value;
					IColumn col= tbl.Columns.SingleOrDefault(x => x.Name == "ModifiedOn");
					if (col != null &&
					    !GetDirtyColumns().Any(x => x.Name == col.Name))
					{
					    GetDirtyColumns().Add(col);
					}
					this.OnPropertyChanged("ModifiedOn");
				}
			}
		}
		  
        [SubSonicStringLength(255)]
		public string CreatedBy
		{
			get { return this.createdByDbColumn; }
			set
			{
			    if (this.createdByDbColumn != value)
			    {
					this.createdByDbColumn = value;
					IColumn col= tbl.Columns.SingleOrDefault(x => x.Name == "CreatedBy");
					if (col != null &&
					    !GetDirtyColumns().Any(x => x.Name == col.Name))
					{
					    GetDirtyColumns().Add(col);
					}
					this.OnPropertyChanged("CreatedBy");
				}
			}
		}
		  
        [SubSonicStringLength(255)]
		public string ModifiedBy
		{
			get { return this.modifiedByDbColumn; }
			set
			{
			    if (this.modifiedByDbColumn != value)
			    {
					this.modifiedByDbColumn = value;
					IColumn col= tbl.Columns.SingleOrDefault(x => x.Name == "ModifiedBy");
					if (col != null &&
					    !GetDirtyColumns().Any(x => x.Name == col.Name))
					{
					    GetDirtyColumns().Add(col);
					}
					this.OnPropertyChanged("ModifiedBy");
				}
			}
		}
		  
        [SubSonicStringLength(255)]
		public string Name
		{
			get { return this.nameDbColumn; }
			set
			{
			    if (this.nameDbColumn != value)
			    {
					this.nameDbColumn = value;
					IColumn col= tbl.Columns.SingleOrDefault(x => x.Name == "Name");
					if (col != null &&
					    !GetDirtyColumns().Any(x => x.Name == col.Name))
					{
					    GetDirtyColumns().Add(col);
					}
					this.OnPropertyChanged("Name");
				}
			}
		}

		#region Misc Manipulation Code
		
		public DbCommand GetUpdateCommand()
		{
		    // The timestamp is set only when ModifiedOn is not already dirty, so a value the
		    // caller set before building the command is kept. The name match ignores case.
		    if (!dirtyColumns.Any(x => x.Name.ToLower() == "modifiedon"))
		    {
		        ModifiedOn = DateTime.Now;
		    }
			// The command is built from the current property values using this instance's own
			// provider.
			return this.ToUpdateQuery(db.Provider).GetCommand().ToDbCommand();
		}
		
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
		
		public static void Update(IEnumerable<DeviceModel> collection)
		{
		    // Goes through a repository on the default connection. It skips the per-record audit
		    // stamping and dirty-list clearing that the instance Update performs.
		    GetRepo().Update(collection);
		}

		public void Update(IDataProvider provider)
		{
		    // ModifiedBy falls back to Environment.UserInfo only when it is empty, but ModifiedOn
		    // is overwritten on every call. That assignment normally marks ModifiedOn dirty, so
		    // the write below happens whenever the clock has moved since the stored value, even if
		    // nothing else changed.
		    if(string.IsNullOrEmpty(ModifiedBy)) ModifiedBy=Environment.UserInfo;
		    ModifiedOn = DateTime.Now;
		    if(dirtyColumns.Count > 0)
		    {
		        repo.Update(this, provider);
		        // Clearing only after the repository call returns means an update that throws
		        // leaves the dirty list intact.
		        dirtyColumns.Clear();
		    }
		}
		
		public void Add()
		{
		    Add(db.DataProvider);
		}
		
		public void Update(string username)
		{
		    ModifiedBy = username;
		    Update();
		}
		
		public void Update(string username, IDataProvider provider)
		{
		    ModifiedBy = username;
		    Update(provider);
		}
		
		public void Add(IDataProvider provider)
		{
		    // DateTime.MinValue is the default of an unset DateTime, so a creation time given by
		    // the caller is kept.
		    if(CreatedOn==DateTime.MinValue)CreatedOn=DateTime.Now;
		    if(string.IsNullOrEmpty(CreatedBy)) CreatedBy=Environment.UserInfo;
		    ModifiedOn = DateTime.Now;
		    if(string.IsNullOrEmpty(ModifiedBy)) ModifiedBy = Environment.UserInfo;
 			// The repository returns the new key. SetKeyValue marks Id dirty, so the dirty list is
 			// cleared only afterwards, leaving a freshly inserted record clean, loaded and not
 			// new. If the insert throws, the record stays new.
 			SetKeyValue(repo.Add(this, provider));
		    dirtyColumns.Clear();
		    isNew = false;
		    isLoaded = true;
		}
		
		public void Add(string username)
		{
		    // Sets only CreatedBy; Add then fills an empty ModifiedBy from Environment.UserInfo
		    // rather than from this name.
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
		    // Dispatches on isNew, so a record returned by a lookup is updated while a newly
		    // constructed one is inserted.
		    if(isNew)
		    {
		        Add(provider);            
		    }
		    else
		    {
		        Update(provider);
		    }
		}
		
		public void Save(string username)
		{
		    // The username goes to CreatedBy on insert and to ModifiedBy on update.
		    if(isNew)
		    {
		        Add(username);            
		    }
		    else
		    {
		        Update(username);
		    }
		}
		
		public void Save(string username, IDataProvider provider)
		{
		    if(isNew)
		    {
		        Add(username, provider);            
		    }
		    else
		    {
		        Update(username, provider);
		    }
		}
		
		public int Delete(IDataProvider provider)
		{
		    // Deletes by key through this instance's repository and returns its count. The new,
		    // loaded and dirty state of this object are left as they were.
		    int result = repo.Delete(KeyValue(), provider);
		    return result;
		}
		public void Delete()
		{
		    this.Delete(db.DataProvider);
		}
        
		public static int Delete(Expression<Func<DeviceModel, bool>> expression)
		{
		    IRepository<DeviceModel> repo = GetRepo();
		    // Bulk delete on the default connection: the predicate selects the rows, and the count
		    // comes from the repository.
		    return repo.DeleteMany(expression);
		}
		#endregion
		public void Load(IDataReader rdr)
		{
            Load(rdr, true);
        }

        public void Load(IDataReader rdr, bool closeReader)
        {
            // Only the current row is read. With no row, the record is marked not loaded and keeps
            // its other state.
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
                    // A failed mapping marks the record not loaded before the exception is
                    // rethrown unchanged.
                    isLoaded = false;
                    throw;
                }
            }
            else
            {
                isLoaded = false;
            }

            // The reader is disposed after a read with or without a row, but only when closeReader
            // is true. The one-argument Load always passes true.
            if (closeReader)
                rdr.Dispose();
		}	
    }
}

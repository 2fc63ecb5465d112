using System;
using System.ComponentModel;
using System.Data;
using System.Linq.Expressions;
using System.Collections.Generic;
using System.Linq;
using SubSonic;
using SubSonic.Schema;
using SubSonic.Repository;
using SubSonic.DataProviders;
using SubSonic.SqlGeneration.Schema;
using System.Data.Common;
using System.Runtime.CompilerServices;
using SubSonic.Extensions;

namespace DataAccess.Entities{
	/// <summary>
	/// This is an ActiveRecord class which wraps the MethodicCompatibility table.
	/// </summary>
	[Serializable]
	public class MethodicCompatibility : IActiveRecord, INotifyPropertyChanged, ILogRecord, IBasicRecord, IBasicNamedRecord
	{
		#region Event Handlers
		/// <summary>
		/// For property changes.
		/// </summary>
		[field: NonSerialized]
		public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string propertyName) {
			// Handlers are not serialised because the event field is NonSerialized, so a
			// deserialised copy starts with no subscribers.
			if (this.PropertyChanged != null) this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}
        #endregion
        #region IsNew, IsLoaded, IsDirty
        /// <summary>
        /// Returns true if this is a new object
        /// </summary>
        public bool IsNew() {
            return this.isNew;
        }
        /// <summary>
        /// Returns true if this is a new object
        /// </summary>
        [SubSonicIgnore]
        public bool IsNewProperty {
            get { return this.isNew; }
        }
        /// <summary>
        /// Sets the IsNew property
        /// </summary>
        public void SetIsNew(bool state) {
            this.isNew = state;
        }
        private bool isNew;
        /// <summary>
        /// Returns true if the object has been loaded
        /// </summary>
        public bool IsLoaded() {
            return this.isLoaded;
        }
        /// <summary>
        /// Sets the IsLoaded property
        /// </summary>
        public void SetIsLoaded(bool state) {
            this.isLoaded = state;
        }
        private bool isLoaded;
        /// <summary>
        /// Returns true if the properties have been changed
        /// </summary>
        public bool IsDirty() {
            return this.dirtyColumns.Count > 0;
        }
        /// <summary>
        /// Returns the columns whose properties have been changed
        /// </summary>
        public List<IColumn> GetDirtyColumns() {
            // The live list is returned, not a copy, so changes to it change what IsDirty reports.
            return this.dirtyColumns;
        }
        /// <summary>
        /// Returns a list of columns used in this table
        /// </summary>
        public IList<IColumn> Columns
        {
            get
            {
                return this.tbl.Columns;
            }
        }
        #endregion
        #region Constructors
        private List<IColumn> dirtyColumns;
        protected readonly ROTOR_DB_dboDB db;
        private ITable tbl;
        private IRepository<MethodicCompatibility> repo;

        /// <summary>
        /// The repository must be assigned before Init runs, because Init reads the table from it.
        /// Every property setter looks up its column in tbl, so no property may be set before Init
        /// completes.
        /// </summary>
        void Init() {
            this.dirtyColumns = new List<IColumn>();
            this.tbl = this.repo.GetTable();
            this.SetIsNew(true);
        }

        /// <summary>
        /// Creates an object setting the ConnectionString and ProviderName to the ones passed
        /// into the contructor. This is handy if you want to do dynamic db calls at runtime.
        /// </summary>
        public MethodicCompatibility(string connectionString, string providerName) {
            this.db = new ROTOR_DB_dboDB(connectionString, providerName);
            this.repo = new SubSonicRepository<MethodicCompatibility>(this.db);
            this.Init();
        }
        /// <summary>
        /// Creates a default (new) instance
        /// </summary>
		public MethodicCompatibility() {
            this.db = new ROTOR_DB_dboDB();
	        this.repo = new SubSonicRepository<MethodicCompatibility>(this.db);
            this.Init();
		}
        /// <summary>
        /// Create an existing record instance
        /// </summary>
		public MethodicCompatibility(Expression<Func<MethodicCompatibility, bool>> expression):this() {
            this.SetIsLoaded(this.repo.Load(this, expression));
            
            if (this.isLoaded) {
			}
		}
        #endregion
		#region Static Mehodicds
        internal static IRepository<MethodicCompatibility> GetRepo(string connectionString, string providerName) {
            ROTOR_DB_dboDB db;
            // An empty or null connection string selects the default database, and providerName is
            // then not used.
            if (String.IsNullOrEmpty(connectionString)) {
                db = new ROTOR_DB_dboDB(); 
            }else{
                db = new ROTOR_DB_dboDB(connectionString, providerName);
            }           
	        IRepository<MethodicCompatibility> repo = new SubSonicRepository<MethodicCompatibility>(db);
            return repo;
        }
        internal static IRepository<MethodicCompatibility> GetRepo() {
            return GetRepo("", "");
        }
        /// <summary>
        /// Provides querying for this instance
        /// </summary>
        /// <param name="repo">Used for accessing different dbs when in-context</param>
        /// <param name="expression">Expression: x => x.SomeValue == someParam</param>
        /// <returns>MethodicCompatibility single or null</returns>
        static MethodicCompatibility SingleOrDefault(IRepository<MethodicCompatibility> repo,Expression<Func<MethodicCompatibility, bool>> expression ) {
            // Objects materialised by the repository come through the parameterless constructor,
            // which marks them new. The flags are reset here so that Save updates rather than
            // inserts them.
            var mi = repo.Find(expression).FirstOrDefault();
            if (mi != null) {
	            mi.SetIsLoaded(true);
		        mi.SetIsNew(false);
                return mi;
            }
            return null;
        }
        /// <summary>
        /// Provides querying for this instance
        /// </summary>
        /// <param name="expression">Expression: x => x.SomeValue == someParam</param>
        /// <returns>MethodicCompatibility single or null</returns>
        public static MethodicCompatibility SingleOrDefault(Expression<Func<MethodicCompatibility, bool>> expression) {
	        IRepository<MethodicCompatibility> repo=GetRepo();
	        return SingleOrDefault(repo, expression);
        }
        /// <summary>
        /// Provides querying for this instance
        /// </summary>
        /// <param name="expression">Expression: x => x.SomeValue == someParam</param>
        /// <param name="connectionString">Used to point to a specific db</param>
        /// <param name="providerName">Used to point to a specific db</param>
        /// <returns>MethodicCompatibility single or null</returns>
        public static MethodicCompatibility SingleOrDefault(Expression<Func<MethodicCompatibility, bool>> expression, string connectionString, string providerName) {
            IRepository<MethodicCompatibility> repo=GetRepo(connectionString, providerName);
            return SingleOrDefault(repo, expression);
        }
        /// <summary>
        /// Provides querying for this instance
        /// </summary>
        /// <param name="repo">Used for accessing different dbs when in-context</param>
        /// <param name="expression">Expression: x => x.SomeValue == someParam</param>
        /// <returns>MethodicCompatibility single or new</returns>
        static MethodicCompatibility SingleOrNew(IRepository<MethodicCompatibility> repo, Expression<Func<MethodicCompatibility, bool>> expression){
	        MethodicCompatibility mi = repo.Find(expression).FirstOrDefault();
            if (mi != null) {
		        mi.SetIsNew(false);
		        mi.SetIsLoaded(true);
                return mi;
            }
            // When nothing matches, a fresh unsaved instance is returned. None of the values in
            // the expression are copied into it, so isNew stays true.
            var list = new MethodicCompatibility();
            return list;
        }
        /// <summary>
        /// Provides querying for this instance
        /// </summary>
        /// <param name="expression">Expression: x => x.SomeValue == someParam</param>
        /// <returns>MethodicCompatibility single or new</returns>
        public static MethodicCompatibility SingleOrNew(Expression<Func<MethodicCompatibility, bool>> expression) {
            IRepository<MethodicCompatibility> repo=GetRepo();
            return SingleOrNew(repo, expression);
        }
        /// <summary>
        /// Provides querying for this instance
        /// </summary>
        /// <param name="expression">Expression: x => x.SomeValue == someParam</param>
        /// <param name="connectionString">Used to point to a specific db</param>
        /// <param name="providerName">Used to point to a specific db</param>
        /// <returns>MethodicCompatibility single or new</returns>
        public static MethodicCompatibility SingleOrNew(Expression<Func<MethodicCompatibility, bool>> expression, string connectionString, string providerName) {
            IRepository<MethodicCompatibility> repo=GetRepo(connectionString, providerName);
            MethodicCompatibility single = SingleOrNew(repo, expression);
            if (single.IsNew() && !String.IsNullOrEmpty(connectionString))
                single = new MethodicCompatibility(connectionString, providerName);
            return single;
        }
        /// <summary>
        /// Checks whether any MethodicCompatibility record matches the expression.
        /// </summary>
        /// <param name="expression">Expression: x => x.SomeValue == someParam</param>
        /// <param name="connectionString">Used to point to a specific db</param>
        /// <param name="providerName">Used to point to a specific db</param>
        /// <returns>Boolean if any records match the expression</returns>
        public static bool Exists(Expression<Func<MethodicCompatibility, bool>> expression, string connectionString, string providerName) {
            // Any is evaluated against the query from All, so the expression must be translatable
            // by the SubSonic provider.
            return MethodicCompatibility.All(connectionString, providerName).Any(expression);
        }
        /// <summary>
        /// Checks whether any MethodicCompatibility record matches the expression.
        /// </summary>
        /// <param name="expression">Expression: x => x.SomeValue == someParam</param>
        /// <returns>Boolean if any records match the expression</returns>
        public static bool Exists(Expression<Func<MethodicCompatibility, bool>> expression) {
            return All().Any(expression);
        }
        /// <summary>
        /// Returns the MethodicCompatibility records matching the expression as a list. Useful for databinding.
        /// </summary>
        /// <param name="expression">Expression: x => x.SomeValue == someParam</param>
        /// <returns>IList of MethodicCompatibility</returns>
		public static IList<MethodicCompatibility> Find(Expression<Func<MethodicCompatibility, bool>> expression) {
		    IRepository<MethodicCompatibility> repo=GetRepo();
				// ToList runs the query immediately. Later changes in the database are not
				// reflected in the returned list.
				return repo.Find(expression).ToList();
		}
        /// <summary>
        /// Returns the MethodicCompatibility records matching the expression as a list. Useful for databinding.
        /// </summary>
        /// <param name="expression">Expression: x => x.SomeValue == someParam</param>
        /// <param name="connectionString">Used to point to a specific db</param>
        /// <param name="providerName">Used to point to a specific db</param>
        /// <returns>IList of MethodicCompatibility</returns>
        public static IList<MethodicCompatibility> Find(Expression<Func<MethodicCompatibility, bool>> expression, string connectionString, string providerName) {
            IRepository<MethodicCompatibility> repo=GetRepo(connectionString, providerName);
				return repo.Find(expression).ToList();
		}
        /// <summary>
        /// Returns all the MethodicCompatibility records as a query. Useful for databinding.
        /// </summary>
        /// <param name="connectionString">Used to point to a specific db</param>
        /// <param name="providerName">Used to point to a specific db</param>
        /// <returns>IQueryable of MethodicCompatibility</returns>
        public static IQueryable<MethodicCompatibility> All(string connectionString, string providerName) {
            IRepository<MethodicCompatibility> repo=GetRepo(connectionString, providerName);
			// The query is deferred and runs each time it is enumerated.
			return repo.GetAll();
		}
        /// <summary>
        /// Returns all the MethodicCompatibility records as a query. Useful for databinding.
        /// </summary>
        /// <returns>IQueryable of MethodicCompatibility</returns>
		public static IQueryable<MethodicCompatibility> All() {
		    IRepository<MethodicCompatibility> repo=GetRepo();
				return repo.GetAll();
		}
        /// <summary>
        /// Gets a paged collection from the db for this class
        /// </summary>
        /// <param name="sortBy">What to sort the db query by. If null the query is not sorted.</param>
        /// <param name="pageIndex">The 0 based index of the current page</param>
        /// <param name="pageSize">The number of items to return per page</param>
        /// <param name="connectionString">Used to point to a specific db</param>
        /// <param name="providerName">Used to point to a specific db</param>
        /// <returns>PagedList<MethodicCompatibility></returns>
		public static PagedList<MethodicCompatibility> GetPaged(string sortBy, int pageIndex, int pageSize, string connectionString, string providerName) {
		    IRepository<MethodicCompatibility> repo=GetRepo(connectionString, providerName);
			// pageIndex is 0-based. A null sortBy leaves the query unsorted.
			return repo.GetPaged(sortBy, pageIndex, pageSize);
		}
        /// <summary>
        /// Gets a paged collection from the db for this class
        /// </summary>
        /// <param name="sortBy">What to sort the db query by. If null the query is not sorted.</param>
        /// <param name="pageIndex">The 0 based index of the current page</param>
        /// <param name="pageSize">The number of items to return per page</param>
        /// <returns>PagedList<MethodicCompatibility></returns>
		public static PagedList<MethodicCompatibility> GetPaged(string sortBy, int pageIndex, int pageSize) {
		    IRepository<MethodicCompatibility> repo=GetRepo();
		    return repo.GetPaged(sortBy, pageIndex, pageSize);
		}
        /// <summary>
        /// Gets a paged collection from the db for this class
        /// </summary>
        /// <param name="pageIndex">The 0 based index of the current page</param>
        /// <param name="pageSize">The number of items to return per page</param>
        /// <param name="connectionString">Used to point to a specific db</param>
        /// <param name="providerName">Used to point to a specific db</param>
        /// <returns>PagedList<MethodicCompatibility></returns>
		public static PagedList<MethodicCompatibility> GetPaged(int pageIndex, int pageSize, string connectionString, string providerName) {
		    IRepository<MethodicCompatibility> repo=GetRepo(connectionString, providerName);
		    return repo.GetPaged(pageIndex, pageSize);
		}
        /// <summary>
        /// Gets a paged collection from the db for this class
        /// </summary>
        /// <param name="pageIndex">The 0 based index of the current page</param>
        /// <param name="pageSize">The number of items to return per page</param>
        /// <returns>PagedList<MethodicCompatibility></returns>
		public static PagedList<MethodicCompatibility> GetPaged(int pageIndex, int pageSize) {
		    IRepository<MethodicCompatibility> repo=GetRepo();
		    return repo.GetPaged(pageIndex, pageSize);
		}
        #endregion
		#region ' Foreign Keys '
		
        /// <summary>
        /// Returns an IQueryable of ArchivedDeviceTasks
        /// </summary>
		public IQueryable<ArchivedDeviceTask> ArchivedDeviceTasks {
			get {
				// A new query is built on every access and runs only when enumerated. It filters
				// on this record's current Id and uses ArchivedDeviceTask's parameterless GetRepo,
				// not this instance's db.
				IRepository<ArchivedDeviceTask> repo = ArchivedDeviceTask.GetRepo();
				return (from items in repo.GetAll() where items.IdCompatibility == this.idDbColumn select items);
			}
		}		
        /// <summary>
        /// Returns an IQueryable of DeviceTasks
        /// </summary>
		public IQueryable<DeviceTask> DeviceTasks {
			get {
				// This is built afresh on each access, filtered by the current Id, and executed
				// lazily through DeviceTask's parameterless GetRepo.
				IRepository<DeviceTask> repo = DeviceTask.GetRepo();
				return (from items in repo.GetAll() where items.IdCompatibility == this.idDbColumn select items);
			}
		}		
        private AnalisysTemplate analisysTemplateDbColumn;
        /// <summary>
        /// Returns a AnalisysTemplate ActiveRecord object related to this MethodicCompatibility
        /// </summary>
        public AnalisysTemplate AnalisysTemplate {
                    get {
            // The cached template is reused only while its Id matches IdAnalisysTemplate. If
            // IdAnalisysTemplate changes from 5 to 7, the next read sees the cached Id 5, which
            // differs from 7, and loads the template again.
            if (this.analisysTemplateDbColumn == null || this.analisysTemplateDbColumn.Id != this.idAnalisysTemplateDbColumn) {
                this.analisysTemplateDbColumn = DataAccess.Entities.AnalisysTemplate.SingleOrDefault(x => x.Id == this.IdAnalisysTemplate);
            }
            return this.analisysTemplateDbColumn;
			}
            set {
                // Clearing the template stores -1 as the foreign key and drops the cached object.
                if (value == null) {
                    this.IdAnalisysTemplate = -1;
                    this.analisysTemplateDbColumn = null;
                } else {
                    this.IdAnalisysTemplate = value.Id;
                    this.analisysTemplateDbColumn = value;
                }
            }
        }
		
        /// <summary>
        /// Returns an IQueryable of Methodics
        /// </summary>
		public IQueryable<Methodic> Methodics {
			get {
				// This is built afresh on each access, filtered by the current Id, and executed
				// lazily through Methodic's parameterless GetRepo.
				IRepository<Methodic> repo = Methodic.GetRepo();
				return (from items in repo.GetAll() where items.IdCompatibility == this.idDbColumn select items);
			}
		}		
		#endregion
		#region ' Custom Foreign Keys '
        #endregion
		#region ' Custom Live, Distinct and ClearDistinct and Select '
        #endregion
	    #region Props
	    
        private long idDbColumn;
        /// <summary>
        /// Returns the Id of the MethodicCompatibility object. Override the OnPropertyChanged to execute something during the change event
        /// </summary>
        [SubSonicPrimaryKey]
		
		public long Id {
		    get { return this.idDbColumn; }
		    set {
				// A no-op assignment neither marks the column dirty nor raises PropertyChanged.
				// Each column enters the dirty list at most once, and a name missing from the
				// table schema changes only the field.
				if (this.idDbColumn != value) {
					this.idDbColumn = value;
					IColumn col = tbl.Columns.SingleOrDefault(x => x.Name == "Id");
					if(col != null){
						if (!this.GetDirtyColumns().Any(x => x.Name == col.Name))
							this.GetDirtyColumns().Add(col);
					}
					this.OnPropertyChanged("Id");
				}
			}
		}
	      
        private string nameDbColumn;
        /// <summary>
        /// Returns the Name of the MethodicCompatibility object. Override the OnPropertyChanged to execute something during the change event
        /// </summary>
        [SubSonicNullString]
		[SubSonicStringLength(255)]		
		public string Name {
		    get { return this.nameDbColumn; }
		    set {
				// String != compares by value, so assigning an equal string with a different
				// reference is a no-op.
				if (this.nameDbColumn != value) {
					this.nameDbColumn = value;
					IColumn col = tbl.Columns.SingleOrDefault(x => x.Name == "Name");
					if(col != null){
						if (!this.GetDirtyColumns().Any(x => x.Name == col.Name))
							this.GetDirtyColumns().Add(col);
					}
					this.OnPropertyChanged("Name");
				}
			}
		}
	      
        private long idAnalisysTemplateDbColumn;
        /// <summary>
        /// Returns the IdAnalisysTemplate of the MethodicCompatibility object. Override the OnPropertyChanged to execute something during the change event
        /// </summary>
		
		public long IdAnalisysTemplate {
		    get { return this.idAnalisysTemplateDbColumn; }
		    set {
				if (this.idAnalisysTemplateDbColumn != value) {
					this.idAnalisysTemplateDbColumn = value;
					IColumn col = tbl.Columns.SingleOrDefault(x => x.Name == "IdAnalisysTemplate");
					if(col != null){
						if (!this.GetDirtyColumns().Any(x => x.Name == col.Name))
							this.GetDirtyColumns().Add(col);
					}
					this.OnPropertyChanged("IdAnalisysTemplate");
				}
			}
		}
	      
        private DateTime createdOnDbColumn;
        /// <summary>
        /// Returns the CreatedOn of the MethodicCompatibility object. Override the OnPropertyChanged to execute something during the change event
        /// </summary>
		
		public DateTime CreatedOn {
		    get { return this.createdOnDbColumn; }
		    set {
				if (this.createdOnDbColumn != value) {
					this.createdOnDbColumn = value;
					IColumn col = tbl.Columns.SingleOrDefault(x => x.Name == "CreatedOn");
					if(col != null){
						if (!this.GetDirtyColumns().Any(x => x.Name == col.Name))
							this.GetDirtyColumns().Add(col);
					}
					this.OnPropertyChanged("CreatedOn");
				}
			}
		}
	      
        private DateTime modifiedOnDbColumn;
        /// <summary>
        /// Returns the ModifiedOn of the MethodicCompatibility object. Override the OnPropertyChanged to execute something during the change event
        /// </summary>
		
		public DateTime ModifiedOn {
		    get { return this.modifiedOnDbColumn; }
		    set {
				if (this.modifiedOnDbColumn != value) {
					this.modifiedOnDbColumn = value;
					IColumn col = tbl.Columns.SingleOrDefault(x => x.Name == "ModifiedOn");
					if(col != null){
						if (!this.GetDirtyColumns().Any(x => x.Name == col.Name))
							this.GetDirtyColumns().Add(col);
					}
					this.OnPropertyChanged("ModifiedOn");
				}
			}
		}
	      
        private string createdByDbColumn;
        /// <summary>
        /// Returns the CreatedBy of the MethodicCompatibility object. Override the OnPropertyChanged to execute something during the change event
        /// </summary>
		[SubSonicStringLength(255)]		
		public string CreatedBy {
		    get { return this.createdByDbColumn; }
		    set {
				if (this.createdByDbColumn != value) {
					this.createdByDbColumn = value;
					IColumn col = tbl.Columns.SingleOrDefault(x => x.Name == "CreatedBy");
					if(col != null){
						if (!this.GetDirtyColumns().Any(x => x.Name == col.Name))
							this.GetDirtyColumns().Add(col);
					}
					this.OnPropertyChanged("CreatedBy");
				}
			}
		}
	      
        private string modifiedByDbColumn;
        /// <summary>
        /// Returns the ModifiedBy of the MethodicCompatibility object. Override the OnPropertyChanged to execute something during the change event
        /// </summary>
		[SubSonicStringLength(255)]		
		public string ModifiedBy {
		    get { return this.modifiedByDbColumn; }
		    set {
				if (this.modifiedByDbColumn != value) {
					this.modifiedByDbColumn = value;
					IColumn col = tbl.Columns.SingleOrDefault(x => x.Name == "ModifiedBy");
					if(col != null){
						if (!this.GetDirtyColumns().Any(x => x.Name == col.Name))
							this.GetDirtyColumns().Add(col);
					}
					this.OnPropertyChanged("ModifiedBy");
				}
			}
		}
		#endregion
		#region Update PK Collections
        #endregion
    	#region Deep Save
		#endregion
		#region Commands
        public DbCommand GetUpdateCommand() {
            // call the modified on when update command are generated 
            if (this.dirtyColumns.Any(x => x.Name.ToLower() == "modifiedon") == false) { this.ModifiedOn = System.DateTime.Now; }
            return this.ToUpdateQuery(this.db.Provider).GetCommand().ToDbCommand();
        }
        
        public DbCommand GetInsertCommand() {
             return this.ToInsertQuery(this.db.Provider).GetCommand().ToDbCommand();
        }
        
        public DbCommand GetDeleteCommand() {
            return this.ToDeleteQuery(this.db.Provider).GetCommand().ToDbCommand();
        }
		#endregion
		#region Update/Insert/Delete/Load Methodics
        public void Update() {
            this.Update((IDataProvider)this.db.DataProvider);
        }
        
		public static void Update(IEnumerable<MethodicCompatibility> collection) {
			GetRepo().Update(collection);
		}
		
        /// <summary>
        /// Assigning ModifiedOn here marks that column dirty whenever the new timestamp differs
        /// from the stored one. So the dirty check below lets the write go ahead even when no other
        /// field changed. ModifiedBy is kept if already set and otherwise falls back to
        /// Environment.UserInfo.
        /// </summary>
        public void Update(IDataProvider provider) {
            if (String.IsNullOrEmpty(this.ModifiedBy))
				this.ModifiedBy = Environment.UserInfo; 
                
            this.ModifiedOn = DateTime.Now;
            if (this.dirtyColumns.Count > 0) {
                this.repo.Update(this,provider);
                this.dirtyColumns.Clear();
			}
        }
        
        public void Add() {
            this.Add((IDataProvider)this.db.DataProvider);
        }
        
        /// <summary>
        /// ModifiedBy is set first so the Environment.UserInfo fallback in Update is not used.
        /// </summary>
        public void Update(string username) {
         	this.ModifiedBy = username;
            this.Update();
        }
        
        public void Update(string username, IDataProvider provider) {
         	this.ModifiedBy = username;
            this.Update(provider);
        }
        
        public void Add(IDataProvider provider) {
        	
            // DateTime.MinValue is the default of an unassigned DateTime and is treated as "not
            // set". A CreatedOn supplied by the caller is kept.
            if (this.CreatedOn == DateTime.MinValue)
				this.CreatedOn = DateTime.Now;

            if (String.IsNullOrEmpty(this.CreatedBy))
				this.CreatedBy = Environment.UserInfo; 
                
            this.ModifiedOn = DateTime.Now;
            if (String.IsNullOrEmpty(this.ModifiedBy))
				this.ModifiedBy = Environment.UserInfo; 
                
			// The value returned by the repository is the stored key. Passing it through
			// SetKeyValue writes Id and marks it dirty. The flags are set afterwards, so Save on
			// this instance from now on takes the Update path.
			this.SetKeyValue(this.repo.Add(this,provider));
			dirtyColumns.Clear();
			this.isNew = false;
			this.isLoaded = true;
            
        }
        
        /// <summary>
        /// Only CreatedBy takes the username. ModifiedBy still falls back to Environment.UserInfo
        /// when it is empty.
        /// </summary>
        public void Add(string username) {
            this.CreatedBy = username;
            this.Add();
        }
        
        public void Add(string username, IDataProvider provider) {
            this.CreatedBy = username;
            this.Add(provider);
        }

        public void Save() {
            this.Save(db.DataProvider);
        }
        
		/// <summary>
		/// The branch depends only on isNew. Instances from the constructors start new, and those
		/// from SingleOrDefault, SingleOrNew matches, Add and Load are marked not new.
		/// </summary>
		public void Save(IDataProvider provider) {
			if (this.isNew) {
				this.Add(provider);
			}else{
				this.Update(provider);
			}
        }
        
        public void Save(string username) {
			if (this.isNew) {
                this.Add(username);
			}else{
	        	this.Update(username);
            }
        }
        
		public void Save(string username, IDataProvider provider) {
			if (this.isNew) {
				this.Add(username, provider);
			}else{
		       	this.Update(username, provider);
            }
        }
        
        public int Delete(IDataProvider provider) {
			// The row is removed by the current Id through this instance's repository.
			int result = repo.Delete(this.KeyValue(), provider);
            return result;
        }
        

        
        public void Delete() {
 			this.Delete(db.DataProvider);
        }
        
        /// <summary>
        /// Deletes all MethodicCompatibility records matching the expression.
        /// </summary>
		public static int Delete(Expression<Func<MethodicCompatibility, bool>> expression) {
            // Every matching row is removed on the default database, and the count of deleted rows
            // is returned.
            IRepository<MethodicCompatibility>  repo = GetRepo();
			return repo.DeleteMany(expression);
		}
        public void Load(IDataReader rdr) {
            Load(rdr, true);
        }
        public void Load(IDataReader rdr, bool closeReader) {
            // Only the first row is read. With no row, the object is left unchanged and isLoaded
            // is false. A mapping failure clears isLoaded and rethrows.
            if (rdr.Read()) {
                try {
                rdr.Load(this);
                isNew = false;
                isLoaded = true;
                } catch {
                    isLoaded = false;
                    throw;
                }
            } else {
                isLoaded = false;
            }
            // Passing false leaves the reader open and positioned after the row just consumed.
            if(closeReader)
                rdr.Dispose();
        }
        #endregion
        #region ' Aggregates and SubSonic Queries '
        #region ' Extensions '
        #endregion

        #endregion

        #region IDescriptiveEntity Members

        /// <summary>
        /// A null Name yields an empty string rather than null.
        /// </summary>
        public string DescriptorValue() {
            return this.Name != null ? this.Name.ToString() : string.Empty;
        }

        public string DescriptorColumn() {
            return "Name";
        }
		public static string GetKeyColumn() {
            return "Id";
        }

        public static string GetDescriptorColumn() {
            return "Name";
        }

        #endregion

        #region ' String methods '
		
        public string KeyName() { 
            return "Id";
        }
        
        public object KeyValue() { 
            return this.Id;
        }
        
        /// <summary>
        /// Null and DBNull are ignored and leave Id unchanged. Otherwise the value is converted to
        /// long, for example a decimal 42 becomes 42L. It is set through the Id property by
        /// reflection, so dirty tracking and PropertyChanged still run.
        /// </summary>
        public void SetKeyValue(object value) { 
            if (value != null && value != DBNull.Value) {
				long tempValue =  value.ChangeTypeTo<long>();
                GetType().GetProperty(this.KeyName()).SetValue(this, tempValue, null);
 			}
        }
        
        /// <summary>
        /// When Name is null, the type name from object.ToString is returned.
        /// </summary>
        public override string ToString() {
            if (this.Name != null) {
                return this.Name.ToString();
            }
            return base.ToString();
        }
        
        /// <summary>
        /// Records that are no longer new compare by key, so two instances loaded separately with
        /// Id 12 are equal. A new record falls back to reference equality, because its Id is not
        /// yet assigned by the database.
        /// </summary>
        public override bool Equals(object obj) {
            if(obj is MethodicCompatibility && this.KeyValue() != null && !this.isNew) {
                return ((MethodicCompatibility)obj).KeyValue().Equals(this.KeyValue());
            } 
            return base.Equals(obj);    
        }
        
        /// <summary>
        /// The hash follows the key only once isNew is false, to match Equals. Add flips isNew and
        /// assigns Id, so the hash of the same instance changes at that point.
        /// </summary>
        public override int GetHashCode() {
            if (!isNew && this.KeyValue() != null)
                return this.KeyValue().GetHashCode();
            return base.GetHashCode();
        }
			public static bool operator ==(MethodicCompatibility a, MethodicCompatibility b)
			{
				// If both are null, or both are same instance, return true.
				if (System.Object.ReferenceEquals(a, b)) {
					return true;
				}
				// The casts to object keep these null checks from calling this operator
				// recursively. The case where both are null was already handled by ReferenceEquals
				// above.
				if (((object)a == null) || ((object)b == null)) {
					return false;
				}
				return a.Equals(b);
			}
			public static bool operator != (MethodicCompatibility a, MethodicCompatibility b){
				return !(a == b);		
			}
        #endregion

	}
}

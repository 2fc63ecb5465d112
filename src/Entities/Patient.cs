/*
 * Active-record entity for one patient row. Each instance holds its own database context,
 * repository and table schema, while the static helpers build a new repository on every call for
 * lookups, paging and bulk work. Property setters record changed columns in a dirty list and raise
 * PropertyChanged, and isNew and isLoaded track whether the row exists in the database. Save sends
 * new instances to Add and others to Update. Both stamp the user and time fields, and Add, an
 * Update with dirty columns, and Delete each save a UserAction log entry. Deleting an instance
 * first deletes its Sample rows one at a time.
 */
using System;
using System.Linq;
using System.Text;
using System.Linq.Expressions;
using System.Data;
using System.Reflection;
using System.Collections.Generic;
using SubSonic.Schema;
using SubSonic.DataProviders;
using System.Data.Common;
using SubSonic.Query;
using SubSonic.Extensions;
using SubSonic.SqlGeneration.Schema;
using SubSonic;
using SubSonic.Repository;
using System.Collections;
using System.ComponentModel;
using DataAccess.Enums;
using DataAccess.Properties;

namespace DataAccess.Entities
{
	/// <summary>
	/// Active record for the Patient table.
	/// </summary>
	public class Patient : IBasicRecord, IActiveRecord, ILogRecord, INotifyPropertyChanged
	{
	    public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Every column setter calls this after it has stored the new value, so handlers read the
        /// updated property; with no subscribers nothing is raised.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

		#region .ctors and Default Settings
		
		/// <summary>
		/// Uses the default database. The order matters: Init reads repo.GetTable(), so db and repo
		/// must be assigned before it runs.
		/// </summary>
		public Patient()
		{
		  db = new ROTOR_DB_dboDB();
		  repo = new SubSonicRepository<Patient>(db);
		  Init();
		}

		/// <summary>
		/// Chains to the parameterless constructor, so it starts as a new instance on the default
		/// database; if no row matches, it stays new and a later Save inserts it.
		/// </summary>
		public Patient(Expression<Func<Patient, bool>> expression) : this() 
		{
			  // The result of the load becomes isLoaded; a loaded row is marked not new.
			  SetIsLoaded(repo.Load(this,expression));
                if (isLoaded)
                {
                    SetIsNew(false);
                }

		}
		/// <summary>
		/// Same setup as the parameterless constructor, but db points at the given connection and
		/// provider, and every instance-level save, delete and log goes there.
		/// </summary>
		public Patient(string connectionString, string providerName)
		{
		  db = new ROTOR_DB_dboDB(connectionString, providerName);
		  repo = new SubSonicRepository<Patient>(db);
		  Init();
		}
        /// <summary>
        /// Supplies the provider for the parameterless Update, Add, Save and Delete, for the
        /// Get*Command builders, and for every log entry written by logthis.
        /// </summary>
        protected readonly ROTOR_DB_dboDB db;	
		/// <summary>
		/// Table schema loaded in Init; setters look their column up here by name, so it must be
		/// set before any property is assigned.
		/// </summary>
		private ITable tbl;
		private IRepository<Patient> repo;
        
        /// <summary>
        /// An empty or null connection string selects the default database, and providerName is
        /// then ignored; GetRepo() relies on this by passing empty strings.
        /// </summary>
        internal static IRepository<Patient> GetRepo(string connectionString, string providerName) {
            ROTOR_DB_dboDB _db;
            if (String.IsNullOrEmpty(connectionString)) {
                _db = new ROTOR_DB_dboDB();
            } else {
                _db = new ROTOR_DB_dboDB(connectionString, providerName);
            }
			IRepository<Patient> _repo = new SubSonicRepository<Patient>(_db);
			return _repo;
        }
        internal static IRepository<Patient> GetRepo() {
            return GetRepo("", "");
        }
		
        /// <summary>
        /// A found row is flagged loaded and not new, so Save on it updates rather than inserts; if
        /// nothing matches, the result is null.
        /// </summary>
        private static Patient SingleOrDefault(IRepository<Patient> repo, Expression<Func<Patient, bool>> expression) {
            Patient single = repo.Find(expression).FirstOrDefault();
            if (single != null) {
                single.SetIsLoaded(true);
                single.SetIsNew(false);
                return single;
            }
            return null;
        }
		public static Patient SingleOrDefault(Expression<Func<Patient, bool>> expression) {
            var repo = GetRepo();
            return SingleOrDefault(repo, expression);
		}
		public static Patient SingleOrDefault(Expression<Func<Patient, bool>> expression, string connectionString, string providerName) {
            var repo = GetRepo(connectionString, providerName);
		    return SingleOrDefault(repo, expression);
		}

        /// <summary>
        /// The fallback instance comes from the parameterless constructor, so it uses the default
        /// database.
        /// </summary>
        private static Patient SingleOrNew(IRepository<Patient> repo, Expression<Func<Patient, bool>> expression) {
            Patient single = repo.Find(expression).FirstOrDefault();
            if (single != null) {
                single.SetIsLoaded(true);
                single.SetIsNew(false);
                return single;
            } else {
                return new Patient();
            }
        }
        /// <summary>
        /// On no match, returns a new instance that is flagged new, so calling Save on the result
        /// inserts it.
        /// </summary>
        public static Patient SingleOrNew(Expression<Func<Patient, bool>> expression) {
            var repo = GetRepo();
            return SingleOrNew(repo, expression);
        }
        /// <summary>
        /// Unlike the two-argument overload, the fallback instance uses the given connection when
        /// one is supplied, so a later Save writes to the same database that was searched.
        /// </summary>
        public static Patient SingleOrNew(Expression<Func<Patient, bool>> expression, string connectionString, string providerName) {
            var repo = GetRepo(connectionString, providerName);
            Patient single = SingleOrDefault(repo, expression);
            if (single != null) {
                return single;
            }
            return String.IsNullOrEmpty(connectionString) ? new Patient() : new Patient(connectionString, providerName);
        }

		/// <summary>
		/// All returns an IQueryable, so Any is applied to the repository query rather than to rows
		/// already loaded into memory.
		/// </summary>
		public static bool Exists(Expression<Func<Patient, bool>> expression, string connectionString, string providerName) {
			return (All(connectionString, providerName).Any(expression));
		}
		public static bool Exists(Expression<Func<Patient, bool>> expression) {
			return (All().Any(expression));
		}

		/// <summary>
		/// Unlike SingleOrDefault, these overloads return the repository's objects without setting
		/// isNew or isLoaded on them.
		/// </summary>
		public static IList<Patient> Find(Expression<Func<Patient, bool>> expression)
		{
			IRepository<Patient> repo = GetRepo();
			return repo.Find(expression).ToList();
		}
		public static IList<Patient> Find(Expression<Func<Patient, bool>> expression, string connectionString, string providerName)
		{
		    IRepository<Patient> repo = GetRepo(connectionString, providerName);
			return repo.Find(expression).ToList();
		}
		/// <summary>
		/// Returns a deferred query; nothing is read until it is enumerated, and each call builds a
		/// new repository.
		/// </summary>
		public static IQueryable<Patient> All(string connectionString, string providerName)
		{
		    return GetRepo(connectionString, providerName).GetAll();
		}
		public static IQueryable<Patient> All()
		{
		    return GetRepo().GetAll();
		}

		/// <summary>
		/// Paging and sorting are done entirely by the repository's GetPaged; these overloads only
		/// choose the database.
		/// </summary>
		public static PagedList<Patient> GetPaged(string sortBy, int pageIndex, int pageSize, string connectionString, string providerName)
		{
		    return GetRepo(connectionString, providerName).GetPaged(sortBy, pageIndex, pageSize);
		}
		public static PagedList<Patient> GetPaged(string sortBy, int pageIndex, int pageSize)
		{
		    return GetRepo().GetPaged(sortBy, pageIndex, pageSize);
		}

		public static PagedList<Patient> GetPaged(int pageIndex, int pageSize, string connectionString, string providerName)
		{
		    return GetRepo(connectionString, providerName).GetPaged(pageIndex, pageSize);
		}
		public static PagedList<Patient> GetPaged(int pageIndex, int pageSize)
		{
		    return GetRepo().GetPaged(pageIndex, pageSize);
		}
		#endregion

		#region Props
		
		
	  
        /// <summary>
        /// Key column; its backing field idDbColumn is declared with the state flags further down.
        /// SetKeyValue assigns it by reflection after an insert.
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
			    if (idDbColumn != value) {
                    // The column is found by name in tbl; if the schema has no such column, the
                    // value still changes and the event still fires, but nothing is marked dirty.
                    IColumn colToChange = tbl.Columns.SingleOrDefault(x => x.Name == "Id");
                    // Columns are compared by name, so changing a property twice still adds its
                    // column only once.
                    if (colToChange!=null && !GetDirtyColumns().Any(x => (x.Name == colToChange.Name))) {
			            GetDirtyColumns().Add(colToChange);
                    }
                idDbColumn = value;
                        // Raised only when the value actually differed, because the whole block
                        // sits inside the inequality check.
                        OnPropertyChanged("Id");
    			    }
		    }
	    }
		      
	    /// <summary>
	    /// Starts as an empty string rather than null, so ToString and DescriptorValue return ""
	    /// for a fresh instance.
	    /// </summary>
	    private string infoDbColumn="";
		[SubSonicNullString]
		[SubSonicStringLength(1024)]
		public string Info 
	    {
		    get
		    {
			    return infoDbColumn;
		    }
		    set
		    {
			    if (infoDbColumn != value) {
                    IColumn colToChange = tbl.Columns.SingleOrDefault(x => x.Name == "Info");
                    if (colToChange!=null && !GetDirtyColumns().Any(x => (x.Name == colToChange.Name))) {
			            GetDirtyColumns().Add(colToChange);
                    }
                infoDbColumn = value;
                        OnPropertyChanged("Info");
    			    }
		    }
	    }
		      
	    private string additionalInfoDbColumn="";
		[SubSonicNullString]
		[SubSonicStringLength(1024)]
		public string AdditionalInfo 
	    {
		    get
		    {
			    return additionalInfoDbColumn;
		    }
		    set
		    {
			    if (additionalInfoDbColumn != value) {
                    IColumn colToChange = tbl.Columns.SingleOrDefault(x => x.Name == "AdditionalInfo");
                    if (colToChange!=null && !GetDirtyColumns().Any(x => (x.Name == colToChange.Name))) {
			            GetDirtyColumns().Add(colToChange);
                    }
                additionalInfoDbColumn = value;
                        OnPropertyChanged("AdditionalInfo");
    			    }
		    }
	    }
		      
	    private string externalIdDbColumn="";
		[SubSonicNullString]
		[SubSonicStringLength(1024)]
		public string ExternalId 
	    {
		    get
		    {
			    return externalIdDbColumn;
		    }
		    set
		    {
			    if (externalIdDbColumn != value) {
                    IColumn colToChange = tbl.Columns.SingleOrDefault(x => x.Name == "ExternalId");
                    if (colToChange!=null && !GetDirtyColumns().Any(x => (x.Name == colToChange.Name))) {
			            GetDirtyColumns().Add(colToChange);
                    }
                externalIdDbColumn = value;
                        OnPropertyChanged("ExternalId");
    			    }
		    }
	    }
		      
	    /// <summary>
	    /// Stored as a plain int with default 0; the code gives the values no meaning.
	    /// </summary>
	    private int sexDbColumn=0;
		public int Sex 
	    {
		    get
		    {
			    return sexDbColumn;
		    }
		    set
		    {
			    if (sexDbColumn != value) {
                    IColumn colToChange = tbl.Columns.SingleOrDefault(x => x.Name == "Sex");
                    if (colToChange!=null && !GetDirtyColumns().Any(x => (x.Name == colToChange.Name))) {
			            GetDirtyColumns().Add(colToChange);
                    }
                sexDbColumn = value;
                        OnPropertyChanged("Sex");
    			    }
		    }
	    }
		      
	    private System.Nullable<DateTime> birthdayDbColumn;
		public DateTime? Birthday 
	    {
		    get
		    {
			    return birthdayDbColumn;
		    }
		    set
		    {
			    // Lifted nullable comparison: null versus any date counts as a change, while null
			    // versus null does not.
			    if (birthdayDbColumn != value) {
                    IColumn colToChange = tbl.Columns.SingleOrDefault(x => x.Name == "Birthday");
                    if (colToChange!=null && !GetDirtyColumns().Any(x => (x.Name == colToChange.Name))) {
			            GetDirtyColumns().Add(colToChange);
                    }
                birthdayDbColumn = value;
                        OnPropertyChanged("Birthday");
    			    }
		    }
	    }
		      
	    /// <summary>
	    /// MinValue acts as the "not set" marker; Add replaces it with the current time only while
	    /// it still holds MinValue.
	    /// </summary>
	    private DateTime createdOnDbColumn=DateTime.MinValue;
		public DateTime CreatedOn 
	    {
		    get
		    {
			    return createdOnDbColumn;
		    }
		    set
		    {
			    if (createdOnDbColumn != value) {
                    IColumn colToChange = tbl.Columns.SingleOrDefault(x => x.Name == "CreatedOn");
                    if (colToChange!=null && !GetDirtyColumns().Any(x => (x.Name == colToChange.Name))) {
			            GetDirtyColumns().Add(colToChange);
                    }
                createdOnDbColumn = value;
                        OnPropertyChanged("CreatedOn");
    			    }
		    }
	    }
		      
	    private DateTime modifiedOnDbColumn=DateTime.MinValue;
		public DateTime ModifiedOn 
	    {
		    get
		    {
			    return modifiedOnDbColumn;
		    }
		    set
		    {
			    if (modifiedOnDbColumn != value) {
                    IColumn colToChange = tbl.Columns.SingleOrDefault(x => x.Name == "ModifiedOn");
                    if (colToChange!=null && !GetDirtyColumns().Any(x => (x.Name == colToChange.Name))) {
			            GetDirtyColumns().Add(colToChange);
                    }
                modifiedOnDbColumn = value;
                        OnPropertyChanged("ModifiedOn");
    			    }
		    }
	    }
		      
	    /// <summary>
	    /// Starts as null, unlike the other string columns; Add fills it from Environment.UserInfo
	    /// if it is still null or empty.
	    /// </summary>
	    private string createdByDbColumn;
		[SubSonicStringLength(255)]
		public string CreatedBy 
	    {
		    get
		    {
			    return createdByDbColumn;
		    }
		    set
		    {
			    if (createdByDbColumn != value) {
                    IColumn colToChange = tbl.Columns.SingleOrDefault(x => x.Name == "CreatedBy");
                    if (colToChange!=null && !GetDirtyColumns().Any(x => (x.Name == colToChange.Name))) {
			            GetDirtyColumns().Add(colToChange);
                    }
                createdByDbColumn = value;
                        OnPropertyChanged("CreatedBy");
    			    }
		    }
	    }
		      
	    private string modifiedByDbColumn;
		[SubSonicStringLength(255)]
		public string ModifiedBy 
	    {
		    get
		    {
			    return modifiedByDbColumn;
		    }
		    set
		    {
			    if (modifiedByDbColumn != value) {
                    IColumn colToChange = tbl.Columns.SingleOrDefault(x => x.Name == "ModifiedBy");
                    if (colToChange!=null && !GetDirtyColumns().Any(x => (x.Name == colToChange.Name))) {
			            GetDirtyColumns().Add(colToChange);
                    }
                modifiedByDbColumn = value;
                        OnPropertyChanged("ModifiedBy");
    			    }
		    }
	    }
		      
	    /// <summary>
	    /// Defaults to an empty string and otherwise behaves like the other columns.
	    /// </summary>
	    private string lisIdDbColumn=string.Empty;
		[SubSonicStringLength(255)]
		[SubSonicNullString]
		public string LisId 
	    {
		    get
		    {
			    return lisIdDbColumn;
		    }
		    set
		    {
			    if (lisIdDbColumn != value) {
                    IColumn colToChange = tbl.Columns.SingleOrDefault(x => x.Name == "LisId");
                    if (colToChange!=null && !GetDirtyColumns().Any(x => (x.Name == colToChange.Name))) {
			            GetDirtyColumns().Add(colToChange);
                    }
                lisIdDbColumn = value;
                        OnPropertyChanged("LisId");
    			    }
		    }
	    }
		  
        
        #region collections

        /// <summary>
        /// Builds a new repository and a deferred query each time it is read; the filter uses
        /// idDbColumn, so it matches the Id held when the query runs.
        /// </summary>
        public IQueryable<ArchivedSample> ArchivedSamples
        {
            get
            {
                            IRepository<ArchivedSample> repo = ArchivedSample.GetRepo();
                return repo.GetAll().Where(items => items.IdPatient == this.idDbColumn);
            }
        }

        /// <summary>
        /// Same pattern as ArchivedSamples; BeforeDeleted enumerates this to delete the patient's
        /// samples.
        /// </summary>
        public IQueryable<Sample> Samples
        {
            get
            {
                            IRepository<Sample> repo = Sample.GetRepo();
                return repo.GetAll().Where(items => items.IdPatient == this.idDbColumn);
            }
        }
        #endregion


        #endregion 
       

		#region Querying

        #region Join Builders
			
        #endregion
        #endregion
        #region Query Accessors

        #endregion


		#region System Mthods
        /// <summary>
        /// ReferenceEquals covers both operands being null; the casts to object keep the null
        /// checks from calling this operator again.
        /// </summary>
        public static bool operator ==(Patient a, Patient b)
        {
            if (ReferenceEquals(a, b))
            {
                return true;
            }
        
            // If one is null, but not both, return false.
            if (((object) a == null) || ((object) b == null))
            {
                return false;
            }
        
            // Return true if the fields match:
            return a.Equals(b);
        }
        
        public static bool operator !=(Patient a, Patient b)
        {
            return !(a == b);
        }

		/// <summary>
		/// KeyName and KeyValue tell the repository which column and value identify the row;
		/// SetKeyValue uses KeyName to find the property by reflection.
		/// </summary>
		public string KeyName()
		{
		    return "Id";
		}

		public object KeyValue()
		{
		    return Id;
		}
		
		/// <summary>
		/// Null or DBNull leaves Id untouched. Otherwise the value is converted to long and written
		/// through the Id setter, which marks Id dirty and raises PropertyChanged.
		/// </summary>
		public void SetKeyValue(object value) {
			if (value != null && value != DBNull.Value)
			{ 
				var tValue = value.ChangeTypeTo<long>();
		 		PropertyInfo property = GetType().GetProperty(KeyName());
            	property.SetValue(this, tValue, null);
			}
		}
		

        /// <summary>
        /// Because Info defaults to "", the base ToString is used only when Info has been set to
        /// null.
        /// </summary>
        public override string ToString()
        {
            if (Info != null) {
                return this.Info.ToString();
            }
            return base.ToString(); 
        }

        /// <summary>
        /// For an instance that is not new, equality is by key: two saved patients with Id 7 are
        /// equal even if they are different objects. A new instance falls back to reference
        /// equality.
        /// </summary>
        public override bool Equals(object obj)
		{
			if(obj is Patient && KeyValue() != null && !this.isNew)
			{
				return KeyValue().Equals(((Patient)obj).KeyValue());
			}
			return base.Equals(obj);
		}

		/// <summary>
		/// The hash depends on isNew, so an instance's hash changes when Add clears that flag; keep
		/// new instances out of hash-based collections across a save.
		/// </summary>
		public override int GetHashCode()
		{
			if(!this.isNew && KeyValue() != null)
			{		
				return KeyValue().GetHashCode();
			}
			return base.GetHashCode();
		}
		

        /// <summary>
        /// Returns the value of the descriptor column
        /// </summary>
        /// <returns>The property value</returns>
		public string DescriptorValue() {
            // Unlike ToString, a null Info gives an empty string instead of the type name.
            if (this.Info!=null)
            {
                return  this.Info.ToString();
            }
            else
            {
                return string.Empty;
            }
		}

        /// <summary>
        /// Returns the name of the descriptor column.
        /// </summary>
        /// <returns></returns>
		public string DescriptorColumn() {
			return "Info";
		}

        /// <summary>
        /// Returns the column name that you've designated as the PK - or the first PK column in the dataabase (if there's more than one column).
        /// </summary>
        /// <returns></returns>
		public static string GetKeyColumn() {
			return "Id";
		}

        /// <summary>
        /// Returns the column name that you've designated as the "Description" column - or the first NVarChar column in the dataabase (if there's more than one column). 
        /// Returns an empty string if there is no NVarChar column available.
        /// </summary>
        /// <returns></returns>
		public static string GetDescriptorColumn() {
			return "Info";
		}
        #endregion
		
		#region Datasetting and management properties
		
	    /// <summary>
	    /// Set to true by Init for every constructed instance and cleared by Add, Load and the
	    /// SingleOrDefault/SingleOrNew lookups; Save uses it to choose between inserting and
	    /// updating.
	    /// </summary>
	    private bool isNew;
	    /// <summary>
	    /// Records whether the last load found a row; Add also sets it after a successful insert.
	    /// </summary>
	    private bool isLoaded;
	    /// <summary>
	    /// Backing field for Id; the collection filters read it directly instead of going through
	    /// the property.
	    /// </summary>
	    private long idDbColumn;

        /// <summary>
        /// Gets or sets a value indicating whether the object is new (not found in the database).
        /// This is set internally when a SubSonic collection or object is filled or saved.
        /// </summary>
        /// <value><c>true</c> if this instance is new; otherwise, <c>false</c>.</value>
        public bool IsNew() {
			return this.isNew;
        }

        /// <summary>
        /// Gets a value indicating whether the object is new (not found in the database).
        /// </summary>
        /// <value><c>true</c> if this instance is new; otherwise, <c>false</c>.</value>
        [SubSonicIgnore()]
		public bool IsNewProperty {
	        get
	        {
                return this.isNew;
	        }	
		}

        public void SetIsNew(bool state)
        {
            this.isNew = state;
        }

        public bool IsLoaded()
        {
            return isLoaded;
        }

        public void SetIsLoaded(bool state)
        {
            isLoaded = state;
        }
		#endregion

		#region Object Persistence
        /// <summary>
        /// Returns a flag indicating if an object has unsaved changes
        /// </summary>
        public bool IsDirty()
        {
            // True as soon as any setter has changed a column; Add clears the list, while Update
            // and Load leave it as it is.
            return dirtyColumns.Count > 0;
        }

        /// <summary>
        /// Returns the columns that have unsaved changes
        /// </summary>
        public List<IColumn> GetDirtyColumns()
        {
            return dirtyColumns;
        }

        /// <summary>
        /// Created in Init; setters add to it and Update checks it before writing.
        /// </summary>
        private List<IColumn> dirtyColumns;

        /// <summary>
        /// A built-in accessor for the Table Schema of the object
        /// </summary>
        public IList<IColumn> Columns
        {
            get
            {
                return tbl.Columns;
            }
        }
        /// <summary>
        /// Runs from the parameterless and connection constructors after repo is set; every
        /// instance starts with no dirty columns and flagged as new.
        /// </summary>
        private void Init()
        {
            dirtyColumns = new List<IColumn>();
            tbl = repo.GetTable();
            this.SetIsNew(true);
        }

        /// <summary>
        /// Returns an Update command as configured for the current object (use this to get the underlying update QueryCommand)
        /// Useful if you need to get the underlying QueryCommand and don't want to run an update
        /// </summary>      
        public DbCommand GetUpdateCommand() {
            // Stamps ModifiedOn with the current time unless that column is already dirty, with
            // the name compared case-insensitively; the stamp itself marks ModifiedOn dirty, so it
            // becomes part of the update.
            if (!dirtyColumns.Any(x => x.Name.ToLower() == "modifiedon"))
            {
                ModifiedOn = DateTime.Now;
            }
            return this.ToUpdateQuery(db.Provider).GetCommand().ToDbCommand();
        }

        /// <summary>
        /// Returns an Create command as configured for the current object (use this to get the underlying insert QueryCommand)
        /// Useful if you need to get the underlying QueryCommand and don't want to run an insert
        /// </summary>      
        public DbCommand GetInsertCommand() {
            return this.ToInsertQuery(db.Provider).GetCommand().ToDbCommand();
        } 

        /// <summary>
        /// Returns an Delete (destroy) command as configured for the current object (use this to get the underlying delete QueryCommand)
        /// Useful if you need to get the underlying QueryCommand and don't want to run the deletion
        /// </summary>      
        public DbCommand GetDeleteCommand() {
		    return this.ToDeleteQuery(db.Provider).GetCommand().ToDbCommand();
        }
        
        public void Update()
        {
            this.Update(this.db.DataProvider);
        }

        public static void Update(IEnumerable<Patient> collection)
        {
            var repo = GetRepo();
        	repo.Update(collection);
        }

        /// <summary>
        /// ModifiedBy is filled only when empty, but ModifiedOn is always set to now before the
        /// dirty check.
        /// </summary>
        public void Update(IDataProvider provider)
        {
            if (String.IsNullOrEmpty(ModifiedBy))
                ModifiedBy = Environment.UserInfo;

            ModifiedOn = DateTime.Now;   
            

            // The ModifiedOn assignment above marks that column dirty whenever its value changes
            // and the schema has it, so this check can pass even when no other property was
            // changed.
            if(dirtyColumns.Count>0)
            {
             	repo.Update(this,provider);
                // Logged only when an update was actually sent; a call with no dirty columns
                // writes neither the row nor a log entry.
                logthis(DataAccess.Enums.UserAction.Modify);
            }
        }
        
        public void Add()
        {
            Add(this.db.DataProvider);
        }
         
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

        /// <summary>
        /// Fills the audit fields before the insert. CreatedOn and CreatedBy are kept if already
        /// set, ModifiedOn is always now, and ModifiedBy is filled only when empty.
        /// </summary>
        public void Add(IDataProvider provider)
        {
            if (CreatedOn == DateTime.MinValue)
                CreatedOn = DateTime.Now;
            if (String.IsNullOrEmpty(CreatedBy))
                CreatedBy = Environment.UserInfo;
            ModifiedOn = DateTime.Now;   
            if (String.IsNullOrEmpty(ModifiedBy))
                ModifiedBy = Environment.UserInfo;
            // repo.Add returns the new key; SetKeyValue writes it into Id through the setter,
            // which marks Id dirty.
            SetKeyValue(repo.Add(this, provider));
            // Clearing after SetKeyValue drops the Id dirty mark it just added, along with every
            // column set before the insert, so the saved state starts clean.
            dirtyColumns.Clear();
            // Once these flags are cleared, later Save calls go to Update, and Equals and
            // GetHashCode switch to key-based behaviour.
            this.isNew = false;
            this.isLoaded = true;
            logthis(DataAccess.Enums.UserAction.Create);
        }

        /// <summary>
        /// Overwrites CreatedBy unconditionally, while ModifiedBy is still filled from
        /// Environment.UserInfo if empty.
        /// </summary>
        public void Add(string username)
        {
            CreatedBy = username;
            Add();
        }

        public void Add(string username, IDataProvider provider)
        {
            this.CreatedBy = username;
            this.Add(provider);
        }

        public void Save()
        {
            Save(this.db.DataProvider);
        }

        /// <summary>
        /// isNew alone decides; an instance made with new and never loaded or added is always
        /// inserted, even if a row with the same Id exists.
        /// </summary>
        public void Save(IDataProvider provider)
        {
            if(this.isNew){
 	            this.Add(provider);
            }
            else{
 	            this.Update(provider);
            }
        }

        /// <summary>
        /// The username becomes CreatedBy on insert and ModifiedBy on update, never both.
        /// </summary>
        public void Save(string username)
        {
            if(this.isNew){
 	            this.Add(username);
            }
            else{
 	            this.Update(username);
            }
        }

        public void Save(string username, IDataProvider provider)
        {
            if(this.isNew){
 	            this.Add(username, provider);
            }
            else{
 	            this.Update(username, provider);
            }
        }

        /// <summary>
        /// Deletes the patient's Sample rows first, then the patient row by key, and logs
        /// afterwards; the log reads Id and FullInfo still held in memory.
        /// </summary>
        public int Delete(IDataProvider provider)
		{
		    // Each Sample is deleted through its own parameterless Delete, not through the
		    // provider passed here.
		    BeforeDeleted();
            var returnValue = repo.Delete(KeyValue(), provider);
            logthis(DataAccess.Enums.UserAction.Delete);
		    return returnValue;
	    }

        public void Delete()
        {
            this.Delete(this.db.DataProvider);
        }

	    /// <summary>
	    /// Deletes by expression in one repository call, without deleting Sample rows and without
	    /// writing log entries.
	    /// </summary>
	    public static int Delete(Expression<Func<Patient, bool>> expression) {
            var repo = GetRepo();
			return repo.DeleteMany(expression);
        }

		public void Load(IDataReader rdr) {
            Load(rdr, true);
        }

        /// <summary>
        /// Reads only the first row. On success the instance is marked loaded and not new; an empty
        /// reader leaves isNew unchanged and sets isLoaded to false.
        /// </summary>
        public void Load(IDataReader rdr, bool closeReader) {
				if(rdr.Read()) {
					try {
						rdr.Load(this);
						this.isNew = false;
                        isLoaded = true;
					} catch {
                        isLoaded = false;
						throw;
					}
				} else {
                    isLoaded = false;
				}
			// Reached only when no exception was thrown; with closeReader false the caller keeps
			// ownership of the reader.
			if(closeReader)
				rdr.Dispose();
        }
		#endregion
		/// <summary>
		/// Joins the non-empty parts with ", " and writes ExternalId as id=value; for example
		/// ("Smith", "", "X1") gives "Smith, id=X1", and all-empty input gives "".
		/// </summary>
		public static string BuildFullInfo(string Info, string AdditionalInfo, string ExternalId)
		{
            StringBuilder sb = new StringBuilder();
            if (!string.IsNullOrEmpty(Info))
            {
                sb.Append(Info);
            }
            if (!string.IsNullOrEmpty(AdditionalInfo))
            {
                if (sb.Length > 0)
                {
                    sb.Append(", ");
                }
                sb.Append(AdditionalInfo);
            }
            if (!string.IsNullOrEmpty(ExternalId))
            {
                if (sb.Length > 0)
                {
                    sb.Append(", ");
                }
                sb.AppendFormat("id={0}", ExternalId);
            }
			return sb.ToString();
		}

		/// <summary>
		/// Computed on every read and excluded from persistence by SubSonicIgnore.
		/// </summary>
		[SubSonicIgnore()]
		public string FullInfo
		{
			get
			{
                return BuildFullInfo(Info, AdditionalInfo, ExternalId);
			}
		}

        /// <summary>
        /// The entry text has the form id=&lt;Id&gt;, &lt;FullInfo&gt;. It is always saved through
        /// this instance's own db provider, whatever provider was passed to Add, Update or Delete.
        /// </summary>
        private void logthis(DataAccess.Enums.UserAction actiontype)
        {
			var actionlog = new UserAction() { Action = (int)actiontype, ActionDescription = Resources.PatientActionDescr, EntitiesInfo = String.Format("id={0}, {1}", Id,FullInfo) };
            actionlog.Save(this.db.DataProvider);
        }

        /// <summary>
        /// Only Samples are deleted here; ArchivedSamples are not enumerated.
        /// </summary>
        private void BeforeDeleted()
        {
            foreach(var item in Samples)
		    {
		        item.Delete();
            }
        }
    }
}

/*
 * Maps one row of the Samples table to an object that loads, tracks changes to, saves and deletes
 * itself through a SubSonic repository. Each instance builds its own database object and
 * repository, and the static helpers build a fresh repository per call, on the default database
 * when no connection string is given. Property setters record changed columns in a shared dirty
 * list and raise PropertyChanged. Save then chooses insert or update from the isNew flag, and each
 * insert, update or delete also writes a UserAction log row. Validation is delegated to a single
 * OnValidate handler, and deleting first cascades through dependent tables in BeforeDeleted.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using SubSonic;
using SubSonic.Extensions;
using SubSonic.Query;
using SubSonic.Repository;
using SubSonic.Schema;
using SubSonic.SqlGeneration.Schema;
using System.Linq.Expressions;
using System.ComponentModel;
using DataAccess;
using DataAccess.Enums;
using DataAccess.Properties;

namespace DataAccess.Entities{
    /// <summary>
    /// This is an ActiveRecord class which wraps the Samples table.
    /// </summary>
    public class Sample : IBasicRecord, IActiveRecord, ILogRecord, INotifyPropertyChanged, IEditableObject, IDataErrorInfo
    {
		
        #region PropertyChanged
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Copies nothing: the handler is read once per call and invoked with this instance as
        /// sender; nothing happens when no one is subscribed.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName) {
            if (PropertyChanged != null) PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        #endregion

        #region ' Aggregate/ACTIVE RECORD support '

        /// <summary>
        /// Set to true by Init for every constructed instance and cleared by Add, Load and the
        /// static SingleOrDefault/SingleOrNew helpers once a row is known to exist; Save uses it to
        /// pick insert or update.
        /// </summary>
        private bool isNew;
        public bool IsNew()
        {
            return isNew;
        }

        [SubSonicIgnore]
        public bool IsNewProperty
        {
            get { return isNew; }
            
        }

        public void SetIsNew(bool state)
        {
            isNew = state;
        }

        private bool isLoaded;
        public bool IsLoaded()
        {
            return isLoaded;
        }

        public void SetIsLoaded(bool state)
        {
            isLoaded = state;
        }

        /// <summary>
        /// Holds each table column whose property has changed, at most once per column name; Add
        /// clears it and ClearId can remove the Id entry.
        /// </summary>
        private List<IColumn> dirtyColumns;

        /// <summary>
        /// Determines if the object has been changed since it was loaded from the database
        /// </summary>
        /// <returns>true if the object has been changed since it was loaded from the database</returns>
        public bool IsDirty()
        {
            // Depends on Init having created the list; every constructor runs Init, so this never
            // sees a null list.
            return dirtyColumns.Count > 0;
        }

        public List<IColumn> GetDirtyColumns()
        {
            return dirtyColumns;
        }

        /// <summary>
        /// Returns the list of columns for this table
        /// </summary>
        public IList<IColumn> Columns => tbl.Columns;

        /// <summary>
        /// Must run before any property setter, because the setters look up columns in tbl and
        /// append to dirtyColumns. OnCreated runs last so its defaults overwrite the field
        /// initialisers.
        /// </summary>
        private void Init()
        {
            dirtyColumns = new List<IColumn>();
            tbl = repo.GetTable();

            SetIsNew(true);

            OnCreated();
        }

        /// <summary>
        /// Each instance owns this database object; its Provider and DataProvider are what the
        /// command builders, Save, Delete and logthis use when no provider is passed.
        /// </summary>
        protected readonly ROTOR_DB_dboDB db;
        ITable tbl;
        IRepository<Sample> repo;
        public Sample(string connectionString, string providerName)
        {
            db = new ROTOR_DB_dboDB(connectionString, providerName);
            repo = new SubSonicRepository<Sample>(db);
            Init();

        }

        public Sample()
        {
            db = new ROTOR_DB_dboDB();
            repo = new SubSonicRepository<Sample>(db);
            Init();
        }

        /// <summary>
        /// Chains to the parameterless constructor first so repo and tbl exist before repo.Load
        /// fills the properties; IsLoaded ends up holding whatever Load reports, while IsNew stays
        /// true from Init.
        /// </summary>
        public Sample(Expression<Func<Sample, bool>> expression):this()
        {
            SetIsLoaded(repo.Load(this, expression));
        }

        /// <summary>
        /// A null or empty connection string selects the default database and providerName is then
        /// ignored; for example GetRepo("", "x") behaves exactly like GetRepo().
        /// </summary>
        internal static IRepository<Sample> GetRepo(string connectionString, string providerName)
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
            IRepository<Sample> _repo = new SubSonicRepository<Sample>(_db);
            return _repo;
        }
        internal static IRepository<Sample> GetRepo()
        {
            return GetRepo("", "");
        }

        /// <summary>
        /// Takes the first match only, so an expression matching several rows silently returns one
        /// of them; a found row is marked loaded and not new so a later Save updates it instead of
        /// inserting.
        /// </summary>
        private static Sample SingleOrDefault(IRepository<Sample> repo, Expression<Func<Sample, bool>> expression)
        {
            Sample single = repo.Find(expression).FirstOrDefault();
            if (single != null)
            {
                single.SetIsLoaded(true);
                single.SetIsNew(false);
                return single;
            }
            else return null;
        }
        
        public static Sample SingleOrDefault(Expression<Func<Sample, bool>> expression)
        {
            IRepository<Sample> repo = GetRepo();
            return SingleOrDefault(repo, expression);
        }

        public static Sample SingleOrDefault(Expression<Func<Sample, bool>> expression, string connectionString, string providerName)
        {
            IRepository<Sample> repo = GetRepo(connectionString, providerName);
            return SingleOrDefault(repo, expression);
        }

        /// <summary>
        /// The new instance comes from the parameterless constructor, so it is bound to the default
        /// database whatever connection string the caller passed.
        /// The overload that takes a connection string rebinds it to that database.
        /// </summary>
        private static Sample SingleOrNew(IRepository<Sample> repo, Expression<Func<Sample, bool>> expression)
        {
            // Found rows are marked as existing; when nothing matches, the fresh instance keeps
            // IsNew true and IsLoaded false from its constructor.
            Sample single = repo.Find(expression).FirstOrDefault();
            if (single != null)
            {
                single.SetIsLoaded(true);
                single.SetIsNew(false);
                return single;
            }
            else
            {
                single = new Sample();
                return single;
            }
        }
        
        public static Sample SingleOrNew(Expression<Func<Sample, bool>> expression)
        {
            IRepository<Sample> repo = GetRepo();
            return SingleOrNew(repo, expression);
        }

        public static Sample SingleOrNew(Expression<Func<Sample, bool>> expression, string connectionString, string providerName)
        {
            IRepository<Sample> repo = GetRepo(connectionString, providerName);
            Sample single = SingleOrNew(repo, expression);
            // Only a new instance is replaced, because a found row already came from the requested
            // repository; with an empty connection string the default-database instance is kept.
            if (single.IsNew() && !String.IsNullOrEmpty(connectionString))
                single = new Sample(connectionString, providerName);
            return single;
        }

        public static bool Exists(Expression<Func<Sample, bool>> expression, string connectionString, string providerName)
        {
            // Builds the query from the repository's IQueryable and lets the provider evaluate
            // Any, so no rows are materialised here.
            return (Sample.All(connectionString, providerName).Any(expression));
        }



        public static bool Exists(Expression<Func<Sample, bool>> expression)
        {
            return (Sample.All().Any(expression));
        }

        /// <summary>
        /// ToList runs the query at once on a fresh default-database repository; the returned
        /// objects do not go through the IsNew/IsLoaded marking done by SingleOrDefault.
        /// </summary>
        public static IList<Sample> Find(Expression<Func<Sample, bool>> expression)
        {
            IRepository<Sample> _repo = GetRepo();
            return _repo.Find(expression).ToList();
        }

        public static IList<Sample> Find(Expression<Func<Sample, bool>> expression, string connectionString, string providerName)
        {
            IRepository<Sample> _repo = GetRepo(connectionString, providerName);
            return _repo.Find(expression).ToList();
        }

        public static IQueryable<Sample> All(string connectionString, string providerName)
        {
            return GetRepo(connectionString, providerName).GetAll();
        }

        public static IQueryable<Sample> All()
        {
            return GetRepo().GetAll();
        }

        /// <summary>
        /// sortBy and the paging arithmetic are handled entirely by the repository's GetPaged.
        /// </summary>
        public static PagedList<Sample> GetPaged(string sortBy, int pageIndex, int pageSize, string connectionString, string providerName)
        {
            return GetRepo(connectionString, providerName).GetPaged(sortBy, pageIndex, pageSize);
        }

        public static PagedList<Sample> GetPaged(string sortBy, int pageIndex, int pageSize)
        {
            return GetRepo().GetPaged(sortBy, pageIndex, pageSize);
        }

        public static PagedList<Sample> GetPaged(int pageIndex, int pageSize, string connectionString, string providerName)
        {
            return GetRepo(connectionString, providerName).GetPaged(pageIndex, pageSize);
        }

        public static PagedList<Sample> GetPaged(int pageIndex, int pageSize)
        {
            return GetRepo().GetPaged(pageIndex, pageSize);
        }

        public static bool operator ==(Sample a, Sample b)
        {
            // Covers both-null and same-instance cases before any member is touched.
            if (ReferenceEquals(a, b))
            {
                return true;
            }
            // The casts to object make these null checks use reference comparison instead of
            // calling this operator again.
            if ((object)a == null || (object)b == null)
            {
                return false;
            }
            return a.Equals(b);
        }

        public static bool operator !=(Sample a, Sample b)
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

        /// <summary>
        /// Null and DBNull are ignored so the key is left unchanged. Otherwise the value is
        /// converted to long and written through reflection to the property named by KeyName; for
        /// example a decimal 42 returned by an insert becomes 42L and passes through the Id setter,
        /// marking Id dirty.
        /// </summary>
        public void SetKeyValue(object value)
        {
            if (value != null && value != DBNull.Value)
            {
                var settable = value.ChangeTypeTo<long>();
                GetType().GetProperty(this.KeyName()).SetValue(this, settable, null);
            }
        }

        /// <summary>
        /// Returns a string representation of this object, using the first 
        /// non-Key column the Column collection. Override as needed.
        /// </summary>
        public override string ToString()
        {
            // An empty Prefix returns an empty string; only a null Prefix falls back to the type
            // name.
            if (Prefix != null)
            {
                return Prefix.ToString();
            }
            return base.ToString();
        }

        /// <summary>
        /// Overrides the base Equals operation and compares the key values
		/// of saved records.
        /// </summary>
        public override bool Equals(object obj)
        {
            // KeyValue boxes a long and so is never null; the key comparison is therefore used
            // whenever this instance is not new. Two saved samples with Id 7 compare equal, while
            // a new instance compares by reference.
            if (obj is Sample && KeyValue() != null && !isNew)
            {
                return this.KeyValue().Equals(((Sample)obj).KeyValue());
            }
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            // The hash follows the same rule as Equals, so it changes when an instance goes from
            // new to saved or its Id changes.
            if (!isNew && KeyValue() != null)
            {
                return KeyValue().GetHashCode();
            }

            return base.GetHashCode();
        }

        public string DescriptorValue() {
            if (Prefix != null)
            {
                return Prefix.ToString();
            }

            return string.Empty;
        }

        public string DescriptorColumn() {
            return "Prefix";
        }

        public static string GetKeyColumn() {
            return "Id";
        }
        public static string GetDescriptorColumn() {
            return "Prefix";
        }


        #region ' Foreign Keys '

		/// <summary>
		/// Returns the DeviceTaskMethodicPosition ActiveList collection. 
		/// </summary>
        public IQueryable<DeviceTaskMethodicPosition> DeviceTaskMethodicPositions
        {
            get
            {
                // Each read creates a repository on the default database and returns a deferred
                // query; the filter captures this instance, so the Id in effect when the query is
                // enumerated is used.
                var repo = DeviceTaskMethodicPosition.GetRepo();
		        return repo.GetAll().Where(items => items.IdSample == this.idDbColumn);
            }
        }
		/// <summary>
		/// Returns the ResultFunctionParameterValue ActiveList collection. 
		/// </summary>
        public IQueryable<ResultFunctionParameterValue> ResultFunctionParameterValues
        {
            get
            {
                var repo = ResultFunctionParameterValue.GetRepo();
		        return repo.GetAll().Where(items => items.IdSample == this.idDbColumn);
            }
        }
		/// <summary>
		/// Returns the SampleOrder ActiveList collection. 
		/// </summary>
        public IQueryable<SampleOrder> SampleOrders
        {
            get
            {
                var repo = SampleOrder.GetRepo();
		        return repo.GetAll().Where(items => items.IdSample == this.idDbColumn);
            }
        }

        #region - Lazy loading -

        /// <summary>
        /// Returns the Biomaterial ActiveRecord object  
        /// </summary>
        public DataAccess.Entities.Biomaterial Biomaterial
        {
            get
            {
                // Reloads when nothing is cached or the cached object no longer matches
                // IdBiomaterial; when no Biomaterial row matches, the getter returns null and the
                // next read queries again.
                if (biomaterialDbColumn == null || biomaterialDbColumn.Id != this.idBiomaterialDbColumn)
                    biomaterialDbColumn = DataAccess.Entities.Biomaterial.SingleOrDefault(x => x.Id == this.idBiomaterialDbColumn);
                return biomaterialDbColumn;
            }
            set
            {
                // Assigning null sets IdBiomaterial to -1 rather than clearing it, since the
                // column is a non-nullable long.
                if(value == null)
                {
                    IdBiomaterial = -1;
                    biomaterialDbColumn = null;
                }
                else
                {
                    IdBiomaterial = value.Id;
                    biomaterialDbColumn = value;
                }
            }

        }

        private DataAccess.Entities.Biomaterial biomaterialDbColumn;

        /// <summary>
        /// Returns the Patient ActiveRecord object  
        /// </summary>
        public DataAccess.Entities.Patient Patient
        {
            get
            {
                // Queries only when IdPatient has a value and the cache is empty or points to
                // another patient; with IdPatient null the cached field is returned as is.
                if (idPatientDbColumn.HasValue && (patientDbColumn != null && patientDbColumn.Id == idPatientDbColumn) == false)
                    patientDbColumn = DataAccess.Entities.Patient.SingleOrDefault(x => x.Id == this.idPatientDbColumn);
                return patientDbColumn;
            }
            set
            {
                if(value == null)
                {
                    IdPatient = default(long?);
                    patientDbColumn = null;
                }
                else
                {
                    IdPatient = value.Id;
                    patientDbColumn = value;
                }
            }

        }

        private DataAccess.Entities.Patient patientDbColumn;

        #endregion
        #endregion


        #region ' Properties '

        [SubSonicPrimaryKey]
		public long Id 
		{
			get { return idDbColumn; }
			set 
			{
				// Every column setter below follows this pattern: skip when the value is
				// unchanged, store it, find the column of the same name in tbl, add it to the
				// dirty list unless a column with that name is already there, then raise
				// PropertyChanged. A name missing from tbl still stores the value and raises the
				// event but marks nothing dirty.
				if (idDbColumn != value)
				{
                    idDbColumn = value;

		            IColumn col = this.tbl.Columns.SingleOrDefault(x => x.Name == "Id");

                    if (col != null)
                    {
		                if (GetDirtyColumns().Any(x => x.Name == col.Name) == false)
		                {
		                    GetDirtyColumns().Add(col);
		                }
                    }

		            OnPropertyChanged("Id");
				}
			}
		}
	  
        private long idDbColumn;

        /// <summary>
        /// String columns start as empty strings rather than null, so a new sample has a FullId of
        /// "" and ToString returns "".
        /// </summary>
        private string prefixDbColumn = "";
        
        [SubSonicStringLength(1024)]
        [SubSonicNullString]
		public string Prefix 
		{
			get { return prefixDbColumn; }
			set 
			{
				if (prefixDbColumn != value)
				{
                    prefixDbColumn = value;

		            IColumn col = this.tbl.Columns.SingleOrDefault(x => x.Name == "Prefix");

                    if (col != null)
                    {
		                if (GetDirtyColumns().Any(x => x.Name == col.Name) == false)
		                {
		                    GetDirtyColumns().Add(col);
		                }
                    }

		            OnPropertyChanged("Prefix");
				}
			}
		}
	  
        private string numberDbColumn = "";
        
        [SubSonicStringLength(1024)]
		public string Number 
		{
			get { return numberDbColumn; }
			set 
			{
				if (numberDbColumn != value)
				{
                    numberDbColumn = value;

		            IColumn col = this.tbl.Columns.SingleOrDefault(x => x.Name == "Number");

                    if (col != null)
                    {
		                if (GetDirtyColumns().Any(x => x.Name == col.Name) == false)
		                {
		                    GetDirtyColumns().Add(col);
		                }
                    }

		            OnPropertyChanged("Number");
				}
			}
		}
	  
        private string suffixDbColumn = "";
        
        [SubSonicNullString]
        [SubSonicStringLength(1024)]
		public string Suffix 
		{
			get { return suffixDbColumn; }
			set 
			{
				if (suffixDbColumn != value)
				{
                    suffixDbColumn = value;

		            IColumn col = this.tbl.Columns.SingleOrDefault(x => x.Name == "Suffix");

                    if (col != null)
                    {
		                if (GetDirtyColumns().Any(x => x.Name == col.Name) == false)
		                {
		                    GetDirtyColumns().Add(col);
		                }
                    }

		            OnPropertyChanged("Suffix");
				}
			}
		}
	  
        /// <summary>
        /// This initial 1 is always replaced by DefaultIdBiomaterial in OnCreated, which writes the
        /// field directly.
        /// </summary>
        private long idBiomaterialDbColumn = 1;

	    /// <summary>
	    /// Static, so one value is shared by every Sample created afterwards; left unset it is 0.
	    /// </summary>
	    public static long DefaultIdBiomaterial { get; set; }
		
        public long IdBiomaterial 
		{
			get { return idBiomaterialDbColumn; }
			set 
			{
				if (idBiomaterialDbColumn != value)
				{
                    idBiomaterialDbColumn = value;

		            IColumn col = this.tbl.Columns.SingleOrDefault(x => x.Name == "IdBiomaterial");

                    if (col != null)
                    {
		                if (GetDirtyColumns().Any(x => x.Name == col.Name) == false)
		                {
		                    GetDirtyColumns().Add(col);
		                }
                    }

		            OnPropertyChanged("IdBiomaterial");
				}
			}
		}
	  
        /// <summary>
        /// Nullable, unlike IdBiomaterial, so a sample can have no patient; the Patient property
        /// relies on HasValue to decide whether to query.
        /// </summary>
        private long? idPatientDbColumn;
        
		public long? IdPatient 
		{
			get { return idPatientDbColumn; }
			set 
			{
				if (idPatientDbColumn != value)
				{
                    idPatientDbColumn = value;

		            IColumn col = this.tbl.Columns.SingleOrDefault(x => x.Name == "IdPatient");

                    if (col != null)
                    {
		                if (GetDirtyColumns().Any(x => x.Name == col.Name) == false)
		                {
		                    GetDirtyColumns().Add(col);
		                }
                    }

		            OnPropertyChanged("IdPatient");
				}
			}
		}
	  
        private string senderInfoDbColumn = "";
        
        [SubSonicStringLength(1024)]
        [SubSonicNullString]
		public string SenderInfo 
		{
			get { return senderInfoDbColumn; }
			set 
			{
				if (senderInfoDbColumn != value)
				{
                    senderInfoDbColumn = value;

		            IColumn col = this.tbl.Columns.SingleOrDefault(x => x.Name == "SenderInfo");

                    if (col != null)
                    {
		                if (GetDirtyColumns().Any(x => x.Name == col.Name) == false)
		                {
		                    GetDirtyColumns().Add(col);
		                }
                    }

		            OnPropertyChanged("SenderInfo");
				}
			}
		}
	  
        private string senderOrganizationDbColumn = "";
        
        [SubSonicStringLength(1025)]
		public string SenderOrganization 
		{
			get { return senderOrganizationDbColumn; }
			set 
			{
				if (senderOrganizationDbColumn != value)
				{
                    senderOrganizationDbColumn = value;

		            IColumn col = this.tbl.Columns.SingleOrDefault(x => x.Name == "SenderOrganization");

                    if (col != null)
                    {
		                if (GetDirtyColumns().Any(x => x.Name == col.Name) == false)
		                {
		                    GetDirtyColumns().Add(col);
		                }
                    }

		            OnPropertyChanged("SenderOrganization");
				}
			}
		}
	  
        /// <summary>
        /// OnCreated sets this and createdOnDbColumn to the creation time through the fields, so
        /// neither starts out dirty.
        /// </summary>
        private DateTime samplingDateDbColumn;
        
		public DateTime SamplingDate 
		{
			get { return samplingDateDbColumn; }
			set 
			{
				if (samplingDateDbColumn != value)
				{
                    samplingDateDbColumn = value;

		            IColumn col = this.tbl.Columns.SingleOrDefault(x => x.Name == "SamplingDate");

                    if (col != null)
                    {
		                if (GetDirtyColumns().Any(x => x.Name == col.Name) == false)
		                {
		                    GetDirtyColumns().Add(col);
		                }
                    }

		            OnPropertyChanged("SamplingDate");
				}
			}
		}
	  
        private DateTime createdOnDbColumn;
        
		public DateTime CreatedOn 
		{
			get { return createdOnDbColumn; }
			set 
			{
				if (createdOnDbColumn != value)
				{
                    createdOnDbColumn = value;

		            IColumn col = this.tbl.Columns.SingleOrDefault(x => x.Name == "CreatedOn");

                    if (col != null)
                    {
		                if (GetDirtyColumns().Any(x => x.Name == col.Name) == false)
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

		            IColumn col = this.tbl.Columns.SingleOrDefault(x => x.Name == "ModifiedOn");

                    if (col != null)
                    {
		                if (GetDirtyColumns().Any(x => x.Name == col.Name) == false)
		                {
		                    GetDirtyColumns().Add(col);
		                }
                    }

		            OnPropertyChanged("ModifiedOn");
				}
			}
		}
	  
        /// <summary>
        /// Left null until Add fills it from the username argument or Environment.UserInfo.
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

		            IColumn col = this.tbl.Columns.SingleOrDefault(x => x.Name == "CreatedBy");

                    if (col != null)
                    {
		                if (GetDirtyColumns().Any(x => x.Name == col.Name) == false)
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

		            IColumn col = this.tbl.Columns.SingleOrDefault(x => x.Name == "ModifiedBy");

                    if (col != null)
                    {
		                if (GetDirtyColumns().Any(x => x.Name == col.Name) == false)
		                {
		                    GetDirtyColumns().Add(col);
		                }
                    }

		            OnPropertyChanged("ModifiedBy");
				}
			}
		}
	  
        private string additionalInfoDbColumn;
        
        [SubSonicLongString]
        [SubSonicNullString]
		public string AdditionalInfo 
		{
			get { return additionalInfoDbColumn; }
			set 
			{
				if (additionalInfoDbColumn != value)
				{
                    additionalInfoDbColumn = value;

		            IColumn col = this.tbl.Columns.SingleOrDefault(x => x.Name == "AdditionalInfo");

                    if (col != null)
                    {
		                if (GetDirtyColumns().Any(x => x.Name == col.Name) == false)
		                {
		                    GetDirtyColumns().Add(col);
		                }
                    }

		            OnPropertyChanged("AdditionalInfo");
				}
			}
		}
	  
		#endregion

        public DbCommand GetUpdateCommand()
        {
            // Stamps ModifiedOn only when the caller has not already changed it, so an explicitly
            // set ModifiedOn survives into the generated command.
            if (!dirtyColumns.Any(x => x.Name.ToLower() == "modifiedon")) { ModifiedOn = DateTime.Now; }
            // Builds the command from the current property values through this instance's
            // provider; it is returned, not executed.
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
            Update(db.DataProvider);
        }

        /// <summary>
        /// Runs against a fresh default-database repository, without the ModifiedBy/ModifiedOn
        /// stamping or logging that the instance Update does.
        /// </summary>
        public static void Update(IEnumerable<Sample> collection)
        {
            GetRepo().Update(collection);
        }

        public void Update(SubSonic.DataProviders.IDataProvider provider) 
        {
            // ModifiedBy is filled only when empty, so a name set by Update(username) is kept.
            if (String.IsNullOrEmpty(this.ModifiedBy)) this.ModifiedBy = Environment.UserInfo;
            this.ModifiedOn = DateTime.Now; 
            // ModifiedOn was just assigned, so the list is non-empty whenever that timestamp
            // actually changed and the table has a ModifiedOn column; the row is written and a
            // Modify entry logged only in that case.
            if (dirtyColumns.Count > 0) 
            {
                repo.Update(this, provider);
                logthis(DataAccess.Enums.UserAction.Modify);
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

        public void Update(string username, SubSonic.DataProviders.IDataProvider provider)
        {
            ModifiedBy = username;
            Update(provider);
        }

        public void Add(SubSonic.DataProviders.IDataProvider provider) 
        {
            // DateTime.MinValue means CreatedOn was never set; OnCreated normally sets it, so this
            // mainly covers a value reset to MinValue.
            if (this.CreatedOn == DateTime.MinValue) this.CreatedOn = DateTime.Now;
            if (String.IsNullOrEmpty(this.CreatedBy)) this.CreatedBy = Environment.UserInfo;
            this.ModifiedOn = DateTime.Now;
            if (String.IsNullOrEmpty(this.ModifiedBy)) this.ModifiedBy = Environment.UserInfo;
            // The repository's return value is taken as the new key and written into Id; clearing
            // the dirty list afterwards means the Id change made here is not carried into a later
            // Update.
            this.SetKeyValue(repo.Add(this, provider));
            dirtyColumns.Clear();
            // Marks the record as existing so the next Save goes through Update instead of
            // inserting a second row.
            isNew = false;
            isLoaded = true;
            logthis(DataAccess.Enums.UserAction.Create);
        }

        public void Add(string username)
        {
            CreatedBy = username;
            Add();
        }

        public void Add(string username, SubSonic.DataProviders.IDataProvider provider)
        {
            CreatedBy = username;
            Add(provider);
        }

        public void Save() 
        {
            Save(db.DataProvider);
        }

        public void Save(SubSonic.DataProviders.IDataProvider provider) 
        {
            // Save(username) and Save(username, provider) below make the same choice but route
            // through the overloads that set CreatedBy or ModifiedBy first.
            if (isNew)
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
            if (isNew)
            {
                Add(username);
            }
            else
            {
                Update(username);
            }
        }

        public void Save(string username, SubSonic.DataProviders.IDataProvider provider) 
        {
            if (isNew)
            {
                Add(username, provider);
            }
            else
            {
                Update(username, provider);
            }
        }

        public int Delete(SubSonic.DataProviders.IDataProvider provider)
        {
            // Runs the cascade with ignoreDeviceUsing false, so it throws ConstraintException
            // before deleting anything when task positions still reference this sample.
            BeforeDeleted();
            int _result = repo.Delete(this.KeyValue());
            // Logging happens after the delete and still reads Id and the identifier strings from
            // this instance, which keeps its values.
            logthis(DataAccess.Enums.UserAction.Delete);
            return _result;
        }

        public void Delete() 
        {
            Delete(db.DataProvider);
        }

        /// <summary>
        /// Deletes every row the expression matches on the default database, without the cascade in
        /// BeforeDeleted and without a log entry.
        /// </summary>
        public static int Delete(Expression<Func<Sample, bool>> expression) 
        {
            IRepository<Sample> repo = GetRepo();
            return repo.DeleteMany(expression);
        }

        public void Load(IDataReader rdr) 
        {
            Load(rdr, true);
        }

        /// <summary>
        /// Reads only the first row; an empty reader leaves the object's values as they were and
        /// just sets isLoaded false.
        /// </summary>
        public void Load(IDataReader rdr, bool closeReader) {
            if (rdr.Read())
            {
                try
                {
                    // Filling the properties through their setters also adds columns to the dirty
                    // list, and nothing here clears it.
                    rdr.Load(this);
                    isNew = false;
                    isLoaded = true;
                }
                catch
                {
                    isLoaded = false;
                    // Rethrows after marking the object unloaded; the rethrow leaves the method
                    // before the reader is disposed.
                    throw;
                }
            }
            else
            { // NO records
                isLoaded = false;
            }
            // Disposes the reader when asked, including after an empty read; pass false to keep
            // reading further rows from the same reader.
            if(closeReader) rdr.Dispose();

        }
		#endregion

        #region ' Validation '
        /// <summary>
        /// Indicates, if object state has error, .
        /// </summary>
        [SubSonicIgnore]
        public bool IsError
        {
            get { return this.isError; }
            // Raises Error as well as IsError because Error is computed from Validate and binding
            // code reads both.
            set { if (isError != value) { isError = value; OnPropertyChanged("IsError"); OnPropertyChanged("Error"); } }
        }

        /// <summary>
        /// Top level error indicating if item has an error.  
        /// </summary>
        [SubSonicIgnore]
        public string Error
        {
            get
            {
                // Each read runs Validate again, which calls the handler and may change IsError.
                return Validate();
            }
        }

        /// <summary>
        /// Paramters that are not valid.
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        [SubSonicIgnore]
        public string this[string name]
        {
            get
            {
                // Ignores the column name: every property reports the same sample-level message,
                // or null when valid.
                return Validate();
            }
        }

        public string Validate()
        {
            if (onValidate != null)
            {
                // The handler gets the three identifier parts, the creation date without its time,
                // the key and fresh cancel arguments; setting Cancel on those arguments marks the
                // sample invalid.
                var info = new SampleValidateInfo(this.Prefix, this.Number, this.Suffix, this.CreatedOn.Date, this.Id, new CancelMessageEventArgs());
                onValidate(info);
                if (info.Args.Cancel)
                {
                    IsError = true;
                    // The message is the SampleExists resource filled with FullId; for Prefix "A",
                    // Number "12", Suffix "" the argument is "A12".
                    return string.Format(DataAccess.Properties.Resources.SampleExists, FullId);
                }
            }
            IsError = false;
            return null;
        }

        private Action<SampleValidateInfo> onValidate;
        public event Action<SampleValidateInfo> OnValidate
        {
            // A handler is attached only while none is present, so at most one validator is
            // active; removing it lets another be added.
            add { if (onValidate == null) onValidate += value; }
            remove { onValidate -= value; }
        }

        /// <summary>
        /// Битовое поле. 
        /// </summary>
        private bool isError;

        [SubSonicIgnore]
        public string FullId
        {
            // Concatenates the three parts with no separator; a null part adds nothing.
            get { return String.Format("{0}{1}{2}", Prefix, Number, Suffix); }
        }

        public bool IsUnique()
        {
            return IsUnique(this);
        }
        
        public static bool IsUnique(Sample sample)
        {
            return true;
        }

        #endregion

        #region ' LogWrite '

        private void logthis(DataAccess.Enums.UserAction actiontype)
        {
            // The action code is the enum's integer value; the details string is built from the
            // key and the concatenated identifier parts through the SampleActionDetails resource.
            var ua = new UserAction { Action = (int)actiontype, ActionDescription = Resources.SampleActionDescr, EntitiesInfo = string.Format(Resources.SampleActionDetails, this.Id, this.Prefix + this.Number + this.Suffix) };
            // The log row is saved on this instance's database provider, not on any provider
            // passed to Save, Update or Delete.
            ua.Save(db.DataProvider);
        }

        #endregion

        #region ' Delete relations '

        /// <summary>
        /// Удаление объекта. Сделано так, чтобы при вызове Sample.Delete удалялись 
        /// из базы все дочерние записи.
        /// </summary>
        private void BeforeDeleted()
        {
            BeforeDeleted(false);
        }

        protected void BeforeDeleted(bool ignoreDeviceUsing)
        {
            // With true, rows depending on this sample are removed before the sample itself: task
            // positions, then result sets of results under its orders, then those results, then
            // parameter values; the orders are removed last below.
            if (ignoreDeviceUsing)
            {
                new Delete<DeviceTaskMethodicPosition>(db.Provider).Where(o => o.IdSample == Id).Execute();
                var sampleorders = new Select(db.Provider).From<SampleOrder>().Where(o => o.IdSample == Id).ToList<SampleOrder>();
                if (sampleorders.Count > 0)
                {
                    var ordersid = sampleorders.Select(o => o.Id).ToList();
                    // Results are collected by the Ids of this sample's orders so their result
                    // sets can be found by result Id before the results themselves are deleted.
                    var sampleresults = new Select(db.Provider).From<SampleResult>().Where(db.SampleResultsDef.IdOrder).In(ordersid).ToList<SampleResult>();
                    if (sampleresults.Count > 0)
                    {
                        var sampleresultsid = sampleresults.Select(o => o.Id).ToList();
                        new Delete<SampleResultSet>(db.Provider).Where(db.SampleResultSetsDef.IdResult).In(sampleresultsid).Execute();
                        new Delete<SampleResult>(db.Provider).Where(db.SampleResultsDef.IdOrder).In(ordersid).Execute();
                    }
                }
                new Delete<ResultFunctionParameterValue>(db.Provider).Where(o => o.IdSample == Id).Execute();
            }
            else
            {
                // Count runs the deferred query from DeviceTaskMethodicPositions against the
                // default database.
                if (DeviceTaskMethodicPositions.Count() != 0)
                    throw new ConstraintException(Resources.SampleIsUsedInTask);
            }
            // Runs on both paths, so orders are removed whenever the cascade proceeds.
            new Delete<SampleOrder>(db.Provider).Where(o => o.IdSample == Id).Execute();
        }

        /// <summary>
        /// Passing true deletes even when task positions exist, removing them with the other
        /// dependents; passing false behaves like Delete().
        /// </summary>
        public int Delete(bool ignoreDeviceUsing)
        {
            BeforeDeleted(ignoreDeviceUsing);
            int _result = repo.Delete(this.KeyValue());
            logthis(DataAccess.Enums.UserAction.Delete);
            return _result;
        }

        #endregion

		#region ' Clear Id '

        public void ClearId()
        {
            // Removes only the dirty mark on Id; the Id value itself is kept.
            IColumn id = dirtyColumns.FirstOrDefault(o => o.Name == "Id");
            if(id != null)
            {
                dirtyColumns.Remove(id);
            }
        }
		#endregion

        /// <summary>
		/// Called automatically by the constructor
		/// </summary>
        private void OnCreated()
        {
            // Writing the fields directly keeps these defaults out of the dirty list and raises no
            // PropertyChanged events.
            idBiomaterialDbColumn = DefaultIdBiomaterial;
            createdOnDbColumn = DateTime.Now;
            samplingDateDbColumn = DateTime.Now;
        }

		#region ' Edit Event '
        /// <summary>
        /// Snapshot filled by BeginEdit and written back by CancelEdit; these fields start as null
        /// or default values.
        /// </summary>
        private string prefix;
        private string number;
        private string suffix;
        private DateTime createdon;
        private DateTime samplingon;
        private long bio;
        private string bioname;
        private DataAccess.Entities.Patient patient;
        public virtual void BeginEdit()
        {
            prefix = Prefix;
            number = Number;
            suffix = Suffix;
            createdon = CreatedOn;
            samplingon = SamplingDate;
            bio = IdBiomaterial;
            // Reading Patient may query the database to fill the cache before it is stored in the
            // snapshot.
            patient = Patient;
        }
        /// <summary>
        /// Does nothing: accepted edits stay in place and stay dirty until saved, and the snapshot
        /// is simply left behind.
        /// </summary>
        public virtual void EndEdit()
        {
        }
        public virtual void CancelEdit()
        {
            // Restores through the public setters, so any value that differs from the current one
            // is marked dirty again and raises PropertyChanged. Calling this without BeginEdit
            // writes null strings, DateTime.MinValue dates and IdBiomaterial 0.
            Prefix = prefix;
            Number = number;
            Suffix = suffix;
            CreatedOn = createdon;
            SamplingDate = samplingon;
            IdBiomaterial = bio;
            // The Patient setter also restores IdPatient, or clears it when the snapshot was null.
            Patient = patient;
        }
        #endregion
    }


}

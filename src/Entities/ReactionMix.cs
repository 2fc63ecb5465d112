/*
 * Maps one row of the ReactionMix table to an active-record object on top of SubSonic, with
 * instance members for reading, change tracking and saving. Static members build a
 * SubSonicRepository over a ROTOR_DB_dboDB, using the default connection when no connection string
 * is given, and wrap its Find, GetAll, GetPaged and DeleteMany calls. Each instance owns its own
 * database, repository and table schema. The Init step must run before any property setter,
 * because setters look up their column in that schema and record it in the dirty list. The isNew
 * flag, set on construction and cleared by loading or Add, decides whether Save inserts or
 * updates. Related rows are fetched by filtering other entities' repositories on this row's Id.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Linq.Expressions;
using SubSonic.DataProviders;
using SubSonic.Extensions;
using SubSonic.Repository;
using SubSonic.Schema;
using SubSonic.SqlGeneration.Schema;

namespace DataAccess.Entities{
    /// <summary>
    /// Implements INotifyPropertyChanged, so each column setter raises PropertyChanged after a real
    /// change, and bindings can observe the entity.
    /// </summary>
    public class ReactionMix : IBasicNamedRecord, IBasicRecord, IActiveRecord, ILogRecord, INotifyPropertyChanged
    {	   
	    #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Raises the event only when a handler is attached, passing the property name each column
        /// setter supplies.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
        
        /// <summary>
        /// True from construction until a load or an Add succeeds; Save reads it to choose between
        /// insert and update.
        /// </summary>
        bool isNew;

        /// <summary>
        /// Set by the loading paths; false after a failed or empty read from a data reader.
        /// </summary>
        bool isLoaded;

        /// <summary>
        /// Holds each changed column at most once; the setters add to it, and Add clears it after
        /// the insert.
        /// </summary>
        List<IColumn> dirtyColumns;

        public bool IsNew() 
        { 
            return isNew; 
        }

        /// <summary>
        /// Marked SubSonicIgnore so SubSonic does not treat this read-only mirror of IsNew() as a
        /// table column.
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

        public bool IsLoaded() 
        { 
            return isLoaded; 
        }

        public void SetIsLoaded(bool state) 
        { 
            isLoaded = state; 
        }

        /// <summary>
        /// Reports true as soon as any setter has recorded a column, and false again only after Add
        /// clears the list.
        /// </summary>
        public bool IsDirty() 
        { 
            return dirtyColumns.Count > 0; 
        }

        public List<IColumn> GetDirtyColumns() 
        { 
            return dirtyColumns; 
        }

        /// <summary>
        /// Exposes the schema columns taken from the repository in Init; reading it before Init
        /// would hit a null table.
        /// </summary>
        public IList<IColumn> Columns 
        { 
            get { return tbl.Columns; } 
        }

        //keep a copy of the database around
        protected readonly ROTOR_DB_dboDB db;

        //table
        private ITable tbl;

        //repo
        private IRepository<ReactionMix> repo;

        //set the Init method
        private void Init()
        {
            // set the dirty columns collection
            dirtyColumns = new List<IColumn>();

            // The repository must already be assigned, which is why every constructor sets repo
            // before calling Init.
            tbl = repo.GetTable();
            // Every fresh instance starts as new, so Save on it inserts unless a later load or Add
            // clears the flag.
            SetIsNew(true);
        }

        //constructors
        public ReactionMix(string connectionString, string providerName)
        {
            // Binds this instance to the given connection; its Save, Update, Add and Delete then
            // use this database's provider.
            db = new ROTOR_DB_dboDB(connectionString, providerName);
            repo = new SubSonicRepository<ReactionMix>(db);
            Init();
        }

        public ReactionMix()
        {
            db = new ROTOR_DB_dboDB();
            repo = new SubSonicRepository<ReactionMix>(db);
            Init();
        }		

        /// <summary>
        /// Chains to the parameterless constructor first, so the instance uses the default
        /// connection and has its schema and dirty list ready before repo.Load fills it.
        /// </summary>
        public ReactionMix(Expression<Func<ReactionMix, bool>> expression)
            : this()
        {
            // Records whether repo.Load found a match; this constructor does not itself change the
            // isNew flag set by Init.
            SetIsLoaded(repo.Load(this, expression));
            if (isLoaded) 
            {
                
            }
        }

        /// <summary>
        /// An empty or null connection string selects the default database, and providerName is
        /// then not used; otherwise both values build the connection.
        /// </summary>
        internal static IRepository<ReactionMix> GetRepo(string connectionString, string providerName)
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
            IRepository<ReactionMix> result = new SubSonicRepository<ReactionMix>(db);
            return result;
        }

        internal static IRepository<ReactionMix> GetRepo()
        {
            // Passes empty strings, so GetRepo takes the default-database branch.
            return GetRepo("", "");
        }

        private static ReactionMix SingleOrDefault(IRepository<ReactionMix> repo, Expression<Func<ReactionMix, bool>> expression)
        {
            // Takes only the first match when several rows fit the expression; null means no row
            // matched.
            var result = repo.Find(expression).FirstOrDefault(); 
            if (result != null) 
            {
                // Marks the found row as loaded and not new, so a later Save on it runs Update
                // instead of Add.
                result.SetIsLoaded(true);
                result.SetIsNew(false);
                return result;
            }
            return null; 
        }

        public static ReactionMix SingleOrDefault(Expression<Func<ReactionMix, bool>> expression)
        {
            IRepository<ReactionMix> repo = GetRepo();
            return SingleOrDefault(repo, expression);
        }

        public static ReactionMix SingleOrDefault(Expression<Func<ReactionMix, bool>> expression, string connectionString, string providerName)
        {
            IRepository<ReactionMix> repo = GetRepo(connectionString, providerName);
            return SingleOrDefault(repo, expression);
        }

        /// <summary>
        /// Shares the lookup of SingleOrDefault, but returns a blank new instance instead of null
        /// when nothing matches, so callers always get an object.
        /// </summary>
        private static ReactionMix SingleOrNew(IRepository<ReactionMix> repo, Expression<Func<ReactionMix, bool>> expression) 
        {
            var result = repo.Find(expression).FirstOrDefault(); 
            if (result != null) 
            {
                result.SetIsLoaded(true);
                result.SetIsNew(false);
                return result;
            }
            // When nothing matches, the new instance uses the default connection, even from the
            // overload given a connection string. None of its fields are taken from the
            // expression.
            // The overload that takes a connection string rebinds it to that database.
            result = new ReactionMix();
            return result; 
        }

        public static ReactionMix SingleOrNew(Expression<Func<ReactionMix, bool>> expression)
        {
            IRepository<ReactionMix> repo = GetRepo();
            return SingleOrNew(repo, expression);
        }

        public static ReactionMix SingleOrNew(Expression<Func<ReactionMix, bool>> expression, string connectionString, string providerName)
        {
            IRepository<ReactionMix> repo = GetRepo(connectionString, providerName);
            ReactionMix single = SingleOrNew(repo, expression);
            // Only a fresh result is replaced; a row found in the given database keeps the
            // instance SubSonic built for it.
            if (single.IsNew() && !String.IsNullOrEmpty(connectionString))
                single = new ReactionMix(connectionString, providerName);
            return single;
        }
        
        public static bool Exists(Expression<Func<ReactionMix, bool>> expression, string connectionString, string providerName) 
        { 
            // Builds a fresh repository and applies Any to its GetAll query, so the test runs
            // against the chosen database.
            return All(connectionString, providerName).Any(expression);
        }

        public static bool Exists(Expression<Func<ReactionMix, bool>> expression)
        {
            return All().Any(expression);
        }

        public static IList<ReactionMix> Find(Expression<Func<ReactionMix, bool>> expression) 
        { 
            IRepository<ReactionMix> repo = GetRepo();
            // Materializes every match with ToList; unlike SingleOrDefault, this code does not set
            // the IsLoaded or IsNew flags on the returned items.
            return repo.Find(expression).ToList();
        }

        public static IList<ReactionMix> Find(Expression<Func<ReactionMix, bool>> expression, string connectionString, string providerName) 
        { 
            IRepository<ReactionMix> repo = GetRepo(connectionString, providerName);
            return repo.Find(expression).ToList();
        }

        public static IQueryable<ReactionMix> All(string connectionString, string providerName) 
        {
            // Returns a query that has not run yet; callers can add filters or paging before it is
            // sent to the database.
            return GetRepo(connectionString, providerName).GetAll(); 
        }

        public static IQueryable<ReactionMix> All()
        {
            return GetRepo().GetAll();
        }

        public static PagedList<ReactionMix> GetPaged(string sortBy, int pageIndex, int pageSize, string connectionString, string providerName)
        {
            // Passes sortBy, pageIndex and pageSize straight to the repository's paging.
            return GetRepo(connectionString, providerName).GetPaged(sortBy, pageIndex, pageSize);
        }

        public static PagedList<ReactionMix> GetPaged(string sortBy, int pageIndex, int pageSize)
        {
            return GetRepo().GetPaged(sortBy, pageIndex, pageSize);
        }

        public static PagedList<ReactionMix> GetPaged(int pageIndex, int pageSize, string connectionString, string providerName)
        {
            return GetRepo(connectionString, providerName).GetPaged(pageIndex, pageSize);
        }

        public static PagedList<ReactionMix> GetPaged(int pageIndex, int pageSize)
        {
            return GetRepo().GetPaged(pageIndex, pageSize);
        }      

        /// <summary>
        /// Determines whether the specified <see cref="T:System.Object"/> is equal to the current <see cref="T:System.Object"/>.
        /// </summary>
        /// <param name="b">The <see cref="T:System.Object"/> to compare with the current <see cref="T:System.Object"/>.</param>
        /// <returns>
        /// true if the specified <see cref="T:System.Object"/> is equal to the current <see cref="T:System.Object"/>; otherwise, false.
        /// </returns>
        /// <filterpriority>2</filterpriority>
        public static bool operator ==(ReactionMix a, ReactionMix b)
        {
            // If both are null, or both are same instance, return true.
            if (System.Object.ReferenceEquals(a, b))
            {
                return true;
            }

            // If one is null, but not both, return false.
            if (((object)a == null) || ((object)b == null))
            {
                return false;
            }

            // Return true if the fields match:
            return a.Equals(b);
        }

        /// <summary>
        /// Determines whether the specified <see cref="T:System.Object"/> is not equal to the current <see cref="T:System.Object"/>.
        /// </summary>
        /// <param name="b">The <see cref="T:System.Object"/> to compare with the current <see cref="T:System.Object"/>.</param>
        /// <returns>
        /// true if the specified <see cref="T:System.Object"/> is not equal to the current <see cref="T:System.Object"/>; otherwise, false.
        /// </returns>
        /// <filterpriority>2</filterpriority>
        public static bool operator !=(ReactionMix a, ReactionMix b)
        {
            // Delegates to ==, so the null handling and key comparison stay in one place.
            return !(a == b);
        }
        #region IPrimaryKey Members

        public string KeyName()
        { 
            // The key is named "Id", and SetKeyValue uses this name to find the Id property by
            // reflection.
            return "Id";
        }

        public object KeyValue()
        { 
            // Boxes the long Id, so the result is a non-null object even for a new row whose Id is
            // still 0.
            return Id;
        }

        public void SetKeyValue(object value)
        {
            // A null or DBNull key leaves Id unchanged; an Add whose repository returns no key
            // keeps the current Id.
            if (value != null && value != DBNull.Value) 
            {
                // Converts the key with ChangeTypeTo<Int64>, so values of other types returned by
                // the repository still fit; a returned 42 of another numeric type becomes the long
                // 42.
                var val = value.ChangeTypeTo<Int64>();
                // Goes through the Id setter, which marks Id dirty and raises PropertyChanged; Add
                // clears the dirty list right after.
                this.GetType().GetProperty(KeyName()).SetValue(this, val, null);
            }
        }

        #endregion
	    #region Foreign Key Tables

        /// <summary>
        /// Each read builds a new repository on the default connection, not on this instance's
        /// connection. The filter reads this instance's Id field when the query runs, not when the
        /// property is read.
        /// </summary>
        public IQueryable<ArchivedDeviceTaskMethodicPosition> ArchivedDeviceTaskMethodicPositions
        {
            get
            {
                IRepository<ArchivedDeviceTaskMethodicPosition> repo = ArchivedDeviceTaskMethodicPosition.GetRepo();
                return repo.GetAll().Where(items => items.IdReactionMix == idDbColumn);
            }
        }

        public IQueryable<ArchivedResultFunctionParameterValue> ArchivedResultFunctionParameterValues
        {
            get
            {
                IRepository<ArchivedResultFunctionParameterValue> repo = ArchivedResultFunctionParameterValue.GetRepo();
                return repo.GetAll().Where(items => items.IdReactionMix == idDbColumn);
            }
        }

        public IQueryable<Channel> Channels
        {
            get
            {
                IRepository<Channel> repo = Channel.GetRepo();
                return repo.GetAll().Where(items => items.IdReactionMix == idDbColumn);
            }
        }

        public IQueryable<DeviceTaskMethodicPosition> DeviceTaskMethodicPositions
        {
            get
            {
                IRepository<DeviceTaskMethodicPosition> repo = DeviceTaskMethodicPosition.GetRepo();
                return repo.GetAll().Where(items => items.IdReactionMix == idDbColumn);
            }
        }

        public IQueryable<MatrixClauseColumn> MatrixClauseColumns
        {
            get
            {
                IRepository<MatrixClauseColumn> repo = MatrixClauseColumn.GetRepo();
                return repo.GetAll().Where(items => items.IdReactionMix == idDbColumn);
            }
        }

        /// <summary>
        /// Caches the Methodic row last fetched or assigned, so repeated reads with the same
        /// IdMethodic do not query again.
        /// </summary>
        Methodic methodicDbColumn = null;

        public Methodic Methodic
        {
            get
            {
                // Fetches again when nothing is cached or the cached row no longer matches
                // IdMethodic. With IdMethodic 7 and a cached row with Id 7, the cache is reused;
                // after IdMethodic becomes 9, the next read queries for 9. A missing row yields
                // null and a new query on every read.
                if (methodicDbColumn == null || methodicDbColumn.Id != idMethodicDbColumn)
                {
                    methodicDbColumn = Methodic.SingleOrDefault(x => x.Id == idMethodicDbColumn); 
                }
                return methodicDbColumn;
            }
            set
            {
                // Clearing the reference stores -1 in IdMethodic, which marks that column dirty
                // like any other change.
                if (value == null)
                {
                    Int64 operand = -1;
                    IdMethodic = operand;
                    methodicDbColumn = null;
                }
                else
                {
                    // Assigning a row copies its Id into IdMethodic and caches the object, so the
                    // next get skips the query while the Ids still match.
                    IdMethodic = value.Id;
                    methodicDbColumn = value;
                }
            }
        }

        public IQueryable<ResultFunctionParameterValue> ResultFunctionParameterValues
        {
            get
            {
                IRepository<ResultFunctionParameterValue> repo = ResultFunctionParameterValue.GetRepo();
                return repo.GetAll().Where(items => items.IdReactionMix == idDbColumn);
            }
        }

        #endregion

	    
	    #region Columns
	    
	    
	    //column
        long idDbColumn;
        
        
        /// <summary>
        /// SubSonicPrimaryKey marks this as the key that SubSonic uses for loads, updates and
        /// deletes.
        /// </summary>
        [SubSonicPrimaryKey]
        public long Id
        {
            get{ return idDbColumn; }
            set
            {
                // Only a real change counts, so setting the same value neither marks the column
                // dirty nor raises PropertyChanged.
                if(idDbColumn != value)
                {
                    idDbColumn = value;
                    // The column is looked up by name in the schema from Init; if the table has no
                    // such column, the value still changes and the event still fires, but nothing
                    // is marked dirty.
                    var col = tbl.Columns.SingleOrDefault(x=>x.Name=="Id");
                    if(col!=null)
                    {
                        var dirtyColumns = GetDirtyColumns();
                        // The name check keeps each column in the list once; setting Name twice in
                        // a row adds it only at the first change.
                        if (!dirtyColumns.Any(x => x.Name == col.Name))
                        {
                            GetDirtyColumns().Add(col);
                        }
                    }
                    OnPropertyChanged("Id");
                }
            }
        }
	    
	    //column
        string nameDbColumn;
        
        
        /// <summary>
        /// SubSonicStringLength(255) gives SubSonic the column length for Name; the setter does not
        /// check the length.
        /// </summary>
        [SubSonicStringLength(255)]
        public string Name
        {
            get{ return nameDbColumn; }
            set
            {
                // String inequality compares content, so assigning an equal string held in a
                // different object changes nothing.
                if(nameDbColumn != value)
                {
                    nameDbColumn = value;
                    var col = tbl.Columns.SingleOrDefault(x=>x.Name=="Name");
                    if(col!=null)
                    {
                        var dirtyColumns = GetDirtyColumns();
                        if (!dirtyColumns.Any(x => x.Name == col.Name))
                        {
                            GetDirtyColumns().Add(col);
                        }
                    }
                    OnPropertyChanged("Name");
                }
            }
        }
	    
	    //column
        string designationDbColumn;
        
        
        /// <summary>
        /// SubSonicStringLength(50) declares the Designation column length; the setter itself does
        /// not enforce it.
        /// </summary>
        [SubSonicStringLength(50)]
        public string Designation
        {
            get{ return designationDbColumn; }
            set
            {
                if(designationDbColumn != value)
                {
                    designationDbColumn = value;
                    var col = tbl.Columns.SingleOrDefault(x=>x.Name=="Designation");
                    if(col!=null)
                    {
                        var dirtyColumns = GetDirtyColumns();
                        if (!dirtyColumns.Any(x => x.Name == col.Name))
                        {
                            GetDirtyColumns().Add(col);
                        }
                    }
                    OnPropertyChanged("Designation");
                }
            }
        }
	    
	    //column
        long idMethodicDbColumn;
        
        
        /// <summary>
        /// Holds the foreign key read by the Methodic property; changing it here makes the next
        /// Methodic read fetch again.
        /// </summary>
        public long IdMethodic
        {
            get{ return idMethodicDbColumn; }
            set
            {
                if(idMethodicDbColumn != value)
                {
                    idMethodicDbColumn = value;
                    var col = tbl.Columns.SingleOrDefault(x=>x.Name=="IdMethodic");
                    if(col!=null)
                    {
                        var dirtyColumns = GetDirtyColumns();
                        if (!dirtyColumns.Any(x => x.Name == col.Name))
                        {
                            GetDirtyColumns().Add(col);
                        }
                    }
                    OnPropertyChanged("IdMethodic");
                }
            }
        }
	    
	    //column
        DateTime createdOnDbColumn;
        
        
        public DateTime CreatedOn
        {
            get{ return createdOnDbColumn; }
            set
            {
                // DateTime comparison uses the tick value, so a new DateTime.Now almost always
                // counts as a change.
                if(createdOnDbColumn != value)
                {
                    createdOnDbColumn = value;
                    var col = tbl.Columns.SingleOrDefault(x=>x.Name=="CreatedOn");
                    if(col!=null)
                    {
                        var dirtyColumns = GetDirtyColumns();
                        if (!dirtyColumns.Any(x => x.Name == col.Name))
                        {
                            GetDirtyColumns().Add(col);
                        }
                    }
                    OnPropertyChanged("CreatedOn");
                }
            }
        }
	    
	    //column
        DateTime modifiedOnDbColumn;
        
        
        public DateTime ModifiedOn
        {
            get{ return modifiedOnDbColumn; }
            set
            {
                if(modifiedOnDbColumn != value)
                {
                    modifiedOnDbColumn = value;
                    var col = tbl.Columns.SingleOrDefault(x=>x.Name=="ModifiedOn");
                    if(col!=null)
                    {
                        var dirtyColumns = GetDirtyColumns();
                        if (!dirtyColumns.Any(x => x.Name == col.Name))
                        {
                            GetDirtyColumns().Add(col);
                        }
                    }
                    OnPropertyChanged("ModifiedOn");
                }
            }
        }
	    
	    //column
        string createdByDbColumn;
        
        
        [SubSonicStringLength(255)]
        public string CreatedBy
        {
            get{ return createdByDbColumn; }
            set
            {
                if(createdByDbColumn != value)
                {
                    createdByDbColumn = value;
                    var col = tbl.Columns.SingleOrDefault(x=>x.Name=="CreatedBy");
                    if(col!=null)
                    {
                        var dirtyColumns = GetDirtyColumns();
                        if (!dirtyColumns.Any(x => x.Name == col.Name))
                        {
                            GetDirtyColumns().Add(col);
                        }
                    }
                    OnPropertyChanged("CreatedBy");
                }
            }
        }
	    
	    //column
        string modifiedByDbColumn;
        
        
        [SubSonicStringLength(255)]
        public string ModifiedBy
        {
            get{ return modifiedByDbColumn; }
            set
            {
                if(modifiedByDbColumn != value)
                {
                    modifiedByDbColumn = value;
                    var col = tbl.Columns.SingleOrDefault(x=>x.Name=="ModifiedBy");
                    if(col!=null)
                    {
                        var dirtyColumns = GetDirtyColumns();
                        if (!dirtyColumns.Any(x => x.Name == col.Name))
                        {
                            GetDirtyColumns().Add(col);
                        }
                    }
                    OnPropertyChanged("ModifiedBy");
                }
            }
        }
	    #endregion
        
        
        //Save/Update methods
        public DbCommand GetUpdateCommand()
        {
            // Stamps ModifiedOn only when it is not already dirty, so a timestamp the caller set
            // is kept. The name match ignores case.
            if (!dirtyColumns.Any(x=>x.Name.ToLower()=="modifiedon")) ModifiedOn=DateTime.Now;
            // Builds the UPDATE from this instance against its own database provider, without
            // running it.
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

        public static void Update(IEnumerable<ReactionMix> collection)
        {
            GetRepo().Update(collection);
        }

        /// <summary>
        /// Fills ModifiedBy from Environment.UserInfo only when it is empty, then always stamps
        /// ModifiedOn.
        /// </summary>
        public void Update(IDataProvider provider) 
        {
            if (string.IsNullOrEmpty(this.ModifiedBy)) this.ModifiedBy = Environment.UserInfo;
            this.ModifiedOn=DateTime.Now;
            // Because ModifiedOn was just set, the list holds it whenever the new time differs
            // from the stored one, so the repository update runs in nearly every call.
            if (dirtyColumns.Count > 0 ) 
            {
                repo.Update(this, provider); 
            }
        }

	    public void Add()
	    {
	        this.Add(db.DataProvider);
	    }

        /// <summary>
        /// Overwrites ModifiedBy even when it already holds a value, then saves through the
        /// instance's own provider.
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


        /// <summary>
        /// Treats DateTime.MinValue, the default of an unset CreatedOn, as "not given" and replaces
        /// it with the current time; a caller-supplied date is kept.
        /// </summary>
        public void Add(IDataProvider provider)
        {
            if (this.CreatedOn == DateTime.MinValue) this.CreatedOn = DateTime.Now;
            if (string.IsNullOrEmpty(this.CreatedBy)) this.CreatedBy = Environment.UserInfo;
            this.ModifiedOn = DateTime.Now; 
            if (string.IsNullOrEmpty(this.ModifiedBy)) this.ModifiedBy = Environment.UserInfo;
            // The repository inserts the row and returns the generated key, which SetKeyValue
            // writes back into Id.
            this.SetKeyValue(repo.Add(this, provider));
            // The cleanup runs only after the insert returns; if repo.Add throws, the dirty list
            // and flags keep their old values.
            dirtyColumns.Clear();
            // Clearing isNew makes the next Save on this instance run Update instead of inserting
            // a second row.
            isNew = false;
            isLoaded = true;
        }

        /// <summary>
        /// Sets only CreatedBy; Add then still fills an empty ModifiedBy from Environment.UserInfo.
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
            this.Save(db.DataProvider);
        }

        /// <summary>
        /// The isNew flag alone decides the path: constructed instances insert, and instances from
        /// SingleOrDefault, Load or a finished Add update.
        /// </summary>
        public void Save(IDataProvider provider)
        {
            if (this.isNew) 
            {
                Add(provider);
            }
            else 
            {
                Update(provider);
            }
        }

	    /// <summary>
	    /// Behaves like Save(), but also writes the user name: into CreatedBy on insert, or into
	    /// ModifiedBy on update.
	    /// </summary>
	    public void Save(string username)
	    {
		    if(this.isNew)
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
            if (this.isNew)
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
            // Deletes by the current key value and returns the count that the repository reports;
            // this code does not change the isNew or isLoaded flags afterwards.
            int result = repo.Delete(this.KeyValue(), provider);
            
            return result;
        }

        public void Delete()
        {
            this.Delete(db.DataProvider);
        }

		/// <summary>
		/// Uses the default connection and removes every row that matches the expression, returning
		/// the repository's count.
		/// </summary>
		public static int Delete(Expression<Func<ReactionMix, bool>> expression) 
		{
            IRepository<ReactionMix> repo = GetRepo();
			return repo.DeleteMany(expression);
		}

        /// <summary>
        /// Closes the reader by default after reading its first row.
        /// </summary>
        public void Load(IDataReader rdr)
        {
            Load(rdr, true);
        }

	    public void Load(IDataReader rdr, bool closeReader)
	    {
		    // Reads only the first row; any further rows stay unread, and an empty reader sets
		    // isLoaded to false without changing isNew.
		    if(rdr.Read())
		    {
                try
                {
				// Fills the properties from the current row through their setters, so matching
				// columns may be marked dirty while loading.
				rdr.Load(this);
				isNew = false;
				isLoaded = true;
                }
                catch
                {
                    // Marks the instance as not loaded and rethrows; the exception leaves before
                    // the dispose step below.
                    isLoaded = false;
                    throw;
                }
            }
		    else
		    {
		        isLoaded = false;
		    }

		    if(closeReader) rdr.Dispose();
	    }
        #region INamedRecord Implementation
        /// <summary>
        /// Returns the string representation of the object.
        /// </summary>
        /// <returns>
        /// A string representation of the current object.
        /// </returns>
        public override string ToString()
        {
            // Falls back to the default object text when Name is null, otherwise shows the Name.
            if (Name == null) 
            {
                return base.ToString();
            }
            else 
            {
                return Name.ToString();
            }
        }
        /// <summary>
        /// Determines whether the specified <see cref="T:System.Object"/> is equal to the current <see cref="T:System.Object"/>.
        /// </summary>
        /// <param name="obj">The <see cref="T:System.Object"/> to compare with the current <see cref="T:System.Object"/>.</param>
        /// <returns>
        /// true if the specified <see cref="T:System.Object"/> is equal to the current <see cref="T:System.Object"/>; otherwise, false.
        /// </returns>
        /// <filterpriority>2</filterpriority>

        public override bool Equals(object obj)
        {
            // Instances that are still new compare by reference, so two unsaved rows that both
            // have Id 0 are not equal. Loaded or saved instances compare by Id, so two objects for
            // row 5 are equal.
            if (obj is ReactionMix && KeyValue() != null && !isNew) 
            {
                return KeyValue().Equals(((ReactionMix)obj).KeyValue());
            }
            else 
            {
                return base.Equals(obj);
            }
        }
        /// <summary>
        /// Serves as a hash function for a particular type. 
        /// </summary>
        /// <returns>
        /// A hash code for the current <see cref="T:System.Object"/>.
        /// </returns>
        /// <filterpriority>2</filterpriority>
        public override int GetHashCode()
        {
            // Follows the same rule as Equals, hashing the Id for saved rows and the reference for
            // new ones, so equal objects share a hash. Adding a new instance to a hash set and
            // then saving it changes its hash.
            if (!isNew && KeyValue() != null) 
            {
                return KeyValue().GetHashCode();
            }
            else 
            {
                return base.GetHashCode();
            }
        }

        /// <summary>
        /// Returns an empty string instead of null when Name is not set, unlike ToString, which
        /// falls back to the type name.
        /// </summary>
        public string DescriptorValue() { return (Name == null) ? string.Empty : Name.ToString(); }
	    public string DescriptorColumn() { return "Name";}

        /// <summary>
        /// Static form of KeyName, usable without an instance.
        /// </summary>
        public static string GetKeyColumn() {return "Id";}
        public static string GetDescriptorColumn() { return "Name"; }
        #endregion
    }

}

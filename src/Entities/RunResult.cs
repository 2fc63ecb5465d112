/*
 * Maps one row of the RunResult table to an object that can load, insert, update and delete itself
 * through a SubSonic repository bound to a ROTOR_DB_dboDB database. Each instance creates its own
 * database and repository in its constructor, and Init then reads the table schema that every
 * column setter needs for dirty tracking. Column setters record changed columns in dirtyColumns
 * and raise PropertyChanged. Save picks Add or Update from the isNew flag, and Add clears the
 * dirty list once the insert is done. Static methods build a fresh repository per call, on the
 * default database when no connection string is given.
 */
using System;
using SubSonic.Schema;
using System.Data;
using SubSonic.SqlGeneration.Schema;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Common;
using SubSonic.DataProviders;
using System.Linq.Expressions;
using SubSonic.Repository;
using SubSonic.Extensions;
using SubSonic.Query;
using System.Linq;

namespace DataAccess.Entities
{
    /// <summary>
    /// A class which represents the RunResult table.
    /// </summary>
    public class RunResult : IBasicRecord, IActiveRecord, ILogRecord, INotifyPropertyChanged
    {
        #region Events
        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // The handler is copied to a local first, so a subscriber that detaches between the
            // null check and the call cannot turn the call into a null dereference.
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion

        #region State properties
        /// <summary>
        /// True from Init until Add succeeds or a static lookup marks a found row as existing. Save
        /// reads this flag to choose between insert and update.
        /// </summary>
        bool isNew;
        public bool IsNew()
        {
            return isNew;
        }
        /// <summary>
        /// The ignore attribute keeps this read-only mirror of isNew from being mapped as a table
        /// column.
        /// </summary>
        [SubSonicIgnore]
        public bool IsNewProperty { get { return isNew; } }
        public void SetIsNew(bool state)
        {
            isNew = state;
        }

        /// <summary>
        /// Set by the loading paths: the expression constructor, the static lookups and
        /// Load(IDataReader). Add also sets it after an insert.
        /// </summary>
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
        /// True once any column setter has recorded a change. Add empties the list; Update leaves
        /// it as it is.
        /// </summary>
        public bool IsDirty()
        {
            return dirtyColumns.Count > 0;
        }

        /// <summary>
        /// Holds each changed column at most once, because every setter checks by name before
        /// adding. The list is returned directly, so callers can change it.
        /// </summary>
        List<IColumn> dirtyColumns;
        public List<IColumn> GetDirtyColumns() { return dirtyColumns; }
        #endregion

        #region Columns struct
        public IList<IColumn> Columns { get { return tbl.Columns; } }
        #endregion

        /// <summary>
        /// Each instance owns its database object; the instance Update, Add, Save and Delete
        /// overloads that take no provider use its DataProvider.
        /// </summary>
        protected readonly ROTOR_DB_dboDB db;
        ITable tbl;
        IRepository<RunResult> repo;

        /// <summary>
        /// Must run before any column setter: every setter looks its column up in tbl and appends
        /// to dirtyColumns, and both would be null without this.
        /// </summary>
        void Init() {
            dirtyColumns = new List<IColumn>();

            tbl = repo.GetTable();            
            SetIsNew(true);
        }

        public RunResult(string connectionString, string providerName) {
            db = new ROTOR_DB_dboDB(connectionString, providerName);
            repo = new SubSonicRepository<RunResult>(db);
            Init();
        }
        public RunResult() {
            db = new ROTOR_DB_dboDB();
            repo = new SubSonicRepository<RunResult>(db);
            Init();
        }

        /// <summary>
        /// Loads the first row matching the expression into this instance. IsLoaded reports whether
        /// a row was found, while isNew keeps the true value Init gave it.
        /// </summary>
        public RunResult(Expression<Func<RunResult, bool>> expression)
            : this()
        {
            SetIsLoaded(repo.Load(this, expression));
        }
        /// <summary>
        /// A null or empty connection string selects the default database and ignores providerName.
        /// For example, GetRepo("", "") and GetRepo(null, "x") both give a repository on the
        /// default database.
        /// </summary>
        internal static IRepository<RunResult> GetRepo(string connectionString, string providerName)
        {
            ROTOR_DB_dboDB db;
            if (String.IsNullOrEmpty(connectionString))
            {
                db = new ROTOR_DB_dboDB();
            }
            else {
                db = new ROTOR_DB_dboDB(connectionString, providerName);
            }

            IRepository<RunResult> repo = new SubSonicRepository<RunResult>(db);
            return repo;
        }
        internal static IRepository<RunResult> GetRepo()
        {
            return GetRepo("", "");
        }
        /// <summary>
        /// Takes the first match and marks it loaded and not new, so a later Save updates it.
        /// Returns null when nothing matches; several matches are not an error, and only the first
        /// is returned.
        /// </summary>
        static RunResult SingleOrDefault(IRepository<RunResult> repo, Expression<Func<RunResult, bool>> expression)
        {
            RunResult item = repo.Find(expression).FirstOrDefault();
            if (item != null)
            {
                item.SetIsLoaded(true);
                item.SetIsNew(false);
                return item;
            }
            return null;
        }
        public static RunResult SingleOrDefault(Expression<Func<RunResult, bool>> expression)
        {
            var repo = GetRepo();
            return SingleOrDefault(repo, expression);
        }
        public static RunResult SingleOrDefault(Expression<Func<RunResult, bool>> expression, string connectionString, string providerName)
        {
            var repo = GetRepo(connectionString, providerName);
            return SingleOrDefault(repo, expression);
        }
        static RunResult SingleOrNew(IRepository<RunResult> repo, Expression<Func<RunResult, bool>> expression)
        {
            RunResult item = repo.Find(expression).FirstOrDefault();
            if (item != null)
            {
                item.SetIsLoaded(true);
                item.SetIsNew(false);
                return item;
            }
            // The fallback is built with the parameterless constructor, so it uses the default
            // database whatever repo was searched. None of the expression's values are copied into
            // it.
            // The overload that takes a connection string rebinds it to that database.
            item = new RunResult();
            return item;
        }
        public static RunResult SingleOrNew(Expression<Func<RunResult, bool>> expression)
        {
            var repo = GetRepo();
            return SingleOrNew(repo, expression);
        }
        public static RunResult SingleOrNew(Expression<Func<RunResult, bool>> expression, string connectionString, string providerName)
        {
            var repo = GetRepo(connectionString, providerName);
            RunResult single = SingleOrNew(repo, expression);
            // IsNew is true here only for the fallback object, because a row that was found has
            // just been marked not new.
            if (single.IsNew() && !String.IsNullOrEmpty(connectionString))
                single = new RunResult(connectionString, providerName);
            return single;
        }

        /// <summary>
        /// The expression is applied to the repository's queryable, so the check runs as a query
        /// rather than by loading every row.
        /// </summary>
        public static bool Exists(Expression<Func<RunResult, bool>> expression, string connectionString, string providerName)
        {
            return All(connectionString, providerName).Any(expression);
        }		
        public static bool Exists(Expression<Func<RunResult, bool>> expression)
        {
            return All().Any(expression);
        }
		/// <summary>
		/// ToList runs the query at once and returns a materialised list, unlike All, which hands
		/// back a deferred query.
		/// </summary>
		public static IList<RunResult> Find(Expression<Func<RunResult, bool>> expression)
        {
            var repo = GetRepo();
            return repo.Find(expression).ToList();
        }
        public static IList<RunResult> Find(Expression<Func<RunResult, bool>> expression, string connectionString, string providerName)
        {
            var repo = GetRepo(connectionString, providerName);
            return repo.Find(expression).ToList();
        }
        public static IQueryable<RunResult> All(string connectionString, string providerName)
        {
            return GetRepo(connectionString, providerName).GetAll();
        }
        public static IQueryable<RunResult> All()
        {
            return GetRepo().GetAll();
        }

        /// <summary>
        /// Paging and sorting are left entirely to the repository; these overloads only choose the
        /// database it is bound to.
        /// </summary>
        public static PagedList<RunResult> GetPaged(string sortBy, int pageIndex, int pageSize, string connectionString, string providerName)
        {
			return GetRepo(connectionString, providerName).GetPaged(sortBy, pageIndex, pageSize);
        }
        public static PagedList<RunResult> GetPaged(string sortBy, int pageIndex, int pageSize)
        {
			return GetRepo().GetPaged(sortBy, pageIndex, pageSize);
        }
        public static PagedList<RunResult> GetPaged(int pageIndex, int pageSize, string connectionString, string providerName)
        {
			return GetRepo(connectionString, providerName).GetPaged(pageIndex, pageSize);
        }
        public static PagedList<RunResult> GetPaged(int pageIndex, int pageSize)
        {
			return GetRepo().GetPaged(pageIndex, pageSize);
        }
		
		/// <summary>
		/// ReferenceEquals first makes two nulls equal. The casts to object keep the null checks
		/// from calling this operator again and recursing.
		/// </summary>
		public static bool operator ==(RunResult a, RunResult b)
		{
			if (ReferenceEquals(a, b))
				return true;

			if (((object)a == null) || ((object)b == null))
				return false;
				
			return a.Equals(b);
		}
		
        public static bool operator !=(RunResult a, RunResult b)
        {
            return !(a == b);
        }

		/// <summary>
		/// SetKeyValue finds the key property by reflection under this name, so it must match the
		/// property name exactly.
		/// </summary>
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
        	// Null and DBNull results are ignored and the current Id is kept. Any other value is
        	// converted to long and written through the Id setter, which marks Id dirty and raises
        	// PropertyChanged.
        	if (value != null && value != DBNull.Value)
				{
					var convertedValue = value.ChangeTypeTo<long>();
					GetType().GetProperty(KeyName()).SetValue(this, convertedValue, null);
				}
        }

        /// <summary>
        /// CreatedBy serves as the display text. When it is null, the default object text is
        /// returned instead.
        /// </summary>
        public override string ToString()
        {
            if (CreatedBy != null)
                return CreatedBy.ToString();

            return base.ToString();
        }
        /// <summary>
        /// Compares by key only when this instance is not new, so two loaded objects with Id 42 are
        /// equal. In other cases it falls back to reference equality.
        /// </summary>
        public override bool Equals(object obj)
        {
            if ((obj is RunResult) && (this.KeyValue() != null) && (!isNew))
                return this.KeyValue().Equals(((RunResult)obj).KeyValue());

            return base.Equals(obj);
        }

        /// <summary>
        /// Follows the same rule as Equals: once the instance is not new, the hash comes from the
        /// Id.
        /// </summary>
        public override int GetHashCode()
        {
            if (!isNew && KeyValue() != null)
                return KeyValue().GetHashCode();

            return base.GetHashCode();
        }
        /// <summary>
        /// Gives the same text as ToString, except that a null CreatedBy yields an empty string.
        /// </summary>
        public string DescriptorValue()
        {
            if (CreatedBy != null)
                return CreatedBy.ToString();
            else return string.Empty;
        }

        public string DescriptorColumn()
        {
            return "CreatedBy";
        }
        public static string GetKeyColumn()
        {
            return "Id";
        }
        public static string GetDescriptorColumn()
        {
            return "CreatedBy";
        }

        #region Foreign Keys
        private ReagentRepeat reagentRepeatDbColumn;
        public ReagentRepeat ReagentRepeat {
            get {
				// The nullable id decides whether a lookup runs. The cached object is fetched
				// again only when it is missing or its Id differs from the stored id, so repeated
				// reads with an unchanged id cost no query.
				if (idReagentRepeatDbColumn.HasValue && (reagentRepeatDbColumn == null || reagentRepeatDbColumn.Id != idReagentRepeatDbColumn)) {
					reagentRepeatDbColumn = ReagentRepeat.SingleOrDefault(x => x.Id == idReagentRepeatDbColumn);
				}
				return reagentRepeatDbColumn;
			}
			set {
				// Assigning null clears the id as well as the cache. Assigning an object copies
				// its Id, which marks IdReagentRepeat dirty.
				if(value == null) {
					IdReagentRepeat = null;
					reagentRepeatDbColumn = null;
				} else {
					IdReagentRepeat = value.Id;
					reagentRepeatDbColumn = value;
				}
			}
		}
		
        private DeviceTask taskDbColumn;
        public DeviceTask Task {
            get {
				// SingleOrDefault returns null when no task has this id, and then the cache stays
				// null, so each later read queries the database again.
				if (taskDbColumn == null || taskDbColumn.Id != idTaskDbColumn) {
					taskDbColumn = DeviceTask.SingleOrDefault(x => x.Id == idTaskDbColumn);
				}
				return taskDbColumn;
			}
			set {
				if(value == null) {
					// The id column is not nullable, so -1 is stored in place of null.
					IdTask = -1;
					taskDbColumn = null;
				} else {
					IdTask = value.Id;
					taskDbColumn = value;
				}
			}
		}
		
        private DeviceTaskMethodic taskMethodicDbColumn;
        public DeviceTaskMethodic TaskMethodic {
            get {
				// Uses the same cache rule as Task: a fresh lookup runs whenever the cache is
				// empty or out of step with IdTaskMethodic.
				if (taskMethodicDbColumn == null || taskMethodicDbColumn.Id != idTaskMethodicDbColumn) {
					taskMethodicDbColumn = DeviceTaskMethodic.SingleOrDefault(x => x.Id == idTaskMethodicDbColumn);
				}
				return taskMethodicDbColumn;
			}
			set {
				if(value == null) {
					IdTaskMethodic = -1;
					taskMethodicDbColumn = null;
				} else {
					IdTaskMethodic = value.Id;
					taskMethodicDbColumn = value;
				}
			}
		}
		
        public IQueryable<RunResultSet> RunResultSets {
            get
            {
				// Each access builds a new repository on the default database and returns a
				// deferred query. The lambda reads this instance's idDbColumn, so the Id at the
				// moment the query runs is the one used.
				var repo = RunResultSet.GetRepo();
				return repo.GetAll().Where(items => items.IdResult == idDbColumn);
            }
        }
		#endregion
        
		#region Columns properties		
		
        long idDbColumn;
        [SubSonicPrimaryKey]
        public long Id
        {
            get { return this.idDbColumn; }
            set
            {
                // Unchanged values are skipped, so assigning the same value neither marks the
                // column dirty nor raises PropertyChanged. Every column property below follows
                // this same pattern.
                if (this.idDbColumn != value)
                {
                    idDbColumn = value;
                    // SingleOrDefault throws if the schema holds two columns with this name; when
                    // the column is absent, only the field and the event are updated.
                    var col = tbl.Columns.SingleOrDefault(x => x.Name == "Id");
                    if (col != null)
                    {
                        var dirty = GetDirtyColumns();
                        // The check goes by name, so setting Id to 5 and then 7 leaves a single Id
                        // entry in the dirty list.
                        if(!dirty.Any(x => x.Name == col.Name))
                            GetDirtyColumns().Add(col);
                    }
                    OnPropertyChanged("Id");
                }
            }
        }
		
        long idTaskMethodicDbColumn;
        public long IdTaskMethodic
        {
            get { return this.idTaskMethodicDbColumn; }
            set
            {
                if (this.idTaskMethodicDbColumn != value)
                {
                    idTaskMethodicDbColumn = value;
                    var col = tbl.Columns.SingleOrDefault(x => x.Name == "IdTaskMethodic");
                    if (col != null)
                    {
                        var dirty = GetDirtyColumns();
                        if(!dirty.Any(x => x.Name == col.Name))
                            GetDirtyColumns().Add(col);
                    }
                    OnPropertyChanged("IdTaskMethodic");
                }
            }
        }
		
        long idTaskDbColumn;
        public long IdTask
        {
            get { return this.idTaskDbColumn; }
            set
            {
                if (this.idTaskDbColumn != value)
                {
                    idTaskDbColumn = value;
                    var col = tbl.Columns.SingleOrDefault(x => x.Name == "IdTask");
                    if (col != null)
                    {
                        var dirty = GetDirtyColumns();
                        if(!dirty.Any(x => x.Name == col.Name))
                            GetDirtyColumns().Add(col);
                    }
                    OnPropertyChanged("IdTask");
                }
            }
        }
		
        DateTime createdOnDbColumn;
        public DateTime CreatedOn
        {
            get { return this.createdOnDbColumn; }
            set
            {
                if (this.createdOnDbColumn != value)
                {
                    createdOnDbColumn = value;
                    var col = tbl.Columns.SingleOrDefault(x => x.Name == "CreatedOn");
                    if (col != null)
                    {
                        var dirty = GetDirtyColumns();
                        if(!dirty.Any(x => x.Name == col.Name))
                            GetDirtyColumns().Add(col);
                    }
                    OnPropertyChanged("CreatedOn");
                }
            }
        }
		
        DateTime modifiedOnDbColumn;
        public DateTime ModifiedOn
        {
            get { return this.modifiedOnDbColumn; }
            set
            {
                if (this.modifiedOnDbColumn != value)
                {
                    modifiedOnDbColumn = value;
                    var col = tbl.Columns.SingleOrDefault(x => x.Name == "ModifiedOn");
                    if (col != null)
                    {
                        var dirty = GetDirtyColumns();
                        if(!dirty.Any(x => x.Name == col.Name))
                            GetDirtyColumns().Add(col);
                    }
                    OnPropertyChanged("ModifiedOn");
                }
            }
        }
		
        string createdByDbColumn;
        [SubSonicStringLength(255)]
        public string CreatedBy
        {
            get { return this.createdByDbColumn; }
            set
            {
                // String comparison here is by value, so assigning an equal string does not mark
                // the column dirty.
                if (this.createdByDbColumn != value)
                {
                    createdByDbColumn = value;
                    var col = tbl.Columns.SingleOrDefault(x => x.Name == "CreatedBy");
                    if (col != null)
                    {
                        var dirty = GetDirtyColumns();
                        if(!dirty.Any(x => x.Name == col.Name))
                            GetDirtyColumns().Add(col);
                    }
                    OnPropertyChanged("CreatedBy");
                }
            }
        }
		
        string modifiedByDbColumn;
        [SubSonicStringLength(255)]
        public string ModifiedBy
        {
            get { return this.modifiedByDbColumn; }
            set
            {
                if (this.modifiedByDbColumn != value)
                {
                    modifiedByDbColumn = value;
                    var col = tbl.Columns.SingleOrDefault(x => x.Name == "ModifiedBy");
                    if (col != null)
                    {
                        var dirty = GetDirtyColumns();
                        if(!dirty.Any(x => x.Name == col.Name))
                            GetDirtyColumns().Add(col);
                    }
                    OnPropertyChanged("ModifiedBy");
                }
            }
        }
		
        long? idReagentRepeatDbColumn;
        public long? IdReagentRepeat
        {
            get { return this.idReagentRepeatDbColumn; }
            set
            {
                // Comparing two nullables: null to null counts as unchanged, and null to 3 counts
                // as a change.
                if (this.idReagentRepeatDbColumn != value)
                {
                    idReagentRepeatDbColumn = value;
                    var col = tbl.Columns.SingleOrDefault(x => x.Name == "IdReagentRepeat");
                    if (col != null)
                    {
                        var dirty = GetDirtyColumns();
                        if(!dirty.Any(x => x.Name == col.Name))
                            GetDirtyColumns().Add(col);
                    }
                    OnPropertyChanged("IdReagentRepeat");
                }
            }
        }
		#endregion
        #region Update/Insert/Delete/Load
        public DbCommand GetUpdateCommand()
        {
            //if there isn't any change to modified on, change it.
            if (!dirtyColumns.Any(x => x.Name.ToLower() == "modifiedon"))
            {
                ModifiedOn = DateTime.Now;
            }
            var q = this.ToUpdateQuery(db.Provider);
            return q.GetCommand().ToDbCommand();
        }
        public DbCommand GetInsertCommand()
        {
            var q = this.ToInsertQuery(db.Provider);
            return q.GetCommand().ToDbCommand();
        }

        public DbCommand GetDeleteCommand()
        {
            var q = this.ToDeleteQuery(db.Provider);
            return q.GetCommand().ToDbCommand();
        }
        
        public void Update()
        {
            this.Update(this.db.DataProvider);
        }

        /// <summary>
        /// Passes the collection to the repository on the default database; none of the ModifiedBy
        /// or ModifiedOn stamping done by the instance Update runs here.
        /// </summary>
        public static void Update(IEnumerable<RunResult> collection)
        {
            
            GetRepo().Update(collection);
        }
        public void Update(IDataProvider provider)
        {
            // A ModifiedBy that was set already, for example by Update(username), is kept.
            // ModifiedOn is always reset to the current time.
            if (String.IsNullOrEmpty(ModifiedBy)) ModifiedBy = Environment.UserInfo;
            ModifiedOn = DateTime.Now;

            // Setting ModifiedOn just above marks it dirty whenever the new time differs from the
            // stored one, so this count is usually above zero by now.
            if (dirtyColumns.Count > 0)
            {
                repo.Update(this, provider);
            }
        }
        public void Add()
        {
            this.Add(db.DataProvider);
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
            // DateTime.MinValue is the default of an unset DateTime, so only a CreatedOn the
            // caller never assigned is replaced with the current time.
            if (CreatedOn == DateTime.MinValue)
                CreatedOn = DateTime.Now;

            if (String.IsNullOrEmpty(CreatedBy))
                CreatedBy = Environment.UserInfo;

            ModifiedOn = DateTime.Now;

            if (String.IsNullOrEmpty(ModifiedBy))
                ModifiedBy = Environment.UserInfo;

            
                // The key the repository returns is written through the Id setter, which marks Id
                // dirty. Clearing the list afterwards drops that mark together with the columns
                // that were just inserted.
                SetKeyValue(repo.Add(this, provider));
                dirtyColumns.Clear();

            // From here on Save takes the update branch for this instance.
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
            Save(this.db.DataProvider);
        }
        /// <summary>
        /// The choice follows isNew, so calling Save twice on a new object inserts once and then
        /// updates.
        /// </summary>
        public void Save(IDataProvider provider)
        {
            if (isNew)
            {
                Add(provider);
            }
            else
            {
                Update(provider);
            }
        }
        /// <summary>
        /// Each branch stamps the given user, as CreatedBy on insert or ModifiedBy on update, and
        /// then uses this instance's own provider.
        /// </summary>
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
        public void Save(string username, IDataProvider provider)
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

        #region Delete
        /// <summary>
        /// Deletes by the current Id and returns the count from the repository. isNew and isLoaded
        /// are left unchanged.
        /// </summary>
        public int Delete(IDataProvider provider)
        {
            int res = repo.Delete(KeyValue(), provider);
            return res;
        }
        /// <summary>
        /// Uses the instance's own provider and discards the count that the provider overload
        /// returns.
        /// </summary>
        public void Delete()
        {
            Delete(this.db.DataProvider);
        }

        /// <summary>
        /// Removes every row matching the expression, on the default database only, and returns the
        /// repository's count.
        /// </summary>
        public static int Delete(Expression<Func<RunResult, bool>> expression)
        {
            IRepository<RunResult> repo = GetRepo();
            return repo.DeleteMany(expression);
        }
        #endregion

        public void Load(IDataReader rdr)
        {
            Load(rdr, true);
        }

        /// <summary>
        /// Only the reader's next row is read. When there is no row, isLoaded becomes false and
        /// isNew keeps its value.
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
                    // Resets the loaded flag before rethrowing, so a half-filled object does not
                    // report itself as loaded.
                    isLoaded = false;
                    throw;
                }
            }
            else
            { //No records
                isLoaded = false;
            }

            // Runs after both the row branch and the empty branch, so the reader is disposed
            // whether or not a row was found.
            if (closeReader)
                rdr.Dispose();
        }
        #endregion
    }
}

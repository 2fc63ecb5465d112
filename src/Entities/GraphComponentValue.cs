/*
 * Maps one table row to an active-record object with X and Y values, the stored ids of a
 * DeviceTaskMethodic and a GraphComponent, and created and modified stamps, using the SubSonic
 * repository library. Static methods build a repository, on either a default database or a given
 * connection string and provider, and use it to query, page, test for, or delete rows. Instance
 * methods insert, update or delete the row the object holds. Each instance carries isNew and
 * isLoaded flags and a list of dirty columns: property setters add to that list, and Add and
 * Update clear it after writing. Save chooses Add or Update from isNew, so the load paths must set
 * that flag correctly.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using SubSonic;
using SubSonic.Extensions;
using SubSonic.Repository;
using SubSonic.DataProviders;

namespace DataAccess.Entities
{
	public class GraphComponentValue : IBasicRecord, SubSonic.Schema.IActiveRecord, ILogRecord, System.ComponentModel.INotifyPropertyChanged
	{
#region         Event Handling
		/// <summary>
		/// Raised by every column property setter, and only when the assigned value differs from
		/// the stored one.
		/// </summary>
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string propertyName) 
        {
            // With no subscribers the event field is null, so the early return avoids a null
            // invocation.
            if (PropertyChanged == null) return;
            PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
#endregion
		
#region         Load/Init/Default
		/// <summary>
		/// Starts true from Init and becomes false after a successful load or Add; Save and Equals
		/// both branch on it.
		/// </summary>
		public bool IsNew()
		{
			return isNew;
		}
        /// <summary>
        /// Marked so SubSonic leaves it out of the generated table schema, since it only mirrors
        /// the in-memory isNew flag.
        /// </summary>
        [SubSonic.SqlGeneration.Schema.SubSonicIgnore]
		public bool IsNewProperty {
			get {
				return isNew;
			}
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
		
		public bool IsDirty() {
			// True once any setter has recorded a changed column, and false again after Add, or
			// after an Update that wrote.
			return dirtyColumns.Count > 0;
		}
		public List<SubSonic.Schema.IColumn> GetDirtyColumns() {
			// Returns the live list, not a copy, so anything a caller adds or removes changes what
			// IsDirty reports.
			return dirtyColumns;
		}
		
		public IList<SubSonic.Schema.IColumn> Columns
		{
			// The table's column list, fetched in Init; the setters search it by column name to
			// decide what to mark dirty.
			get{return tbl.Columns;}
		}

		/// <summary>
		/// Must run after repo is assigned, because tbl comes from repo.GetTable(), and before any
		/// setter, because the setters write into dirtyColumns.
		/// </summary>
		private void Init()
		{
			dirtyColumns = new List<SubSonic.Schema.IColumn>();
			tbl = repo.GetTable();
			SetIsNew(true);
		}
		/// <summary>
		/// Binds this instance to the given connection, so Save, Update, Add and Delete on it go to
		/// that database rather than the default one.
		/// </summary>
		public GraphComponentValue(string connectionString, string providerName) {
			db = new ROTOR_DB_dboDB(connectionString, providerName);
			repo = new SubSonicRepository<GraphComponentValue>(db);
			Init();
		}
		internal static IRepository<GraphComponentValue> GetRepo(string connectionString, string providerName)
		{
			// A null or empty connection string selects the parameterless database, and
			// providerName is then ignored; GetRepo() relies on this by passing two empty strings.
			var db = String.IsNullOrEmpty(connectionString)
				? new ROTOR_DB_dboDB()
				: new ROTOR_DB_dboDB(connectionString, providerName);
			return new SubSonicRepository<GraphComponentValue>(db);
		}
		internal static IRepository<GraphComponentValue> GetRepo()
		{
			return GetRepo("", "");
		}
		/// <summary>
		/// Binds to the database the parameterless ROTOR_DB_dboDB constructor chooses; the static
		/// helpers that take no connection arguments use the same one.
		/// </summary>
		public GraphComponentValue() {
			db = new ROTOR_DB_dboDB();
			repo = new SubSonicRepository<GraphComponentValue>(db);
			Init();
		}

		/// <summary>
		/// Runs the default constructor first, so repo and dirtyColumns exist before repo.Load
		/// fills this object with the first row that matches the expression.
		/// </summary>
		public GraphComponentValue(Expression<Func<GraphComponentValue, bool>> expression)
			: this() 
		{
			SetIsLoaded(repo.Load<GraphComponentValue>(this, expression));
			// If nothing matched, isNew stays true, so a later Save inserts a new row instead of
			// updating one.
			if (isLoaded) {
				SetIsNew(false);
			}
		}

		/// <summary>
		/// Shared by both public overloads; the only difference between them is which repository is
		/// passed in.
		/// </summary>
		private static GraphComponentValue SingleOrDefault(IRepository<GraphComponentValue> repo, Expression<Func<GraphComponentValue, bool>> expression)
		{
			var result = repo.Find(expression) .FirstOrDefault();
			if (result != null) {
				// Flags the result as loaded and not new, so that a later Save updates the row and
				// Equals compares by key.
				result.SetIsLoaded(true);
				result.SetIsNew(false);
				return result;
			}
			return null;
		}
    	/// <summary>
		/// Returns a single object matching a query argument
		/// </summary>
		/// <param name="expression">The expression</param>
		/// <returns>GraphComponentValue</returns>
        public static GraphComponentValue SingleOrDefault(Expression<Func<GraphComponentValue, bool>> expression) {
	        var repo = GetRepo();
			return SingleOrDefault(repo, expression);
        }
    	/// <summary>
		/// Returns a single object matching a query argument
		/// </summary>
		/// <param name="expression">The expression</param>
		/// <param name="connectionString">Name of the connection string.</param>
		/// <param name="providerName">Name of the provider.</param>
		/// <returns>GraphComponentValue</returns>
        public static GraphComponentValue SingleOrDefault(Expression<Func<GraphComponentValue, bool>> expression, string connectionString, string providerName) {
			var repo = GetRepo(connectionString, providerName);
			return SingleOrDefault(repo, expression);
		}
		
		/// <summary>
		/// Unlike SingleOrDefault, it never returns null: when nothing matches, it returns a blank
		/// instance from the parameterless constructor.
		/// </summary>
		private static GraphComponentValue SingleOrNew(IRepository<GraphComponentValue> repo, Expression<Func<GraphComponentValue, bool>> expression)
		{
            var result = repo.Find(expression).FirstOrDefault();
			if (result != null) {
				result.SetIsLoaded(true);
				result.SetIsNew(false);
			} else {
				// The blank instance is bound to the default database whatever repository was
				// queried, and none of its fields come from the expression.
				result = new GraphComponentValue();
			}
			return result;
		}
    	/// <summary>
		/// Returns a single object matching a query argument, or a new object with the same argument
		/// </summary>
		/// <param name="expression">The expression</param>
		/// <returns>GraphComponentValue</returns>
        public static GraphComponentValue SingleOrNew(Expression<Func<GraphComponentValue, bool>> expression) {
			var repo = GetRepo();
			return SingleOrNew(repo, expression);
        }
    	/// <summary>
		/// Returns a single object matching a query argument, or a new object with the same argument
		/// </summary>
		/// <param name="expression">The expression</param>
		/// <param name="connectionString">Name of the connection string.</param>
		/// <param name="providerName">Name of the provider.</param>
		/// <returns>GraphComponentValue</returns>
        public static GraphComponentValue SingleOrNew(Expression<Func<GraphComponentValue, bool>> expression, string connectionString, string providerName)
        {
			var repo = GetRepo(connectionString, providerName);
			GraphComponentValue single = SingleOrNew(repo, expression);
			// A blank result from the helper is bound to the default database, so it is replaced
			// with one bound to the requested connection; a found row is kept as it is.
			if (single.IsNew() && !String.IsNullOrEmpty(connectionString))
				single = new GraphComponentValue(connectionString, providerName);
			return single;
        }
    	/// <summary>
		/// Checks whether if entity exists matching a query argument
		/// </summary>
		/// <param name="expression">The expression</param>
		/// <param name="connectionString">Name of the connection string.</param>
		/// <param name="providerName">Name of the provider.</param>
		/// <returns>bool</returns>
    	public static bool Exists(Expression<Func<GraphComponentValue, bool>> expression, string connectionString, string providerName) {
			// Composes Any onto the queryable from All, so the test runs as a query on the given
			// connection and does not load every row first.
			return All(connectionString, providerName).Any(expression);
		}
    	/// <summary>
		/// Checks whether if entity exists matching a query argument
		/// </summary>
		/// <param name="expression">The expression</param>
		/// <returns>bool</returns>
    	public static bool Exists(Expression<Func<GraphComponentValue, bool>> expression) {
			return All().Any(expression);
		}
    	/// <summary>
		/// Returns an IList representing the result of the lamda expression
		/// </summary>
		/// <param name="expression">The expression</param>
		/// <returns>IList<GraphComponentValue></returns>
		public static IList<GraphComponentValue> Find(Expression<Func<GraphComponentValue, bool>> expression)
		{
			var repo = GetRepo();
			// ToList runs the query right away and returns a detached list; the items it holds are
			// not passed through SetIsLoaded or SetIsNew here.
			return repo.Find(expression).ToList();
		}
    	/// <summary>
		/// Returns an IList representing the result of the lamda expression
		/// </summary>
		/// <param name="expression">The expression</param>
		/// <param name="connectionString">Name of the connection string.</param>
		/// <param name="providerName">Name of the provider.</param>
		/// <returns>IList<GraphComponentValue></returns>
		public static IList<GraphComponentValue> Find(Expression<Func<GraphComponentValue, bool>> expression, string connectionString, string providerName)
		{
			var repo = GetRepo(connectionString, providerName);
			return repo.Find(expression).ToList();
		}
		
		/// <summary>
		/// Returns an IQueryable of all items
		/// </summary>
		/// <returns>IQueryable<GraphComponentValue></returns>
		public static IQueryable<GraphComponentValue> All(string connectionString, string providerName) {
			// Returns a query that has not run yet, so callers can add Where, OrderBy or Take
			// before it executes.
			return GetRepo(connectionString, providerName).GetAll();
		}

		/// <summary>
		/// Returns an IQueryable of all items
		/// </summary>
		/// <returns>IQueryable<GraphComponentValue></returns>
        public static IQueryable<GraphComponentValue> All() {
            return GetRepo().GetAll();
        }

        /// <summary>
		/// Returns a paged collection.
		/// </summary>
		/// <param name="sortBy">Sort by clause. Commonly the column name to sort on.</param>
		/// <param name="pageIndex">Index of the page.</param>
		/// <param name="pageSize">Size of the page.</param>
		/// <param name="connectionString">Name of the connection string.</param>
		/// <param name="providerName">Name of the provider.</param>
		/// <returns>IPagedResult<GraphComponentValue></returns>
        public static SubSonic.Schema.PagedList<GraphComponentValue> GetPaged(string sortBy, int pageIndex, int pageSize, string connectionString, string providerName) {
            // Sorting, page index and page size are passed straight to SubSonic's GetPaged; this
            // class does not check their ranges.
            return GetRepo(connectionString, providerName).GetPaged(sortBy, pageIndex, pageSize);
        }

        /// <summary>
		/// Returns a paged collection.
		/// </summary>
		/// <param name="sortBy">Sort by clause. Commonly the column name to sort on.</param>
		/// <param name="pageIndex">Index of the page.</param>
		/// <param name="pageSize">Size of the page.</param>
		/// <returns>IPagedResult<GraphComponentValue></returns>
        public static SubSonic.Schema.PagedList<GraphComponentValue> GetPaged(string sortBy, int pageIndex, int pageSize) {
            return GetRepo().GetPaged(sortBy, pageIndex, pageSize);
        }

        /// <summary>
		/// Returns a paged collection.
		/// </summary>
		/// <param name="pageIndex">Index of the page.</param>
		/// <param name="pageSize">Size of the page.</param>
		/// <param name="connectionString">Name of the connection string.</param>
		/// <param name="providerName">Name of the provider.</param>
		/// <returns>IPagedResult<GraphComponentValue></returns>
        public static SubSonic.Schema.PagedList<GraphComponentValue> GetPaged(int pageIndex, int pageSize, string connectionString, string providerName) {
            // This overload gives no sort column and leaves the ordering to the repository's
            // GetPaged.
            return GetRepo(connectionString, providerName).GetPaged(pageIndex, pageSize);
        }

        /// <summary>
		/// Returns a paged collection.
		/// </summary>
		/// <param name="pageIndex">Index of the page.</param>
		/// <param name="pageSize">Size of the page.</param>
		/// <returns>IPagedResult<GraphComponentValue></returns>
        public static SubSonic.Schema.PagedList<GraphComponentValue> GetPaged(int pageIndex, int pageSize) {
            return GetRepo().GetPaged(pageIndex, pageSize);
        }
		#endregion

        #region ifActiveRecord
        #region Operators
        /// <summary>
		/// Compares 2 records
		/// </summary>
		/// <param name="a">The GraphComponentValue to compare</param>
		/// <param name="b">The <see cref="System.Object" /> to compare to this instance.</param>
		/// <returns>
		///   <c>true</c> if the specified <see cref="System.Object" /> is equal to this instance; otherwise, <c>false</c>.
		/// </returns>
        public static bool operator ==(GraphComponentValue a, GraphComponentValue b)
        {
            // Covers the same instance and two nulls, both of which count as equal.
            if (ReferenceEquals(a, b))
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
		/// Compares 2 records
		/// </summary>
		/// <param name="a">The a.</param>
		/// <param name="b">The b.</param>
		/// <returns>
		///   <c>true</c> if [is not equal to] the specified a; otherwise, <c>false</c>.
		/// </returns>
        public static bool operator !=(GraphComponentValue a, GraphComponentValue b)
        {
            return !(a == b);
        }
        #endregion

        #region Primary Key Methods
        /// <summary>
        /// Must match the key property's name exactly, because SetKeyValue finds the property by
        /// this string through reflection.
        /// </summary>
        public string KeyName()
        {
            return "Id";
        }
        public object KeyValue()
        {
            // Returns Id boxed as a long, so it is never null, even when Id is still 0 on an
            // unsaved record.
            return Id;
        }
        /// <summary>
        /// Used by Add to store the key that the insert returned; a null or DBNull value leaves Id
        /// unchanged.
        /// </summary>
        public void SetKeyValue(object value) {
            if (value != null && value != DBNull.Value) {
                // Converts whatever type the provider returned, such as a decimal or int identity
                // value, to the long that the Id property needs.
                var settable = value.ChangeTypeTo<long>();
                // Setting the value through the Id property, and not the field, marks the Id
                // column dirty and raises PropertyChanged.
                this.GetType().GetProperty(this.KeyName()).SetValue(this, settable, null);
            }
        }
		#endregion

        #region ToString
        public override string ToString()
        {
            // Uses the descriptor column CreatedBy as the display text; when it is null, the base
            // object text, the type name, is used.
            if(CreatedBy != null) {
                return CreatedBy.ToString();
            }
            return base.ToString();
        }
		#endregion
        #region Equality and GetHashCode methods
        public override bool Equals(object obj)
        {
            // Key comparison only applies to records that are not new, so two unsaved records with
            // Id 0 are still told apart by reference.
            if(obj is GraphComponentValue && this.KeyValue() != null && !isNew)
            {
                return this.KeyValue().Equals(((GraphComponentValue)obj).KeyValue());
            }

            // A new record, or an object that is not a GraphComponentValue, falls back to
            // reference equality.
            return base.Equals(obj);
        }
        public override int GetHashCode()
        {
            // The hash follows the same rule as Equals, so it changes from reference-based to
            // key-based when Add or a load clears isNew.
            if(!isNew && this.KeyValue() != null)
            {
                return this.KeyValue().GetHashCode();
            }

            return base.GetHashCode();
        }
        #endregion

		#region IDescribable Members
		public string DescriptorValue()
        {
            // Same text as ToString, except that a null CreatedBy gives an empty string instead of
            // the type name.
            if(CreatedBy != null) {
                return CreatedBy.ToString();
            }
			return string.Empty;
		}

		public string DescriptorColumn()
		{
			return "CreatedBy";
		}
		/// <summary>
		/// Static forms of KeyName and DescriptorColumn, for callers that have no instance.
		/// </summary>
		public static string GetKeyColumn()
		{
			return "Id";
		}
		public static string GetDescriptorColumn()
		{
			return "CreatedBy";
		}
		#endregion
        #endregion
        #region object properties
		/// <summary>
		/// True from construction until a load or Add; Save branches on it to choose between insert
		/// and update.
		/// </summary>
		private bool isNew;
		private bool isLoaded;
		/// <summary>
		/// Filled by the property setters with at most one entry per column name, and cleared by
		/// Add and by Update.
		/// </summary>
		private List<SubSonic.Schema.IColumn> dirtyColumns;
		/// <summary>
		/// Chosen by the constructor; the parameterless Update, Add, Save and Delete all use its
		/// DataProvider.
		/// </summary>
		protected readonly ROTOR_DB_dboDB db;
		private SubSonic.Schema.ITable tbl;
		private SubSonic.Repository.IRepository<GraphComponentValue> repo;
		
		/// <summary>
		/// Cached related object, checked against idDeviceTaskMethodicDbColumn on every get so that
		/// it cannot go stale.
		/// </summary>
		private DeviceTaskMethodic deviceTaskMethodicDbColumn;
		private GraphComponent graphComponentDbColumn;
		private long idDbColumn;
		private long idDeviceTaskMethodicDbColumn;
		private long idGraphComponentDbColumn;
		private double xDbColumn;
		private double yDbColumn;
		private System.DateTime createdOnDbColumn;
		private string createdByDbColumn;
		private System.DateTime modifiedOnDbColumn;
		private string modifiedByDbColumn;
		
		public DeviceTaskMethodic DeviceTaskMethodic { 
			get {
				// Queries again whenever the cache is empty or its Id no longer matches the stored
				// foreign key. If no row matches, the cache stays null and every get queries
				// again.
				if (deviceTaskMethodicDbColumn == null || deviceTaskMethodicDbColumn.Id != idDeviceTaskMethodicDbColumn) {
					deviceTaskMethodicDbColumn = DeviceTaskMethodic.SingleOrDefault(x => x.Id == idDeviceTaskMethodicDbColumn);
				}
				return deviceTaskMethodicDbColumn;
			}
			set {
			    // Clearing the link stores -1 as the foreign key, which marks IdDeviceTaskMethodic
			    // dirty if the value changed.
			    if (value == null) {IdDeviceTaskMethodic = -1L; deviceTaskMethodicDbColumn = null;}
			    else {
			        // Assigns through the property, not the field, so the foreign key column is
			        // marked dirty and the cache then matches the key.
			        IdDeviceTaskMethodic = value.Id;
					deviceTaskMethodicDbColumn = value;
				}
			}
		}
		
		/// <summary>
		/// Works like DeviceTaskMethodic: a cached GraphComponent, checked against
		/// idGraphComponentDbColumn on every get.
		/// </summary>
		public GraphComponent GraphComponent { 
			get {
				if (graphComponentDbColumn == null || graphComponentDbColumn.Id != idGraphComponentDbColumn) {
					// Reloads when the cache is empty or points at a different Id; a key with no
					// matching row leaves the cache null and queries again on the next get.
					graphComponentDbColumn = GraphComponent.SingleOrDefault(x => x.Id == idGraphComponentDbColumn);
				}
				return graphComponentDbColumn;
			}
			set {
			    // Clearing stores -1 as the foreign key; setting an object copies its Id and
			    // caches the object itself.
			    if (value == null) {IdGraphComponent = -1L; graphComponentDbColumn = null;}
			    else {
			        IdGraphComponent = value.Id;
					graphComponentDbColumn = value;
				}
			}
		}
		[SubSonic.SqlGeneration.Schema.SubSonicPrimaryKey]
		public long Id { 
		    get {
		        return idDbColumn;
			}
			set {
				// Every column setter follows this pattern: do nothing when the value is
				// unchanged, otherwise record the column once, store the value and notify.
				if (idDbColumn != value){
				    // SingleOrDefault on the table's columns gives null when no column has this
				    // name, and then the change is stored without being recorded as dirty.
				    var col = this.Columns.SingleOrDefault(x => x.Name == "Id");
					if (col != null) {
						// The check by name keeps the list to one entry per column, so setting Id
						// from 1 to 2 to 3 adds it only once.
						var isChanged = GetDirtyColumns().Any(x => x.Name == col.Name);
						if (!isChanged) {
							GetDirtyColumns().Add(col);
						}
					}
				    idDbColumn = value;
               		OnPropertyChanged("Id");
				}
			}
		}
		public long IdDeviceTaskMethodic { 
		    get {
		        return idDeviceTaskMethodicDbColumn;
			}
			set {
				if (idDeviceTaskMethodicDbColumn != value){
				    var col = this.Columns.SingleOrDefault(x => x.Name == "IdDeviceTaskMethodic");
					if (col != null) {
						var isChanged = GetDirtyColumns().Any(x => x.Name == col.Name);
						if (!isChanged) {
							GetDirtyColumns().Add(col);
						}
					}
				    // Add and Update both check this list, so a foreign key set here is written by
				    // the next Save.
				    idDeviceTaskMethodicDbColumn = value;
               		OnPropertyChanged("IdDeviceTaskMethodic");
				}
			}
		}
		public long IdGraphComponent { 
		    get {
		        return idGraphComponentDbColumn;
			}
			set {
				if (idGraphComponentDbColumn != value){
				    var col = this.Columns.SingleOrDefault(x => x.Name == "IdGraphComponent");
					if (col != null) {
						var isChanged = GetDirtyColumns().Any(x => x.Name == col.Name);
						if (!isChanged) {
							GetDirtyColumns().Add(col);
						}
					}
				    idGraphComponentDbColumn = value;
               		OnPropertyChanged("IdGraphComponent");
				}
			}
		}
		public double X { 
		    get {
		        return xDbColumn;
			}
			set {
				// A plain double comparison, so any change in value, however small, marks X dirty.
				if (xDbColumn != value){
				    var col = this.Columns.SingleOrDefault(x => x.Name == "X");
					if (col != null) {
						var isChanged = GetDirtyColumns().Any(x => x.Name == col.Name);
						if (!isChanged) {
							GetDirtyColumns().Add(col);
						}
					}
				    xDbColumn = value;
               		OnPropertyChanged("X");
				}
			}
		}
		public double Y { 
		    get {
		        return yDbColumn;
			}
			set {
				if (yDbColumn != value){
				    var col = this.Columns.SingleOrDefault(x => x.Name == "Y");
					if (col != null) {
						var isChanged = GetDirtyColumns().Any(x => x.Name == col.Name);
						if (!isChanged) {
							GetDirtyColumns().Add(col);
						}
					}
				    yDbColumn = value;
               		OnPropertyChanged("Y");
				}
			}
		}
		public System.DateTime CreatedOn { 
		    get {
		        return createdOnDbColumn;
			}
			set {
				// Add checks this value against DateTime.MinValue, the default for a new record,
				// to decide whether to stamp the creation time.
				if (createdOnDbColumn != value){
				    var col = this.Columns.SingleOrDefault(x => x.Name == "CreatedOn");
					if (col != null) {
						var isChanged = GetDirtyColumns().Any(x => x.Name == col.Name);
						if (!isChanged) {
							GetDirtyColumns().Add(col);
						}
					}
				    createdOnDbColumn = value;
               		OnPropertyChanged("CreatedOn");
				}
			}
		}
		[SubSonic.SqlGeneration.Schema.SubSonicStringLength(255)]
		public string CreatedBy { 
		    get {
		        return createdByDbColumn;
			}
			set {
				// Uses string inequality, so setting the same text again does nothing, but
				// changing between null and empty marks the column dirty.
				if (createdByDbColumn != value){
				    var col = this.Columns.SingleOrDefault(x => x.Name == "CreatedBy");
					if (col != null) {
						var isChanged = GetDirtyColumns().Any(x => x.Name == col.Name);
						if (!isChanged) {
							GetDirtyColumns().Add(col);
						}
					}
				    createdByDbColumn = value;
               		OnPropertyChanged("CreatedBy");
				}
			}
		}
		public System.DateTime ModifiedOn { 
		    get {
		        return modifiedOnDbColumn;
			}
			set {
				if (modifiedOnDbColumn != value){
				    var col = this.Columns.SingleOrDefault(x => x.Name == "ModifiedOn");
					if (col != null) {
						var isChanged = GetDirtyColumns().Any(x => x.Name == col.Name);
						if (!isChanged) {
							GetDirtyColumns().Add(col);
						}
					}
				    modifiedOnDbColumn = value;
               		OnPropertyChanged("ModifiedOn");
				}
			}
		}
		[SubSonic.SqlGeneration.Schema.SubSonicStringLength(255)]
		public string ModifiedBy { 
		    get {
		        return modifiedByDbColumn;
			}
			set {
				if (modifiedByDbColumn != value){
				    // Add and Update fill this from Environment.UserInfo only when it is null or
				    // empty, so a value set here first is kept.
				    var col = this.Columns.SingleOrDefault(x => x.Name == "ModifiedBy");
					if (col != null) {
						var isChanged = GetDirtyColumns().Any(x => x.Name == col.Name);
						if (!isChanged) {
							GetDirtyColumns().Add(col);
						}
					}
				    modifiedByDbColumn = value;
               		OnPropertyChanged("ModifiedBy");
				}
			}
		}
		
#endregion

#region DB
        #region Update Commands
        public System.Data.Common.DbCommand GetUpdateCommand(){
            // Stamps ModifiedOn only when the caller has not already changed it; the name is
            // compared in lower case, so the column's casing does not matter.
            if (!dirtyColumns.Any(x => x.Name.ToLower() == "modifiedon")) {
                ModifiedOn = System.DateTime.Now;
            }
            // Only builds the command and does not run it; dirtyColumns is left as it is, and the
            // ModifiedOn stamp above stays on the object.
            return SubSonic.Extensions.Database.ToUpdateQuery(this, db.Provider).GetCommand().ToDbCommand();
        }

		#endregion
        #region Insert Commands
        public System.Data.Common.DbCommand GetInsertCommand(){
            // Builds the insert command without running it and sets none of the created or
            // modified stamps that Add fills in.
            return SubSonic.Extensions.Database.ToInsertQuery(this, db.Provider).GetCommand().ToDbCommand();
        }
		#endregion
        #region Delete Commands
		public System.Data.Common.DbCommand GetDeleteCommand(){
            return SubSonic.Extensions.Database.ToDeleteQuery(this, db.Provider).GetCommand().ToDbCommand();
        }
		#endregion
		#region Typed Columns
        public void Update()
        {
            // Goes through the provider of the database this instance was built with.
            this.Update(db.DataProvider);
        }
		#endregion

#region Database interaction

        public static void Update(IEnumerable<GraphComponentValue> collection)
        {
			 // Batch update on the default repository; it does not apply the ModifiedBy and
			 // ModifiedOn stamps that the instance Update methods set.
			 GetRepo().Update(collection);
        }
        public void Update(SubSonic.DataProviders.IDataProvider provider)
        {
			// Fills ModifiedBy only when it is empty; the Update(username) overloads set it before
			// they get here.
			if(String.IsNullOrEmpty(this.ModifiedBy)) this.ModifiedBy = Environment.UserInfo;
            // Unlike GetUpdateCommand, this always overwrites ModifiedOn, and that normally marks
            // the column dirty, so the dirty check below is usually passed.
            ModifiedOn = System.DateTime.Now;
            // Skips the round trip when nothing changed; the list is cleared only after
            // repo.Update returns, so a failed update leaves it in place.
            if (dirtyColumns.Count > 0)
            {
                repo.Update(this, provider);
                dirtyColumns.Clear();
            }
        }

        public void Add()
        {
            Add(db.DataProvider);
        }

		public void Update(string username) {
			this.ModifiedBy = username;
			this.Update();
		}
		public void Update(string username, SubSonic.DataProviders.IDataProvider provider) {
			this.ModifiedBy = username;
			this.Update(provider);
		}
        public void Add(SubSonic.DataProviders.IDataProvider provider) {
			// Fills CreatedOn only when it still has the default value; a date set by the caller
			// is kept.
			if(this.CreatedOn == DateTime.MinValue) this.CreatedOn = DateTime.Now;
			if(String.IsNullOrEmpty(this.CreatedBy)) this.CreatedBy = Environment.UserInfo;
			ModifiedOn = System.DateTime.Now;
			if(String.IsNullOrEmpty(this.ModifiedBy)) this.ModifiedBy = Environment.UserInfo;
			// The order matters: SetKeyValue marks Id dirty, so the list is cleared only after the
			// key is stored, and the record leaves Add clean.
			SetKeyValue(repo.Add(this, provider));
			// From now on Save takes the Update path and Equals compares by key.
			isNew = false;
            isLoaded = true;
            dirtyColumns.Clear();
        }

		public void Add(string username) {
			// Only CreatedBy takes the given name; ModifiedBy still comes from
			// Environment.UserInfo if it is empty.
			this.CreatedBy = username;
			Add();
		}
		public void Add(string username, SubSonic.DataProviders.IDataProvider provider) {
			this.CreatedBy = username;
			Add(provider);
		}

        public void Save()
        {
            Save(db.DataProvider);
        }

        public void Save(SubSonic.DataProviders.IDataProvider provider)
        {
			// A record from SingleOrNew, or from a constructor whose load found nothing, is still
			// new here and is inserted.
			if (isNew) {
				Add(provider);
			} else {
				this.Update(provider);
			}
        }

		/// <summary>
		/// On the insert path the name goes to CreatedBy; on the update path it goes to ModifiedBy.
		/// </summary>
		public void Save(string username) {
			if (isNew) {
				Add(username);
			} else {
				this.Update(username);
			}
		}
		public void Save(string username, SubSonic.DataProviders.IDataProvider provider) {
			if (isNew) {
				Add(username, provider);
			} else {
				this.Update(username, provider);
			}
		}

        public int Delete(SubSonic.DataProviders.IDataProvider provider)
        {
            // Deletes by the current Id through this instance's repository and returns the count
            // SubSonic reports; isNew and the other fields are not changed.
            var result = repo.Delete(KeyValue());
            return result;
		}

        public void Delete()
        {
            this.Delete(db.DataProvider);
        }

        public static int Delete(Expression<Func<GraphComponentValue, bool>> expression)
        {
			// Removes every row that matches the expression on the default database and returns
			// SubSonic's count.
			var result = GetRepo().DeleteMany(expression);
            return result;
		}

        #endregion
        #region Load From DataReader
        public void Load(IDataReader rdr)
        {
            // Always closes the reader afterwards; use the two-argument form to keep it open.
            Load(rdr, true);
        }

        public void Load(IDataReader rdr, bool closeReader)
        {
            // Reads only the next row; any further rows are left unread.
            if (rdr.Read())
            {
                try
                {
                    // SubSonic's reader extension copies the row's columns onto this object's
                    // properties.
                    rdr.Load(this);
                    isNew = false;
                    isLoaded = true;
                }
                catch
                {
                    isLoaded = false;
                    // isLoaded is reset before rethrowing, and the close step below is skipped, so
                    // the caller must close the reader if Load throws.
                    throw;
                }
            }
            else
            {
                // An empty reader leaves isNew unchanged, so a fresh instance is still inserted by
                // Save.
                isLoaded = false;
            }

            if (closeReader)
                rdr.Dispose();
        }
        #endregion
		#endregion
    }
}

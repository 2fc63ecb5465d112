/*
 * Maps one row of the GraphComponent table to an object that can be loaded, queried, inserted,
 * updated and deleted through a SubSonic repository. Each instance builds its own ROTOR_DB_dboDB
 * and repository, then Init caches the table schema and starts the object as new with an empty
 * dirty-column list. Property setters record changed columns in that list, and Update sends a
 * change only when the list is non-empty. Save chooses Add or Update from the IsNew flag, which
 * Add, Load and the lookup methods turn off. Static methods open a fresh repository per call, on
 * the default connection or a given one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using SubSonic;
using SubSonic.Repository;
using SubSonic.Schema;
using SubSonic.DataProviders;
using SubSonic.Extensions;
using SubSonic.SqlGeneration.Schema;
using SubSonic.Linq.Structure;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Collections;
namespace DataAccess.Entities{
	/// <summary>
    /// This is an ActiveRecord class which wraps the GraphComponent table.
    /// </summary>
	public class GraphComponent : IBasicNamedRecord,IBasicRecord,IActiveRecord,ILogRecord,INotifyPropertyChanged {
		#region Events
		/// <summary>
		/// Occurs when a property value is changing.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
		/// <summary>
		/// Raises the <see cref="E:PropertyChanged"/> event.
		/// </summary>
		/// <param name="propertyName">Name of the property.</param>
		protected virtual void OnPropertyChanged(string propertyName)
		{
			// Raising is skipped when no handler is attached, so setters can call this without
			// checking for subscribers.
			if (PropertyChanged != null)
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}
		#endregion

		#region State properties

		/// <summary>
		/// Starts false by field default, but every constructor runs Init, which sets it to true
		/// until a load or insert clears it.
		/// </summary>
		private bool isNew;
		private bool isLoaded;

		/// <summary>
		/// Gets whether this object is new
		/// </summary>
		/// <returns>True is it's new, otherwise false.</returns>
		public bool IsNew()
		{
			return isNew;
		}

		/// <summary>
		/// Property declaration for IsNew
		/// </summary>
		[SubSonicIgnore()]
		public bool IsNewProperty
		{
			get { return isNew; }
		}

		/// <summary>
		/// Sets whether this object is New
		/// </summary>
		/// <param name="state">State Value</param>
		public void SetIsNew(bool state)
		{
			isNew = state;
		}

		/// <summary>
		/// Gets whether or not this object has been loaded
		/// </summary>
		/// <returns>True if it's loaded, otherwise false</returns>
		public bool IsLoaded()
		{
			return isLoaded;
		}
		
		/// <summary>
		/// Set whether or not this object has been loaded
		/// </summary>
		/// <param name="state">State Value</param>
		public void SetIsLoaded(bool state)
		{
			isLoaded = state;
		}

		/// <summary>
		/// Created in Init and filled by the column setters, each column at most once. Add empties
		/// it after inserting.
		/// </summary>
		private List<SubSonic.Schema.IColumn> dirtyColumns;
		/// <summary>
		/// Returns whether a specific column is dirty.
		/// </summary>
		/// <returns>True if Dirty, otherwise false</returns>
		public bool IsDirty()
		{
			return dirtyColumns.Count > 0;
		}
		/// <summary>
		/// Gets the dirty columns.
		/// </summary>
		/// <returns></returns>
		public List<SubSonic.Schema.IColumn> GetDirtyColumns()
		{
			return dirtyColumns;
		}		
		
		#endregion

		#region Schema Accessor
		/// <summary>
		/// Provides both the Provider used to build the command objects and the DataProvider used
		/// by the parameterless Save, Add, Update and Delete.
		/// </summary>
		protected readonly ROTOR_DB_dboDB db;
        /// <summary>
        /// Gets the Table Schema
        /// </summary>
        /// <returns>IColumn[]</returns>
		public IList<SubSonic.Schema.IColumn> Columns
		{
			get { return tbl.Columns; }
		}
		/// <summary>
		/// Schema of the mapped table, read once in Init. Every setter searches its Columns by name
		/// to find the column to mark dirty.
		/// </summary>
		ITable tbl;
		/// <summary>
		/// Must be assigned before Init runs, because Init reads the table schema from it. Both
		/// constructors assign it first.
		/// </summary>
		IRepository<GraphComponent> repo;
		/// <summary>
		/// Sets up the dirty list before any setter can run, since setters add to it and would
		/// otherwise hit a null list.
		/// </summary>
		void Init()
		{
			dirtyColumns = new List<SubSonic.Schema.IColumn>();
			tbl = repo.GetTable();
			SetIsNew(true);			
		}
		#endregion
		#region .ctors and Default Settings
		public GraphComponent(string connectionString, string providerName)
		{
			db = new ROTOR_DB_dboDB(connectionString, providerName);
			repo = new SubSonicRepository<GraphComponent>(db);
			Init();
		}
		public GraphComponent()
		{
			db = new ROTOR_DB_dboDB();
			repo = new SubSonicRepository<GraphComponent>(db);
			Init();
        }
		/// <summary>
		/// Chains to the default constructor, so the load uses the default connection. IsNew is
		/// turned off only when Load reports a match, so a failed lookup leaves a new, empty
		/// record.
		/// </summary>
		public GraphComponent(Expression<Func<GraphComponent, bool>> expression) : this()
		{
			SetIsLoaded(repo.Load<GraphComponent>(this, expression));
			if (IsLoaded())
			{
				SetIsNew(false);
			}
		}
		/// <summary>
		/// FOR INTERNAL USE ONLY.  Users of the API should not need to access this.
		/// </summary>
		internal static IRepository<GraphComponent> GetRepo(string connectionString, string providerName)
		{
			ROTOR_DB_dboDB db;
			// An empty or null connection string falls back to the default database, and
			// providerName is then ignored. The overload without arguments passes empty strings to
			// reach this branch.
			if (string.IsNullOrEmpty(connectionString))
			{
				db = new ROTOR_DB_dboDB();
			}
			else
			{
				db = new ROTOR_DB_dboDB(connectionString, providerName);
			}
			IRepository<GraphComponent> repo = new SubSonicRepository<GraphComponent>(db);
			return repo;
		}
		internal static IRepository<GraphComponent> GetRepo()
		{
			return GetRepo("", "");
		}
		#endregion

		#region Querying with Static Methods
		static GraphComponent SingleOrDefault(IRepository<GraphComponent> repo, Expression<Func<GraphComponent,bool>> expression)
		{
			// Takes the first match only. Items built by the repository are flagged loaded and not
			// new here, so a later Save on them updates instead of inserting.
			GraphComponent item = repo.Find(expression).FirstOrDefault();
			if (item != null)
			{
				item.SetIsLoaded(true);
				item.SetIsNew(false);
				return item;
			}
            return null;
		}
		static GraphComponent SingleOrNew(IRepository<GraphComponent> repo, Expression<Func<GraphComponent,bool>> expression)
		{
			GraphComponent item = repo.Find(expression).FirstOrDefault();
			if (item != null)
			{
				item.SetIsLoaded(true);
				item.SetIsNew(false);
				return item;
			}
			//create a blank record
			item = new GraphComponent();
			return item;
		}
		public static GraphComponent SingleOrDefault(Expression<Func<GraphComponent, bool>> expression) {
            IRepository<GraphComponent> repo = GetRepo();
			return SingleOrDefault(repo, expression);
		}
		public static GraphComponent SingleOrDefault(Expression<Func<GraphComponent, bool>> expression, string connectionString, string providerName) {
            IRepository<GraphComponent> repo = GetRepo(connectionString, providerName);
			return SingleOrDefault(repo, expression);
		}
        public static GraphComponent SingleOrNew(Expression<Func<GraphComponent, bool>> expression) {
            IRepository<GraphComponent> repo = GetRepo();
			return SingleOrNew(repo, expression);
		}
        public static GraphComponent SingleOrNew(Expression<Func<GraphComponent, bool>> expression, string connectionString, string providerName) {
            IRepository<GraphComponent> repo = GetRepo(connectionString, providerName);
			GraphComponent single = SingleOrNew(repo, expression);
			// The private overload always builds its blank record on the default connection. When
			// a connection string was given, the blank record is rebuilt so it saves through that
			// connection.
			if (single.IsNew() && !String.IsNullOrEmpty(connectionString))
				single = new GraphComponent(connectionString, providerName);
			return single;
		}
		public static bool Exists(Expression<Func<GraphComponent, bool>> expression, string connectionString, string providerName)
		{
			// Any is applied to the queryable from All, so the query provider evaluates the test
			// rather than loading every row first.
			return GraphComponent.All(connectionString, providerName).Any(expression);
		}
		public static bool Exists(Expression<Func<GraphComponent, bool>> expression)
		{
			return GraphComponent.All().Any(expression);
		}
		public static IList<GraphComponent> Find(Expression<Func<GraphComponent, bool>> expression) {
			IRepository<GraphComponent> repo = GetRepo();
			// ToList runs the query at once. The returned records are not flagged as loaded or not
			// new, so they remain new.
			return repo.Find(expression).ToList();
		}
		public static IList<GraphComponent> Find(Expression<Func<GraphComponent, bool>> expression, string connectionString, string providerName) {
			IRepository<GraphComponent> repo = GetRepo(connectionString, providerName);
			return repo.Find(expression).ToList();
		}
        public static IQueryable<GraphComponent> All(string connectionString, string providerName) {
			return GetRepo(connectionString, providerName).GetAll();
		}
        public static IQueryable<GraphComponent> All() {
			return GetRepo().GetAll();
		}
		/// <summary>
		/// All four GetPaged overloads only choose the connection and hand the sort and paging
		/// arguments to the repository unchanged.
		/// </summary>
		public static PagedList<GraphComponent> GetPaged(string sortBy, int pageIndex, int pageSize, string connectionString, string providerName) {
			return GetRepo(connectionString, providerName).GetPaged(sortBy, pageIndex, pageSize);
		}
		public static PagedList<GraphComponent> GetPaged(string sortBy, int pageIndex, int pageSize) {
			return GetRepo().GetPaged(sortBy, pageIndex, pageSize);
		}
		public static PagedList<GraphComponent> GetPaged(int pageIndex, int pageSize, string connectionString, string providerName) {
			return GetRepo(connectionString, providerName).GetPaged(pageIndex, pageSize);
		}
		public static PagedList<GraphComponent> GetPaged(int pageIndex, int pageSize) {
			return GetRepo().GetPaged(pageIndex, pageSize);
		}
		#endregion
		
		#region Operators
		public static bool operator ==(GraphComponent a, GraphComponent b)
		{
			// Covers both operands being null and the same instance being passed twice.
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
		public static bool operator !=(GraphComponent a, GraphComponent b)
		{
			return !(a == b);
		}
		#endregion
		#region IDescribable
		public string KeyName() {
			return "Id";
		}
		public object KeyValue() {
			return this.Id;
		}
		/// <summary>
		/// Null and DBNull are ignored, leaving the Id unchanged. Otherwise the value is converted
		/// to long and written through the Id property found by reflection, so the setter marks Id
		/// dirty and raises PropertyChanged.
		/// </summary>
		public void SetKeyValue(object value) {
			if(value != null && value != DBNull.Value) {
				object v2 = value.ChangeTypeTo<long>();
				this.GetType().GetProperty(KeyName()).SetValue(this, v2, null);
			}
		}
		public string DescriptorValue() {
			if( this.Name != null ) {
				return this.Name.ToString();
			}
			return String.Empty;
		}
		public string DescriptorColumn() {
			return "Name";
		}
		public static string GetKeyColumn()
		{
			return "Id";
		}
		public static string GetDescriptorColumn()
		{
			return "Name";
		}
		#endregion
		#region ToString
		public override string ToString()
		{
			if( this.Name != null ) {
				return this.Name.ToString();
			} else {
				return base.ToString();
			}
		}
		#endregion
		#region Equals / HashCode
		public override bool Equals(object obj)
		{
			// Key comparison applies only to records that are not new. For example, two loaded
			// records with Id 7 are equal even if their other columns differ, while a new record
			// is equal only to itself.
			if (obj is GraphComponent && KeyValue() != null && !isNew)
			{
				return KeyValue().Equals(((GraphComponent)obj).KeyValue());
			}
			return base.Equals(obj);
		}
		public override int GetHashCode()
		{
			// Follows the same rule as Equals so that equal loaded records produce the same hash,
			// namely the hash of their Id.
			if( !isNew && KeyValue() != null ) {
				return KeyValue().GetHashCode();
			}
			return base.GetHashCode();
		}
		#endregion
	
		#region Archived data sets
		public IQueryable<ArchivedGraphComponentValue> ArchivedGraphComponentValues
		{
			get
			{
				IRepository<ArchivedGraphComponentValue> repo = ArchivedGraphComponentValue.GetRepo();
				// The filter is deferred on IQueryable, so nothing is fetched until the result is
				// enumerated. It matches archived rows whose IdGraphComponent equals this record's
				// Id and always uses the default connection.
				return repo.GetAll().Where(items => items.IdGraphComponent == idDbColumn);
			}
		}
		#endregion
	
			
		#region ob.Graph
		/// <summary>
		/// Caches the last Graph read or assigned. The getter checks it against IdGraph so the
		/// cache does not go stale.
		/// </summary>
		private Graph graphDbColumn;
		public Graph Graph
		{
			get
			{
				// Reloads whenever the cached Graph's Id no longer matches the IdGraph column. For
				// example, after IdGraph changes from 3 to 5, the next read queries the Graph
				// whose Id is 5.
				if(graphDbColumn == null || graphDbColumn.Id != idGraphDbColumn)
				{
					graphDbColumn = DataAccess.Entities.Graph.SingleOrDefault(x => x.Id == this.IdGraph);
				}
				return graphDbColumn;
			}
			set
			{
				if(value == null)
				{
					// Clearing the link stores -1 in IdGraph. Through the IdGraph setter this
					// marks that column dirty.
					this.IdGraph = -1;
					graphDbColumn = null;
				}
				else
				{
					// Setting IdGraph first and then caching the value means the getter's Id check
					// passes, so no query is made.
					this.IdGraph = value.Id;
					graphDbColumn = value;
				}
			}
		}
		#endregion
		#region ob.GraphComponentValue
		public IQueryable<GraphComponentValue> GraphComponentValues
		{
			get
			{
				IRepository<GraphComponentValue> repo = GraphComponentValue.GetRepo();
				// Deferred like the archived set. It yields the GraphComponentValue rows whose
				// IdGraphComponent matches this record's Id on the default connection.
				return repo.GetAll().Where(items => items.IdGraphComponent == idDbColumn);
			}
		}
		#endregion
		#region Columns Properties
		private long idDbColumn;
		private string nameDbColumn;
		private string designationDbColumn;
		private string colorDbColumn;
		private int typeDbColumn;
		private long idGraphDbColumn;
		private int dashTypeDbColumn;
		private int thicknessDbColumn;
		private DateTime createdOnDbColumn;
		private string createdByDbColumn;
		private DateTime modifiedOnDbColumn;
		private string modifiedByDbColumn;
		[SubSonicPrimaryKey()]
		public long Id
		{
			get
			{
				return this.idDbColumn;
			}
			set {
				// Setting the same value does nothing, so it neither marks the column dirty nor
				// raises an event.
				if(this.idDbColumn != value)
				{
					// Finds the schema column by its exact name. If the schema has no such column,
					// the value still changes but nothing is marked dirty.
					var col = tbl.Columns.SingleOrDefault(x => x.Name == "Id");
					this.idDbColumn = value;
					// The name check keeps each column in the dirty list only once, however many
					// times it changes.
					if (col != null && !GetDirtyColumns().Any(dcp => dcp.Name == col.Name))
						GetDirtyColumns().Add(col);
					OnPropertyChanged("Id");
				}
			}
		}
		[SubSonicStringLength(255)]
		public string Name
		{
			get
			{
				return this.nameDbColumn;
			}
			set {
				// String inequality here compares content, so assigning an equal string from
				// another source does not mark Name dirty.
				if(this.nameDbColumn != value)
				{
					var col = tbl.Columns.SingleOrDefault(x => x.Name == "Name");
					this.nameDbColumn = value;
					if (col != null && !GetDirtyColumns().Any(dcq => dcq.Name == col.Name))
						GetDirtyColumns().Add(col);
					OnPropertyChanged("Name");
				}
			}
		}
		[SubSonicStringLength(255)]
		public string Designation
		{
			get
			{
				return this.designationDbColumn;
			}
			set {
				if(this.designationDbColumn != value)
				{
					var col = tbl.Columns.SingleOrDefault(x => x.Name == "Designation");
					this.designationDbColumn = value;
					if (col != null && !GetDirtyColumns().Any(dcr => dcr.Name == col.Name))
						GetDirtyColumns().Add(col);
					OnPropertyChanged("Designation");
				}
			}
		}
		[SubSonicStringLength(255)]
		public string Color
		{
			get
			{
				return this.colorDbColumn;
			}
			set {
				if(this.colorDbColumn != value)
				{
					var col = tbl.Columns.SingleOrDefault(x => x.Name == "Color");
					this.colorDbColumn = value;
					if (col != null && !GetDirtyColumns().Any(dcs => dcs.Name == col.Name))
						GetDirtyColumns().Add(col);
					OnPropertyChanged("Color");
				}
			}
		}
		public int Type
		{
			get
			{
				return this.typeDbColumn;
			}
			set {
				if(this.typeDbColumn != value)
				{
					var col = tbl.Columns.SingleOrDefault(x => x.Name == "Type");
					this.typeDbColumn = value;
					if (col != null && !GetDirtyColumns().Any(dct => dct.Name == col.Name))
						GetDirtyColumns().Add(col);
					OnPropertyChanged("Type");
				}
			}
		}
		public long IdGraph
		{
			get
			{
				return this.idGraphDbColumn;
			}
			set {
				if(this.idGraphDbColumn != value)
				{
					// Changing this makes the Graph getter reload on its next read, because the
					// cached Graph's Id no longer matches.
					var col = tbl.Columns.SingleOrDefault(x => x.Name == "IdGraph");
					this.idGraphDbColumn = value;
					if (col != null && !GetDirtyColumns().Any(dcu => dcu.Name == col.Name))
						GetDirtyColumns().Add(col);
					OnPropertyChanged("IdGraph");
				}
			}
		}
		public int DashType
		{
			get
			{
				return this.dashTypeDbColumn;
			}
			set {
				if(this.dashTypeDbColumn != value)
				{
					var col = tbl.Columns.SingleOrDefault(x => x.Name == "DashType");
					this.dashTypeDbColumn = value;
					if (col != null && !GetDirtyColumns().Any(dcv => dcv.Name == col.Name))
						GetDirtyColumns().Add(col);
					OnPropertyChanged("DashType");
				}
			}
		}
		public int Thickness
		{
			get
			{
				return this.thicknessDbColumn;
			}
			set {
				if(this.thicknessDbColumn != value)
				{
					var col = tbl.Columns.SingleOrDefault(x => x.Name == "Thickness");
					this.thicknessDbColumn = value;
					if (col != null && !GetDirtyColumns().Any(dcw => dcw.Name == col.Name))
						GetDirtyColumns().Add(col);
					OnPropertyChanged("Thickness");
				}
			}
		}
		public DateTime CreatedOn
		{
			get
			{
				return this.createdOnDbColumn;
			}
			set {
				if(this.createdOnDbColumn != value)
				{
					// Add treats DateTime.MinValue, the field's default, as unset and replaces it
					// with the current time.
					var col = tbl.Columns.SingleOrDefault(x => x.Name == "CreatedOn");
					this.createdOnDbColumn = value;
					if (col != null && !GetDirtyColumns().Any(dcx => dcx.Name == col.Name))
						GetDirtyColumns().Add(col);
					OnPropertyChanged("CreatedOn");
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
			set {
				if(this.createdByDbColumn != value)
				{
					var col = tbl.Columns.SingleOrDefault(x => x.Name == "CreatedBy");
					this.createdByDbColumn = value;
					if (col != null && !GetDirtyColumns().Any(dcy => dcy.Name == col.Name))
						GetDirtyColumns().Add(col);
					OnPropertyChanged("CreatedBy");
				}
			}
		}
		public DateTime ModifiedOn
		{
			get
			{
				return this.modifiedOnDbColumn;
			}
			set {
				if(this.modifiedOnDbColumn != value)
				{
					// Update and Add assign this on every call, so it is marked dirty whenever the
					// new time differs from the stored one.
					var col = tbl.Columns.SingleOrDefault(x => x.Name == "ModifiedOn");
					this.modifiedOnDbColumn = value;
					if (col != null && !GetDirtyColumns().Any(dcz => dcz.Name == col.Name))
						GetDirtyColumns().Add(col);
					OnPropertyChanged("ModifiedOn");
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
			set {
				if(this.modifiedByDbColumn != value)
				{
					var col = tbl.Columns.SingleOrDefault(x => x.Name == "ModifiedBy");
					this.modifiedByDbColumn = value;
					if (col != null && !GetDirtyColumns().Any(dda => dda.Name == col.Name))
						GetDirtyColumns().Add(col);
					OnPropertyChanged("ModifiedBy");
				}
			}
		}

		public System.Data.Common.DbCommand GetUpdateCommand()
		{
			// The column name is matched without regard to case. The timestamp is stamped only
			// when ModifiedOn is not already dirty, so a value set by the caller is kept.
			if(!dirtyColumns.Any(x => x.Name.ToLower() == "modifiedon")) this.ModifiedOn = DateTime.Now;
			// The command is built from the object's current state against db.Provider. It is
			// returned and not executed.
			return this.ToUpdateQuery(db.Provider).GetCommand().ToDbCommand();
		}
		public System.Data.Common.DbCommand GetInsertCommand()
		{
			return this.ToInsertQuery(db.Provider).GetCommand().ToDbCommand();
		}
		public System.Data.Common.DbCommand GetDeleteCommand()
		{
			return this.ToDeleteQuery(db.Provider).GetCommand().ToDbCommand();
		}

		/// <summary>
		/// Updates any loaded properties of this object.
		/// </summary>
		public void Update()
		{
			// Uses the instance's own connection, as the other parameterless Save, Add and Delete
			// methods do.
			Update(db.DataProvider);
		}
		public static void Update(IEnumerable<GraphComponent> collection)
		{
			// Runs on the default connection, whatever connection each item was created with.
			GetRepo().Update(collection);
		}
		/// <summary>
		/// Updates any loaded properties of this object.
		/// </summary>
		public void Update(IDataProvider provider)
		{
			//refresh the user
			if(String.IsNullOrEmpty(this.ModifiedBy)) this.ModifiedBy=Environment.UserInfo;
			//ensure that the modified on is set
			this.ModifiedOn=DateTime.Now;
			// Setting ModifiedOn just above adds it to the dirty list when the table has that
			// column, so the count reflects that assignment as well as the caller's changes.
			if (dirtyColumns.Count > 0)
				repo.Update(this, provider);
		}
		public void Add()
		{
			Add(db.DataProvider);
		}
		/// <summary>
		/// Update and Set the LastUser Property.
		/// </summary>
		public void Update(string username)
		{
			// Setting ModifiedBy before Update means Update's empty-value check keeps this name
			// instead of filling in its own.
			this.ModifiedBy = username;
			Update();
		}
		/// <summary>
		/// Update and Set the LastUser Property with transaction.
		/// </summary>
		public void Update(string username, IDataProvider provider)
		{
			this.ModifiedBy = username;
			Update(provider);
		}
		/// <summary>
		/// Inserts a record, can be used with the Object Data Source
		/// </summary>
		public void Add(IDataProvider provider)
		{
			//refresh the user & date
			if(this.CreatedOn==DateTime.MinValue) this.CreatedOn=DateTime.Now;
			// CreatedBy and ModifiedBy are filled only when empty, so values set earlier,
			// including by Add(username), are kept.
			if(String.IsNullOrEmpty(this.CreatedBy)) this.CreatedBy=Environment.UserInfo;
			//ensure that the modified on is set
			this.ModifiedOn=DateTime.Now;
			if(String.IsNullOrEmpty(this.ModifiedBy)) this.ModifiedBy=Environment.UserInfo;
			// The key returned by the insert is written back to Id. The dirty list is cleared
			// after this, so the Id change it causes is not left pending.
			this.SetKeyValue(repo.Add(this, provider));
			dirtyColumns.Clear();
			// Turning off IsNew makes any later Save on this object take the Update path.
			SetIsNew(false);
			SetIsLoaded(true);
		}
		public void Add(string username)
		{
			// Only CreatedBy takes the name. ModifiedBy is still filled in by Add only when it is
			// empty.
			this.CreatedBy = username;
			Add();
		}
		public void Add(string username, IDataProvider provider)
		{
			this.CreatedBy = username;
			Add(provider);
		}
		public void Save()
		{
			Save(db.DataProvider);
		}
		public void Save(IDataProvider provider)
		{
			// The choice rests only on the IsNew flag, not on whether Id has a value.
			if (this.IsNew())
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
			if (this.IsNew())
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
			if (this.IsNew())
			{
				Add(username, provider);
			}
			else
			{
				Update(username, provider);
			}
		}
		/// <summary>
		/// Deletes by key value alone and returns the count reported by the repository. The
		/// object's IsNew and IsLoaded flags are left unchanged.
		/// </summary>
		public int Delete(IDataProvider provider)
		{
			var rc = repo.Delete(this.KeyValue(), provider);
			return rc;
		}
		public void Delete()
		{
			Delete(db.DataProvider);
		}
		/// <summary>
		/// Deletes records from the database with the given expression
		/// </summary>
		/// <param name="expression">lambda expression used to build sql query</param>
		public static int Delete(Expression<Func<GraphComponent, bool>> expression)
		{
			IRepository<GraphComponent> repo = GetRepo();
			// Deletes every row that matches the expression on the default connection and returns
			// the count from the repository.
			return repo.DeleteMany(expression);
		}
		/// <summary>
		/// Loads this object from a data reader.
		/// </summary>
		public void Load(IDataReader rdr)
		{
			// Passes true, so the reader is disposed after reading.
			Load(rdr, true);
		}
		/// <summary>
		/// Loads this object from a data reader.
		/// </summary>
		public void Load(IDataReader rdr, bool closeReader)
		{
			// Only the current next row is read. An empty reader leaves the object marked not
			// loaded, and its new flag is unchanged.
			if (rdr.Read())
			{
				try {
					SubSonic.Extensions.Database.Load<GraphComponent>(rdr, this);
					SetIsNew(false);
					SetIsLoaded(true);
				} catch {
					// Marks the object not loaded before rethrowing, so a partly filled object is
					// not reported as loaded.
					SetIsLoaded(false);
					throw;
				}
			}
			else {
				SetIsLoaded(false);
			}
			// When the caller passes false, the reader stays open and positioned after the row
			// just read, so the caller can keep using it.
			if(closeReader)
				rdr.Dispose();
		}
		#endregion
	}
}

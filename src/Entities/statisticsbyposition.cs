/*
 * Maps one database row to an object with change tracking. Its properties mirror the columns, and
 * the static helpers query a repository built over a ROTOR_DB_dboDB context. Every constructor
 * creates the context and repository and then runs Init, which loads the table schema and marks
 * the instance new. After that, each property setter that changes a value records the matching
 * schema column once in a dirty list and raises PropertyChanged. The static finders build a fresh
 * repository per call. Load(IDataReader) fills the object from the first row of a reader and sets
 * the new and loaded flags.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using SubSonic.Repository;
using SubSonic.Schema;
using SubSonic.Extensions;

namespace DataAccess.Entities {
	/// <summary>
	/// Strongly-typed collection for the statisticsbyposition class.
	/// </summary>
    
	public class statisticsbyposition: System.ComponentModel.INotifyPropertyChanged
	{
		#region INotifyPropertyChanged Members
		
		/// <summary>
		/// Raised by every property setter, but only when the assigned value differs from the
		/// stored one, so reassigning the same value is silent.
		/// </summary>
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		
        /// <summary>
        /// Checks for subscribers first, so a change with no listeners does nothing beyond the
        /// field assignment and dirty tracking already done by the setter.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
			if (this.PropertyChanged != null)
					this.PropertyChanged(
							this,
							new System.ComponentModel.PropertyChangedEventArgs(propertyName));
		}
		#endregion
		
		#region ' SetIsNew and SetIsLoaded '
		
		/// <summary>
		/// Starts false as a field default, but Init sets it to true, so every constructed instance
		/// begins as new. SingleOrDefault, SingleOrNew (found case) and Load(IDataReader) clear it.
		/// </summary>
		bool isNew;
		/// <summary>
		/// Returns true if item is new
		/// </summary>
		public bool IsNew() 
		{
			return this.isNew;
		}

		/// <summary>
		/// SubSonicIgnore keeps SubSonic from treating this read-only mirror of the isNew flag as a
		/// column.
		/// </summary>
		[SubSonic.SqlGeneration.Schema.SubSonicIgnore]
		public bool IsNewProperty {
		get {
				return this.isNew;
			}
        }

		/// <summary>
		/// Void SetIsNew allows you to set item isNew flag (ActiveRecord)
		/// </summary>
		/// <param name="state">true or false</param>
        public void SetIsNew(bool state)
        {
			this.isNew = state;
		}

		/// <summary>
		/// Set from the result of repo.Load in the expression constructor, set to true by the
		/// SingleOrDefault and SingleOrNew finders on a match, and set by Load(IDataReader)
		/// according to whether a row was read.
		/// </summary>
		bool isLoaded;
		/// <summary>
		/// Returns true if item is loaded
		/// </summary>
		public bool IsLoaded() 
		{
			return this.isLoaded;
		}

		/// <summary>
		/// Void SetIsLoaded allows you to set item isLoaded flag (ActiveRecord)
		/// </summary>
		/// <param name="state">true or false</param>
        public void SetIsLoaded(bool state)
        {
			this.isLoaded = state;
		}

		#endregion

		#region ' IsDirty / GetDirtyColumns '

		/// <summary>
		/// Returns true if item has been changed, but not saved
		/// </summary>
		public bool IsDirty() {
			// True as soon as any setter has recorded a column. No member here removes entries, so
			// setting a property back to its earlier value still leaves the item dirty.
			return dirtyColumns.Count > 0;
		}

		/// <summary>
		/// Returns the live list rather than a copy, so adding or removing entries through the
		/// result changes what IsDirty reports.
		/// </summary>
		public List<SubSonic.Schema.IColumn> GetDirtyColumns() {
			return dirtyColumns;
		}

		/// <summary>
		/// Created empty in Init. The setters check by column name before adding, so each column
		/// appears at most once.
		/// </summary>
		List<SubSonic.Schema.IColumn> dirtyColumns;

        #endregion

		#region ' Cache/Router return objects for convenience '
		
		/// <summary>
		/// Created in each constructor and passed to the instance's repository.
		/// </summary>
		protected readonly ROTOR_DB_dboDB db;

		/// <summary>
		/// Schema loaded in Init. The setters and Columns read it, so Init must run before any
		/// property is assigned, which every constructor guarantees.
		/// </summary>
		private SubSonic.Schema.ITable tbl;
		private SubSonic.Repository.IRepository<statisticsbyposition> repo;

		public System.Collections.Generic.IList<SubSonic.Schema.IColumn> Columns {
		    get { return tbl.Columns; }
        }

		/// <summary>
		/// Creates the dirty list and fetches the schema before the flag is set. The order matters
		/// because repo must already exist, and both constructors assign it just before calling
		/// Init.
		/// </summary>
		private void Init() {
			this.dirtyColumns = new List<SubSonic.Schema.IColumn>();
			this.tbl = repo.GetTable();
			SetIsNew(true);
		}
		#endregion

		#region ' Properties '

		
		/// <summary>
		/// String fields start as empty strings, the nullable fields start as null, and CreatedOn
		/// starts at DateTime's default value.
		/// </summary>
		long deviceIdDbColumn = 0;
		
		
		string deviceNameDbColumn = "";
		
		
		long modelIdDbColumn = 0;
		
		
		string modelNameDbColumn = "";
		
		
		long methodicIdDbColumn = 0;
		
		
		string methodicNameDbColumn = "";
		
		
		string methodicGroupNameDbColumn = "";
		
		
		string methodicshortNameDbColumn = "";
		
		
		long serieIdDbColumn = 0;
		
		
		string serieDbColumn = "";
		
		
		long dtmidDbColumn = 0;
		
		
		/// <summary>
		/// The only string field without an initializer, so PointName starts as null, in line with
		/// its SubSonicNullString attribute.
		/// </summary>
		string pointNameDbColumn;
		
		
		long isReagentDbColumn = 0;
		
		
		int? resultStatusDbColumn;
		
		
		long? isRepeatDbColumn;
		
		
		int positionnumDbColumn = 0;
		
		
		DateTime createdOnDbColumn;
		
		
		string createdByDbColumn = "";
		
		
		long? mixcountDbColumn;
		
		
		long? reagentidDbColumn;
		
		
        /// <summary>
        /// Example of the setter pattern shared by every property: changing DeviceId from 0 to 5
        /// stores 5, finds the column named exactly "DeviceId" in the schema, adds it to the dirty
        /// list if absent, and raises "DeviceId". Setting 5 again does nothing. If no column has
        /// that name, only the event is raised. SingleOrDefault throws if the schema holds two
        /// columns with that name.
        /// </summary>
        public long DeviceId {
			get { return this.deviceIdDbColumn; }
			set {
				if(this.deviceIdDbColumn != value) {
					this.deviceIdDbColumn = value;SubSonic.Schema.IColumn col = tbl.Columns.SingleOrDefault(x => x.Name == "DeviceId");
				    if(col != null) if(!GetDirtyColumns().Any(x => x.Name == col.Name)) GetDirtyColumns().Add(col);
                    OnPropertyChanged("DeviceId");
				}
			}
		}
		   
		/// <summary>
		/// The 255-character length is schema metadata for SubSonic; the setter itself does not
		/// check the length.
		/// </summary>
		[SubSonic.SqlGeneration.Schema.SubSonicStringLength(255)]
        public string DeviceName {
			get { return this.deviceNameDbColumn; }
			set {
				if(this.deviceNameDbColumn != value) {
					this.deviceNameDbColumn = value;SubSonic.Schema.IColumn col = tbl.Columns.SingleOrDefault(x => x.Name == "DeviceName");
				    if(col != null) if(!GetDirtyColumns().Any(x => x.Name == col.Name)) GetDirtyColumns().Add(col);
                    OnPropertyChanged("DeviceName");
				}
			}
		}
		   
        public long ModelId {
			get { return this.modelIdDbColumn; }
			set {
				if(this.modelIdDbColumn != value) {
					this.modelIdDbColumn = value;SubSonic.Schema.IColumn col = tbl.Columns.SingleOrDefault(x => x.Name == "ModelId");
				    if(col != null) if(!GetDirtyColumns().Any(x => x.Name == col.Name)) GetDirtyColumns().Add(col);
                    OnPropertyChanged("ModelId");
				}
			}
		}
		   
		[SubSonic.SqlGeneration.Schema.SubSonicStringLength(255)]
        public string ModelName {
			get { return this.modelNameDbColumn; }
			set {
				if(this.modelNameDbColumn != value) {
					this.modelNameDbColumn = value;SubSonic.Schema.IColumn col = tbl.Columns.SingleOrDefault(x => x.Name == "ModelName");
				    if(col != null) if(!GetDirtyColumns().Any(x => x.Name == col.Name)) GetDirtyColumns().Add(col);
                    OnPropertyChanged("ModelName");
				}
			}
		}
		   
        public long MethodicId {
			get { return this.methodicIdDbColumn; }
			set {
				if(this.methodicIdDbColumn != value) {
					this.methodicIdDbColumn = value;SubSonic.Schema.IColumn col = tbl.Columns.SingleOrDefault(x => x.Name == "MethodicId");
				    if(col != null) if(!GetDirtyColumns().Any(x => x.Name == col.Name)) GetDirtyColumns().Add(col);
                    OnPropertyChanged("MethodicId");
				}
			}
		}
		   
		[SubSonic.SqlGeneration.Schema.SubSonicStringLength(255)]
        public string MethodicName {
			get { return this.methodicNameDbColumn; }
			set {
				if(this.methodicNameDbColumn != value) {
					this.methodicNameDbColumn = value;SubSonic.Schema.IColumn col = tbl.Columns.SingleOrDefault(x => x.Name == "MethodicName");
				    if(col != null) if(!GetDirtyColumns().Any(x => x.Name == col.Name)) GetDirtyColumns().Add(col);
                    OnPropertyChanged("MethodicName");
				}
			}
		}
		   
		[SubSonic.SqlGeneration.Schema.SubSonicStringLength(255)]
        public string MethodicGroupName {
			get { return this.methodicGroupNameDbColumn; }
			set {
				if(this.methodicGroupNameDbColumn != value) {
					this.methodicGroupNameDbColumn = value;SubSonic.Schema.IColumn col = tbl.Columns.SingleOrDefault(x => x.Name == "MethodicGroupName");
				    if(col != null) if(!GetDirtyColumns().Any(x => x.Name == col.Name)) GetDirtyColumns().Add(col);
                    OnPropertyChanged("MethodicGroupName");
				}
			}
		}
		   
		[SubSonic.SqlGeneration.Schema.SubSonicStringLength(255)]
        public string MethodicshortName {
			get { return this.methodicshortNameDbColumn; }
			set {
				if(this.methodicshortNameDbColumn != value) {
					this.methodicshortNameDbColumn = value;SubSonic.Schema.IColumn col = tbl.Columns.SingleOrDefault(x => x.Name == "MethodicshortName");
				    if(col != null) if(!GetDirtyColumns().Any(x => x.Name == col.Name)) GetDirtyColumns().Add(col);
                    OnPropertyChanged("MethodicshortName");
				}
			}
		}
		   
        public long SerieId {
			get { return this.serieIdDbColumn; }
			set {
				if(this.serieIdDbColumn != value) {
					this.serieIdDbColumn = value;SubSonic.Schema.IColumn col = tbl.Columns.SingleOrDefault(x => x.Name == "SerieId");
				    if(col != null) if(!GetDirtyColumns().Any(x => x.Name == col.Name)) GetDirtyColumns().Add(col);
                    OnPropertyChanged("SerieId");
				}
			}
		}
		   
		[SubSonic.SqlGeneration.Schema.SubSonicStringLength(255)]
        public string serie {
			get { return this.serieDbColumn; }
			set {
				if(this.serieDbColumn != value) {
					this.serieDbColumn = value;SubSonic.Schema.IColumn col = tbl.Columns.SingleOrDefault(x => x.Name == "serie");
				    if(col != null) if(!GetDirtyColumns().Any(x => x.Name == col.Name)) GetDirtyColumns().Add(col);
                    OnPropertyChanged("serie");
				}
			}
		}
		   
        /// <summary>
        /// Same pattern as DeviceId; the column is looked up by the exact, case-sensitive name
        /// "dtmid".
        /// </summary>
        public long dtmid {
			get { return this.dtmidDbColumn; }
			set {
				if(this.dtmidDbColumn != value) {
					this.dtmidDbColumn = value;SubSonic.Schema.IColumn col = tbl.Columns.SingleOrDefault(x => x.Name == "dtmid");
				    if(col != null) if(!GetDirtyColumns().Any(x => x.Name == col.Name)) GetDirtyColumns().Add(col);
                    OnPropertyChanged("dtmid");
				}
			}
		}
		   
		/// <summary>
		/// Uses the same setter pattern as the other string columns. Here the field starts as null,
		/// so assigning null first raises nothing.
		/// </summary>
		[SubSonic.SqlGeneration.Schema.SubSonicNullString]
		[SubSonic.SqlGeneration.Schema.SubSonicStringLength(255)]
        public string PointName {
			get { return this.pointNameDbColumn; }
			set {
				if(this.pointNameDbColumn != value) {
					this.pointNameDbColumn = value;SubSonic.Schema.IColumn col = tbl.Columns.SingleOrDefault(x => x.Name == "PointName");
				    if(col != null) if(!GetDirtyColumns().Any(x => x.Name == col.Name)) GetDirtyColumns().Add(col);
                    OnPropertyChanged("PointName");
				}
			}
		}
		   
        public long IsReagent {
			get { return this.isReagentDbColumn; }
			set {
				if(this.isReagentDbColumn != value) {
					this.isReagentDbColumn = value;SubSonic.Schema.IColumn col = tbl.Columns.SingleOrDefault(x => x.Name == "IsReagent");
				    if(col != null) if(!GetDirtyColumns().Any(x => x.Name == col.Name)) GetDirtyColumns().Add(col);
                    OnPropertyChanged("IsReagent");
				}
			}
		}
		   
        /// <summary>
        /// Nullable comparison treats null and null as equal, but null and 0 as different, so
        /// assigning 0 to an unset ResultStatus marks it dirty.
        /// </summary>
        public int? ResultStatus {
			get { return this.resultStatusDbColumn; }
			set {
				if(this.resultStatusDbColumn != value) {
					this.resultStatusDbColumn = value;SubSonic.Schema.IColumn col = tbl.Columns.SingleOrDefault(x => x.Name == "ResultStatus");
				    if(col != null) if(!GetDirtyColumns().Any(x => x.Name == col.Name)) GetDirtyColumns().Add(col);
                    OnPropertyChanged("ResultStatus");
				}
			}
		}
		   
        public long? IsRepeat {
			get { return this.isRepeatDbColumn; }
			set {
				if(this.isRepeatDbColumn != value) {
					this.isRepeatDbColumn = value;SubSonic.Schema.IColumn col = tbl.Columns.SingleOrDefault(x => x.Name == "IsRepeat");
				    if(col != null) if(!GetDirtyColumns().Any(x => x.Name == col.Name)) GetDirtyColumns().Add(col);
                    OnPropertyChanged("IsRepeat");
				}
			}
		}
		   
        /// <summary>
        /// An int column, unlike the long identifiers above, so values are limited to the Int32
        /// range.
        /// </summary>
        public int positionnum {
			get { return this.positionnumDbColumn; }
			set {
				if(this.positionnumDbColumn != value) {
					this.positionnumDbColumn = value;SubSonic.Schema.IColumn col = tbl.Columns.SingleOrDefault(x => x.Name == "positionnum");
				    if(col != null) if(!GetDirtyColumns().Any(x => x.Name == col.Name)) GetDirtyColumns().Add(col);
                    OnPropertyChanged("positionnum");
				}
			}
		}
		   
        /// <summary>
        /// The DateTime comparison includes ticks and ignores Kind, so a value that differs only by
        /// Kind does not count as a change.
        /// </summary>
        public DateTime CreatedOn {
			get { return this.createdOnDbColumn; }
			set {
				if(this.createdOnDbColumn != value) {
					this.createdOnDbColumn = value;SubSonic.Schema.IColumn col = tbl.Columns.SingleOrDefault(x => x.Name == "CreatedOn");
				    if(col != null) if(!GetDirtyColumns().Any(x => x.Name == col.Name)) GetDirtyColumns().Add(col);
                    OnPropertyChanged("CreatedOn");
				}
			}
		}
		   
		[SubSonic.SqlGeneration.Schema.SubSonicStringLength(255)]
        public string CreatedBy {
			get { return this.createdByDbColumn; }
			set {
				if(this.createdByDbColumn != value) {
					this.createdByDbColumn = value;SubSonic.Schema.IColumn col = tbl.Columns.SingleOrDefault(x => x.Name == "CreatedBy");
				    if(col != null) if(!GetDirtyColumns().Any(x => x.Name == col.Name)) GetDirtyColumns().Add(col);
                    OnPropertyChanged("CreatedBy");
				}
			}
		}
		   
        public long? mixcount {
			get { return this.mixcountDbColumn; }
			set {
				if(this.mixcountDbColumn != value) {
					this.mixcountDbColumn = value;SubSonic.Schema.IColumn col = tbl.Columns.SingleOrDefault(x => x.Name == "mixcount");
				    if(col != null) if(!GetDirtyColumns().Any(x => x.Name == col.Name)) GetDirtyColumns().Add(col);
                    OnPropertyChanged("mixcount");
				}
			}
		}
		   
        public long? reagentid {
			get { return this.reagentidDbColumn; }
			set {
				if(this.reagentidDbColumn != value) {
					this.reagentidDbColumn = value;SubSonic.Schema.IColumn col = tbl.Columns.SingleOrDefault(x => x.Name == "reagentid");
				    if(col != null) if(!GetDirtyColumns().Any(x => x.Name == col.Name)) GetDirtyColumns().Add(col);
                    OnPropertyChanged("reagentid");
				}
			}
		}
		#endregion

		#region ' Constructors '

        /// <summary>
        /// Builds the context from the given connection string and provider, then the repository
        /// over it, then runs Init.
        /// </summary>
        public statisticsbyposition(string connectionString, string providerName) {
            db = new ROTOR_DB_dboDB(connectionString, providerName);
            repo = new SubSonicRepository<statisticsbyposition>(db);
            Init();
        }
		
		/// <summary>
		/// Uses the context's parameterless constructor; GetRepo and SingleOrNew's fallback take
		/// the same path.
		/// </summary>
		public statisticsbyposition() {
			db = new ROTOR_DB_dboDB();
			repo = new SubSonicRepository<statisticsbyposition>(db);
			Init();
		}

        /// <summary>
        /// Chains to the parameterless constructor so Init runs before repo.Load fills this
        /// instance. Only the loaded flag is set from Load's result; isNew stays true even when a
        /// row is found.
        /// </summary>
        public statisticsbyposition(System.Linq.Expressions.Expression<Func<statisticsbyposition, bool>> expression):this()
        {
            SetIsLoaded(repo.Load(this, expression));
			if(isLoaded){
			}
		}

		/// <summary>
		/// A null or empty connection string selects the parameterless context and ignores
		/// providerName. Otherwise both values are passed to the context.
		/// </summary>
		internal static IRepository<statisticsbyposition> GetRepo(string connectionString, string providerName) {
			var db = string.IsNullOrEmpty(connectionString) ? new ROTOR_DB_dboDB() : new ROTOR_DB_dboDB(connectionString, providerName);
			IRepository<statisticsbyposition> repo = new SubSonicRepository<statisticsbyposition>(db);
			return repo;
		}
        
        /// <summary>
        /// Empty strings route to the parameterless context through the check above.
        /// </summary>
        internal static IRepository<statisticsbyposition> GetRepo() {
            return GetRepo("","");
        }
        
        
        /// <summary>
        /// Takes the first match, so several matching rows are not an error. A match gets
        /// loaded=true and new=false; no match returns null.
        /// </summary>
        private static statisticsbyposition SingleOrDefault(IRepository<statisticsbyposition> repo,System.Linq.Expressions.Expression<Func<statisticsbyposition, bool>> expression) {
            var result = repo.Find(expression).FirstOrDefault();
            if(result != null){
                result.SetIsLoaded(true);
                result.SetIsNew(false);
                return result;
            }
            return null;
        }
        
        /// <summary>
        /// Queries through a repository on the parameterless context.
        /// </summary>
        public static statisticsbyposition SingleOrDefault(System.Linq.Expressions.Expression<Func<statisticsbyposition, bool>> expression) {
            var repo = GetRepo();
            return SingleOrDefault(repo,expression);
        }
        
        /// <summary>
        /// Queries through a repository built from the given connection string and provider.
        /// </summary>
        public static statisticsbyposition SingleOrDefault(System.Linq.Expressions.Expression<Func<statisticsbyposition, bool>> expression, string connectionString, string providerName) {
            var repo = GetRepo(connectionString, providerName);
            return SingleOrDefault(repo,expression);
        }


        
        /// <summary>
        /// On a match, this behaves like SingleOrDefault. Otherwise it returns a fresh object from
        /// the parameterless constructor: its fields keep their defaults, IsNew() is true, the
        /// expression is not applied to it, and its own context is the parameterless one regardless
        /// of the repository used for the search.
        /// </summary>
        private static statisticsbyposition SingleOrNew(IRepository<statisticsbyposition> repo, System.Linq.Expressions.Expression<Func<statisticsbyposition, bool>> expression) {
            var result = repo.Find(expression).FirstOrDefault();
            if (result != null){
                result.SetIsLoaded(true);
                result.SetIsNew(false);
                return result;
            } else {
                result = new statisticsbyposition();
                return result;
            }
        }
        
        public static statisticsbyposition SingleOrNew(System.Linq.Expressions.Expression<Func<statisticsbyposition, bool>> expression) {
            var repo = GetRepo();
            return SingleOrNew(repo,expression);
        }
        
        public static statisticsbyposition SingleOrNew(System.Linq.Expressions.Expression<Func<statisticsbyposition, bool>> expression, string connectionString, string providerName) {
            var repo = GetRepo(connectionString, providerName);
            return SingleOrNew(repo,expression);
        }

        
        /// <summary>
        /// Runs Any over the repository's GetAll queryable built from the given connection.
        /// </summary>
        public static bool Exists(System.Linq.Expressions.Expression<Func<statisticsbyposition, bool>> expression, string connectionString, string providerName){
            return statisticsbyposition.All(connectionString, providerName).Any(expression);
        }

        /// <summary>
        /// Runs Any over the repository's GetAll queryable on the parameterless context.
        /// </summary>
        public static bool Exists(System.Linq.Expressions.Expression<Func<statisticsbyposition, bool>> expression){
            return statisticsbyposition.All().Any(expression);
        }

        /// <summary>
        /// Built-in particular where method by convention
        /// </summary>
        public static IList<statisticsbyposition> Find(System.Linq.Expressions.Expression<Func<statisticsbyposition, bool>> expression) {
            // ToList runs the query immediately. Unlike SingleOrDefault, this does not call
            // SetIsLoaded or SetIsNew on the returned objects.
            var repo = GetRepo();
            return repo.Find(expression).ToList();
        }
        
		/// <summary>
		/// Same as the overload above, using a repository built from the given connection.
		/// </summary>
		public static IList<statisticsbyposition> Find(System.Linq.Expressions.Expression<Func<statisticsbyposition, bool>> expression, string connectionString, string providerName) {
			var repo = GetRepo(connectionString, providerName);
            return repo.Find(expression).ToList();
		}

        /// <summary>
        /// Returns an IQueryable of type statisticsbyposition
        /// </summary>  
        public static IQueryable<statisticsbyposition> All(string connectionString, string providerName){
            // Returns the repository's queryable without running it; filtering and execution
            // happen when the caller enumerates it.
            return GetRepo(connectionString, providerName).GetAll();
        }

        
        /// <summary>
        /// Same as above on the parameterless context.
        /// </summary>
        public static IQueryable<statisticsbyposition> All(){
            return GetRepo().GetAll();
        }
        /// <summary>
        /// Returns a paged collection of type statisticsbyposition
        /// </summary>
		public static PagedList<statisticsbyposition> GetPaged(string sortBy, int pageIndex, int pageSize, string connectionString, string providerName) {
			// Delegates sorting and paging to the repository's GetPaged; each call builds its own
			// repository.
			return GetRepo(connectionString, providerName).GetPaged(sortBy, pageIndex, pageSize);
		}
        
        /// <summary>
        /// Same as above on the parameterless context.
        /// </summary>
        public static PagedList<statisticsbyposition> GetPaged(string sortBy, int pageIndex, int pageSize) {
            return GetRepo().GetPaged(sortBy, pageIndex, pageSize);
        }
		/// <summary>
		/// Paging without a sort column, delegated to the repository.
		/// </summary>
		public static PagedList<statisticsbyposition> GetPaged(int pageIndex, int pageSize, string connectionString, string providerName) {
			return GetRepo(connectionString, providerName).GetPaged(pageIndex, pageSize);
		}
        
        /// <summary>
        /// Same as above on the parameterless context.
        /// </summary>
        public static PagedList<statisticsbyposition> GetPaged(int pageIndex, int pageSize) {
            return GetRepo().GetPaged(pageIndex, pageSize);
        }

		/// <summary>
		/// Two nulls, or the same reference, compare equal; exactly one null compares unequal. The
		/// class declares no Equals override, so the final call falls back to object reference
		/// comparison and two distinct instances with identical values are unequal.
		/// </summary>
		public static bool operator ==(statisticsbyposition a, statisticsbyposition b) {
			if (object.ReferenceEquals(a, b))
				return true;
			if ((object)a == null || (object)b == null)
				return false;
			return a.Equals(b);
		}

		/// <summary>
		/// Defined through == so the two operators always agree.
		/// </summary>
		public static bool operator !=(statisticsbyposition a, statisticsbyposition b) {
			return !(a == b);
		}

		#endregion
		
		#region ' Load from Reader '

        /// <summary>
        /// Always closes the reader after loading.
        /// </summary>
        public void Load(IDataReader rdr)
        {
            Load(rdr, true);
        }
		/// <summary>
		/// Reads only the first row. With a row, SubSonic's reader extension fills this object, and
		/// then the object is marked loaded and not new. With no row, it is marked not loaded and
		/// isNew keeps its previous value.
		/// </summary>
		public void Load(IDataReader rdr, bool closeReader) {

			if (rdr.Read()) {

				try {
					rdr.Load(this);
                    this.isNew = false;
                    this.isLoaded = true;
				} catch {
                    this.isLoaded = false;
					throw;
				}
			} else {
				this.isLoaded = false;
			}
			
			// Reached only when no exception escaped, so a failed fill leaves the reader open even
			// when closeReader is true.
			if (closeReader) rdr.Dispose();
		}
		#endregion
	}
}

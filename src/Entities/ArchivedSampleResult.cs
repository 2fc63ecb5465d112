using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.Common;
using SubSonic;
using SubSonic.Repository;
using SubSonic.Extensions;
using SubSonic.Schema;
using DataAccess;
namespace DataAccess.Entities
{
	/// <summary>
	/// Table: SampleResult
	/// Primary Key: Id
	/// </summary>

    public partial class ArchivedSampleResult: IBasicRecord, SubSonic.Schema.IActiveRecord, INotifyPropertyChanged
	{

		#region INotifyPropertyChanged Members
		/// <summary>
		/// The empty delegate keeps PropertyChanged from ever being null, so OnPropertyChanged can
		/// raise it without a null check, even after every subscriber has been removed.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged = delegate { };
		protected virtual void OnPropertyChanged(string propertyName)
		{
			PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}
		#endregion

		#region Status Members
		bool isNew = true;
		/// <summary>
		/// Flag for IsNew.  Used to determine whether this instance hasn't been saved yet.
		/// </summary>
		public bool IsNew()
		{
			return isNew;
		}
		/// <summary>
		/// Flag for IsNew.  Used to determine whether this instance hasn't been saved yet.
		/// </summary>
        [SubSonic.SqlGeneration.Schema.SubSonicIgnore]
		public bool IsNewProperty
		{
			get { return isNew; }
		}
		/// <summary>
		/// Setter for the isNew Flag on this instance.
		/// </summary>
		/// <param name="state"></param>
		public void SetIsNew(bool state)
		{
			isNew = state;
		}

		bool isLoaded = false;
		/// <summary>
		/// Flag for IsLoaded.  Used to determine whether this instacne was successfully loaded from the database.
		/// </summary>
		public bool IsLoaded()
		{
			return isLoaded;
		}
		/// <summary>
		/// Setter for the isLoaded Flag on this instance.
		/// </summary>
		/// <param name="state"></param>
		public void SetIsLoaded(bool state)
		{
			isLoaded = state;
		}

		/// <summary>
		/// Flag for IsDirty.  Used to determine whether this instance's data has been modified.
		/// </summary>
		public bool IsDirty()
		{
			return dirtyColumns.Count > 0;
		}

		private List<SubSonic.Schema.IColumn> dirtyColumns;

		/// <summary>
		/// Getter for dirtyColumns
		/// </summary>
		/// <returns></returns>
		public List<SubSonic.Schema.IColumn> GetDirtyColumns()
		{
			return dirtyColumns; 
		}
		#endregion

		#region Columns Struct
		public IList<SubSonic.Schema.IColumn> Columns
		{
			get { return tbl.Columns; }
		}
	
		#endregion

		#region Querying
        protected readonly ROTOR_DB_dboDB db;
		private SubSonic.Schema.ITable tbl; 
		/// <summary>
		/// Initializes query defaults.
		/// </summary>
		void Init()
		{	
			// Order matters: every property setter reads Columns, which comes from tbl, and writes
			// to dirtyColumns. Both must exist before any property is assigned, or the setters
			// throw.
			dirtyColumns = new List<SubSonic.Schema.IColumn>();
			// Columns comes from this schema, so a property is only marked dirty if the schema
			// holds a column with exactly that property's name.
			tbl = repo.GetTable();
			SetIsNew(true); 
		}

		/// <summary>
		/// Initializes a new instance of the ArchivedSampleResult class.
		/// </summary>
		public ArchivedSampleResult( string connectionString, string providerName)
		{
            db = new ROTOR_DB_dboDB(connectionString, providerName);
			// repo must be assigned before Init, because Init asks repo for the table schema.
			repo = new SubSonicRepository<ArchivedSampleResult>(db);
			Init();
		}

		/// <summary>
		/// Initializes a new instance of the ArchivedSampleResult class. Uses the DefaultConnection.
		/// </summary>
		public ArchivedSampleResult()
		{
            db = new ROTOR_DB_dboDB();
			repo = new SubSonicRepository<ArchivedSampleResult>(db);
			Init();
		}

		/// <summary>
		/// Initializes a new instance of the ArchivedSampleResult class.
		/// </summary>
		public ArchivedSampleResult(Expression<Func<ArchivedSampleResult, bool>> expression)
         : this() 
        {     
			// isLoaded is true only when repo.Load found a matching row. This constructor sets
			// only isLoaded; isNew stays as Init left it.
			SetIsLoaded(repo.Load(this, expression));
            if(isLoaded) {
            }
		}
		#endregion

		#region Providers
		IRepository<ArchivedSampleResult> repo;
		/// <summary>
		/// Returns a reference to the default Repository for this class.
		/// </summary>
		internal static IRepository<ArchivedSampleResult> GetRepo(string connectionString, string providerName)
		{
		    ROTOR_DB_dboDB db;
			// A null or empty connection string falls back to the default connection, and
			// providerName is then ignored.
			if (String.IsNullOrEmpty(connectionString))
		    {
		        db = new ROTOR_DB_dboDB();
		    }
		    else
		    {
		        db = new ROTOR_DB_dboDB(connectionString, providerName);
		    }
			IRepository<ArchivedSampleResult> repo = new SubSonicRepository<ArchivedSampleResult>(db);
			return repo;
		}
		/// <summary>
		/// Returns a reference to the default Repository for this class.
		/// </summary>
		internal static IRepository<ArchivedSampleResult> GetRepo()
		{
			// The empty strings send GetRepo down the default-connection branch.
			return GetRepo("", "");
		}
		/// <summary>
		/// Checks to see if the object exists. Uses the 'SingleOrDefault' method off of the repository.
		/// </summary>
		private static ArchivedSampleResult SingleOrDefault(IRepository<ArchivedSampleResult> repo, Expression<Func<ArchivedSampleResult, bool>> expression)
		{
			// Despite the name, several matches do not throw; the first row returned wins. The
			// flags are set here so that a later Save updates the row rather than inserting it.
			ArchivedSampleResult single = repo.Find(expression).FirstOrDefault();
			if (single != null)
			{
				single.SetIsLoaded(true);
				single.SetIsNew(false);

				return single;
			}
			return null;
		}
		/// <summary>
		/// Checks to see if the object exists. Uses the 'SingleOrDefault' method off of the repository.
		/// </summary>
		public static ArchivedSampleResult SingleOrDefault(Expression<Func<ArchivedSampleResult, bool>> expression)
		{
			var repo = GetRepo();
			return SingleOrDefault(repo, expression);
		}
		/// <summary>
		/// Checks to see if the object exists. Uses the 'SingleOrDefault' method off of the repository.
		/// </summary>
		public static ArchivedSampleResult SingleOrDefault(Expression<Func<ArchivedSampleResult, bool>> expression, string connectionString, string providerName)
		{
			var repo = GetRepo(connectionString, providerName);
			return SingleOrDefault(repo, expression);
		}
		/// <summary>
		/// Checks to see if the object exists. Returns a new Entity if no record is returned by the database.
		///	Uses the 'FirstOrDefault' method off the repository. 
		/// </summary>
		private static ArchivedSampleResult SingleOrNew(IRepository<ArchivedSampleResult> repo, Expression<Func<ArchivedSampleResult, bool>> expression)
		{
			ArchivedSampleResult single = repo.Find(expression).FirstOrDefault();
			if (single != null)
			{
				single.SetIsLoaded(true);
				single.SetIsNew(false);

				return single;
			}
			// When nothing matches, a blank unsaved record is returned, not null. Values from the
			// expression are not copied into it, and Save on it inserts.
			single = new ArchivedSampleResult();
			return single; 
		}
		/// <summary>
		/// Checks to see if the object exists. Returns a new Entity if no record is returned by the database.
		///	Uses the 'FirstOrDefault' method off the repository. 
		/// </summary>
		public static ArchivedSampleResult SingleOrNew(Expression<Func<ArchivedSampleResult, bool>> expression)
		{
			var repo = GetRepo();
			return SingleOrNew(repo, expression);
		}
		/// <summary>
		/// Checks to see if the object exists. Returns a new Entity if no record is returned by the database.
		///	Uses the 'FirstOrDefault' method off the repository. 
		/// </summary>
		public static ArchivedSampleResult SingleOrNew(Expression<Func<ArchivedSampleResult, bool>> expression, string connectionString, string providerName)
		{
			var repo = GetRepo(connectionString, providerName);
			ArchivedSampleResult single = SingleOrNew(repo, expression);
			if (single.IsNew() && !String.IsNullOrEmpty(connectionString))
				single = new ArchivedSampleResult(connectionString, providerName);
			return single;
		}
		/// <summary>
		/// Checks to see if any records exist that match the passed expression.
		///	Uses the 'Any' method for the query.
		/// </summary>
		public static bool Exists(Expression<Func<ArchivedSampleResult, bool>> expression, string connectionString, string providerName)
		{
			// Any runs on the repository query, so only a yes/no result is fetched, not the rows.
			return All(connectionString, providerName).Any(expression);
		}
		/// <summary>
		/// Checks to see if any records exist that match the passed expression.
		///	Uses the 'Any' method for the query.
		/// </summary>
		public static bool Exists(Expression<Func<ArchivedSampleResult, bool>> expression)
		{
			return All().Any(expression);
		}
		/// <summary>
		/// Returns a collection of with the conditions specified by the passed expression parameter.
		///	Used the IRepository.Find method to perform the query.
		/// </summary>
		public static IList<ArchivedSampleResult> Find(Expression<Func<ArchivedSampleResult, bool>> expression)
		{
            var repo = GetRepo();
			return repo.Find(expression).ToList();
		}
		/// <summary>
		/// Returns a collection of with the conditions specified by the passed expression parameter.
		///	Used the IRepository.Find method to perform the query.
		/// </summary>
		public static IList<ArchivedSampleResult> Find(Expression<Func<ArchivedSampleResult, bool>> expression, string connectionString, string providerName)
		{
			var repo = GetRepo(connectionString, providerName);
			return repo.Find(expression).ToList();
		}
		/// <summary>
		/// Returns an IQueryable of ArchivedSampleResult. Uses the GetRepo().GetAll() method to retrive the data.
		/// </summary>
		public static IQueryable<ArchivedSampleResult> All(string connectionString, string providerName)
		{
			return GetRepo(connectionString, providerName).GetAll();
		}
		/// <summary>
		/// Returns an IQueryable of ArchivedSampleResult. Uses the GetRepo().GetAll() method to retrive the data.
		/// </summary>
		public static IQueryable<ArchivedSampleResult> All()
		{
			return GetRepo().GetAll();
		}
		/// <summary>
		/// Returns a paged collection.
		///	Uses the IRepository.GetPaged method to perform the query.
		/// </summary>
		public static PagedList<ArchivedSampleResult> GetPaged(string sortBy, int pageIndex, int pageSize, string connectionString, string providerName)
		{
			return GetRepo(connectionString, providerName).GetPaged(sortBy, pageIndex, pageSize);
		}
		/// <summary>
		/// Returns a paged collection.
		///	Uses the IRepository.GetPaged method to perform the query.
		/// </summary>
		public static PagedList<ArchivedSampleResult> GetPaged(string sortBy, int pageIndex, int pageSize)
		{
			return GetRepo().GetPaged(sortBy, pageIndex, pageSize);
		}
		/// <summary>
		/// Returns a paged collection.
		///	Uses the IRepository.GetPaged method to perform the query.
		/// </summary>
		public static PagedList<ArchivedSampleResult> GetPaged(int pageIndex, int pageSize, string connectionString, string providerName)
		{
			return GetRepo(connectionString, providerName).GetPaged(pageIndex, pageSize);
		}
		/// <summary>
		/// Returns a paged collection.
		///	Uses the IRepository.GetPaged method to perform the query.
		/// </summary>
		public static PagedList<ArchivedSampleResult> GetPaged(int pageIndex, int pageSize)
		{
			return GetRepo().GetPaged(pageIndex, pageSize);
		}
		
		#endregion
        #region Operators

		/// <summary>
		/// Static method to compare two ArchivedSampleResult objects.
		/// </summary>
		public static bool operator ==(ArchivedSampleResult a, ArchivedSampleResult b)
		{
			// This also covers both sides being null.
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
	
		/// <summary>
		/// Static method to compare two ArchivedSampleResult objects.
		/// </summary>
		public static bool operator !=(ArchivedSampleResult a, ArchivedSampleResult b)
		{
			return !(a == b);
		}
        #endregion

		#region IActiveRecord members	

		/// <summary>
		/// Gets the name of the key column for the ArchivedSampleResult table. Used for SubSonic queries.
		/// </summary>
		public string KeyName()
		{
			return "Id";
		}

		/// <summary>
		/// Gets the value of the primary key column for the ArchivedSampleResult table. Used for SubSonic queries.
		/// </summary>
		public Object KeyValue()
		{
			return Id;
		}

		/// <summary>
		/// Sets the value of the primary key column for the ArchivedSampleResult table. Used for SubSonic queries.
		/// </summary>
        public void SetKeyValue(Object value)
        {
            if (value != null && value != DBNull.Value)
            {
                // The key returned by an insert may come back as another numeric type, so it is
                // converted to long. Setting it through reflection runs the Id setter, which
                // raises PropertyChanged and marks Id dirty. A null or DBNull key leaves Id
                // unchanged.
                var vs = value.ChangeTypeTo<long>();
                GetType().GetProperty(KeyName()).SetValue(this, vs, null);
            }
        }
		/// <summary>
		/// Returns the value of the descriptor column ACreatedBy.
		/// </summary>
		public override string ToString()
		{
			// ACreatedBy starts as an empty string, so an unset record returns "" here, not the
			// type name. Only an explicit null falls through to base.
			if(ACreatedBy != null)
			{
				return ACreatedBy.ToString();
			}
			return base.ToString();
		}
		
		/// <summary>
		/// Indicates whether the current object is equal to another object of the same type. Uses only the ArchivedSampleResult Id.
		/// Values must first be non null and storage mode should not be new.
		/// ArchivedSampleResult1 = ArchivedSampleResult2
		/// </summary>
		/// <returns>
		/// true if the current object is equal to the other parameter; otherwise, false.
		/// </returns>
		/// <param name="obj">An object to compare with this object.</param>
		public override bool Equals(object obj)
        {
            // A record that has not been saved compares by reference only, so two new records that
            // both still hold Id 0 are unequal. Saved records compare by Id alone, even if other
            // fields differ.
            if ((obj is ArchivedSampleResult) && (KeyValue() != null) && (!isNew))
                return (KeyValue().Equals(((ArchivedSampleResult)obj).KeyValue()));
            else
                return ReferenceEquals(this, obj);
        }

        /// <summary>
        /// Hash Function.
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // This must agree with Equals. Add sets isNew to false, so the hash code changes once
            // a record is saved; an unsaved instance put in a hashed collection cannot be found
            // there after Save.
            if ((!isNew) && (KeyValue() != null))
                return KeyValue().GetHashCode();
            else
                return base.GetHashCode();
        }

		/// <summary>
		/// Returns the value of the descriptor column, or an empty string.
		/// </summary>
		public string DescriptorValue()
		{
			if(ACreatedBy != null)
			{
				return ACreatedBy.ToString();
			}
			return string.Empty;
		}

		/// <summary>
		/// Gets the name of the descriptor column.
		/// </summary>
		public string DescriptorColumn()
		{
			return "ACreatedBy";
		}

		/// <summary>
		/// Gets the name of the key column.
		/// </summary>
		public static string GetKeyColumn()
		{
			return "Id";
		}

		/// <summary>
		/// Gets the name of the descriptor column.
		/// </summary>
		public static string GetDescriptorColumn()
		{
			return "ACreatedBy";
		}
		#endregion

		#region One To One Helpers

		#endregion

		#region One To Many Helpers
		/// <summary>
		/// Returns a query of ArchivedSampleResultSet as a collection
		/// matching this instance in its 'IdResult' property.
		/// </summary>
		public IQueryable<ArchivedSampleResultSet> ArchivedSampleResultSets
		{
			get
			{
				var repo = ArchivedSampleResultSet.GetRepo();
				// The lambda captures this, so Id is read when the query is enumerated, not when
				// the property is read. Each access builds a new repository on the default
				// connection.
				return repo.GetAll().Where(items => items.IdResult == this.Id); 
			}
		}
		#endregion
		#region Foreign Keys and References

		ArchivedSampleOrder orderDbColumn = null;
	
		/// <summary>
		/// Returns a ArchivedSampleOrder ActiveRecord object related to this ArchivedSampleResult
		///
		/// </summary>
		public ArchivedSampleOrder Order {
			get	
			{
				/* Only create a single ArchivedSampleOrder ActiveRecord object per 
				 * ArchivedSampleResult ActiveRecord object instance.
				 */			
				if (orderDbColumn == null || (orderDbColumn.Id != idOrderDbColumn))
				{
					// This lookup always uses the default connection, even when this instance was
					// built with its own connection string.
					orderDbColumn = ArchivedSampleOrder.SingleOrDefault(x => x.Id== idOrderDbColumn);
				}
				return orderDbColumn;
			}
			set
			{
				if (value == null)
				{
					// Clearing the order stores -1 and marks IdOrder dirty. A record that never
					// had an order holds the initial 0 instead, so "no order" has two values.
					IdOrder = -1;
					orderDbColumn = null;
				}
				else
				{
					IdOrder = value.Id;
					orderDbColumn = value;
				}
			}
		}
			
		ArchivedDeviceTask taskDbColumn = null;
	
		/// <summary>
		/// Returns a ArchivedDeviceTask ActiveRecord object related to this ArchivedSampleResult
		///
		/// </summary>
		public ArchivedDeviceTask Task {
			get	
			{
				/* Only create a single ArchivedDeviceTask ActiveRecord object per 
				 * ArchivedSampleResult ActiveRecord object instance.
				 */			
				if (taskDbColumn == null || (taskDbColumn.Id != idTaskDbColumn))
				{
					// Lookup on the default connection; a missing task is cached as null and
					// queried again on the next read.
					taskDbColumn = ArchivedDeviceTask.SingleOrDefault(x => x.Id== idTaskDbColumn);
				}
				return taskDbColumn;
			}
			set
			{
				if (value == null)
				{
					// Same rule as Order: clearing stores -1, while a never-set IdTask stays 0.
					IdTask = -1;
					taskDbColumn = null;
				}
				else
				{
					IdTask = value.Id;
					taskDbColumn = value;
				}
			}
		}
			
		ArchivedDeviceTaskMethodic taskMethodicDbColumn = null;
	
		/// <summary>
		/// Returns a ArchivedDeviceTaskMethodic ActiveRecord object related to this ArchivedSampleResult
		///
		/// </summary>
		public ArchivedDeviceTaskMethodic TaskMethodic {
			get	
			{
				/* Only create a single ArchivedDeviceTaskMethodic ActiveRecord object per 
				 * ArchivedSampleResult ActiveRecord object instance.
				 */			
				if (taskMethodicDbColumn == null || (taskMethodicDbColumn.Id != idTaskMethodicDbColumn))
				{
					taskMethodicDbColumn = ArchivedDeviceTaskMethodic.SingleOrDefault(x => x.Id== idTaskMethodicDbColumn);
				}
				return taskMethodicDbColumn;
			}
			set
			{
				if (value == null)
				{
					// Same rule as Order: clearing stores -1, while a never-set IdTaskMethodic
					// stays 0.
					IdTaskMethodic = -1;
					taskMethodicDbColumn = null;
				}
				else
				{
					IdTaskMethodic = value.Id;
					taskMethodicDbColumn = value;
				}
			}
		}

		#endregion

		#region Model Properties

		
		private long idDbColumn = 0;
        [SubSonic.SqlGeneration.Schema.SubSonicPrimaryKey]
		
		public long Id
		{
			get { return idDbColumn; }
			set
			{
				// Only a real change marks the column dirty and raises PropertyChanged. Assigning
				// the same value leaves the record clean, so Update skips it. The name check keeps
				// each column in dirtyColumns at most once.
				if (idDbColumn != value)
				{
					idDbColumn = value;
					var col = this.Columns.SingleOrDefault(x => x.Name == "Id");
					if(col != null)
					{
						if (!this.GetDirtyColumns().Any(x => x.Name == col.Name))
						{
							this.GetDirtyColumns().Add(col);
						}
					}
					this.OnPropertyChanged("Id");
				}
			}
		}
		
		private long idOrderDbColumn = 0;
		
		public long IdOrder
		{
			get { return idOrderDbColumn; }
			set
			{
				if (idOrderDbColumn != value)
				{
					idOrderDbColumn = value;
					var col = this.Columns.SingleOrDefault(x => x.Name == "IdOrder");
					if(col != null)
					{
						if (!this.GetDirtyColumns().Any(x => x.Name == col.Name))
						{
							this.GetDirtyColumns().Add(col);
						}
					}
					this.OnPropertyChanged("IdOrder");
				}
			}
		}
		
		private long idTaskMethodicDbColumn = 0;
		
		public long IdTaskMethodic
		{
			get { return idTaskMethodicDbColumn; }
			set
			{
				if (idTaskMethodicDbColumn != value)
				{
					idTaskMethodicDbColumn = value;
					var col = this.Columns.SingleOrDefault(x => x.Name == "IdTaskMethodic");
					if(col != null)
					{
						if (!this.GetDirtyColumns().Any(x => x.Name == col.Name))
						{
							this.GetDirtyColumns().Add(col);
						}
					}
					this.OnPropertyChanged("IdTaskMethodic");
				}
			}
		}
		
		private long idTaskDbColumn = 0;
		
		public long IdTask
		{
			get { return idTaskDbColumn; }
			set
			{
				if (idTaskDbColumn != value)
				{
					idTaskDbColumn = value;
					var col = this.Columns.SingleOrDefault(x => x.Name == "IdTask");
					if(col != null)
					{
						if (!this.GetDirtyColumns().Any(x => x.Name == col.Name))
						{
							this.GetDirtyColumns().Add(col);
						}
					}
					this.OnPropertyChanged("IdTask");
				}
			}
		}
		
		private int resultStatusDbColumn = 0;
		
		public int ResultStatus
		{
			get { return resultStatusDbColumn; }
			set
			{
				if (resultStatusDbColumn != value)
				{
					resultStatusDbColumn = value;
					var col = this.Columns.SingleOrDefault(x => x.Name == "ResultStatus");
					if(col != null)
					{
						if (!this.GetDirtyColumns().Any(x => x.Name == col.Name))
						{
							this.GetDirtyColumns().Add(col);
						}
					}
					this.OnPropertyChanged("ResultStatus");
				}
			}
		}
		
		/// <summary>
		/// There is no initializer, so an unset date is DateTime.MinValue.
		/// </summary>
		private DateTime aCreatedOnDbColumn;
		
		public DateTime ACreatedOn
		{
			get { return aCreatedOnDbColumn; }
			set
			{
				if (aCreatedOnDbColumn != value)
				{
					aCreatedOnDbColumn = value;
					var col = this.Columns.SingleOrDefault(x => x.Name == "ACreatedOn");
					if(col != null)
					{
						if (!this.GetDirtyColumns().Any(x => x.Name == col.Name))
						{
							this.GetDirtyColumns().Add(col);
						}
					}
					this.OnPropertyChanged("ACreatedOn");
				}
			}
		}
		
		private DateTime aModifiedOnDbColumn;
		
		public DateTime AModifiedOn
		{
			get { return aModifiedOnDbColumn; }
			set
			{
				if (aModifiedOnDbColumn != value)
				{
					aModifiedOnDbColumn = value;
					var col = this.Columns.SingleOrDefault(x => x.Name == "AModifiedOn");
					if(col != null)
					{
						if (!this.GetDirtyColumns().Any(x => x.Name == col.Name))
						{
							this.GetDirtyColumns().Add(col);
						}
					}
					this.OnPropertyChanged("AModifiedOn");
				}
			}
		}
		
		/// <summary>
		/// Starts as an empty string rather than null, so ToString and DescriptorValue return "" on
		/// a new record.
		/// </summary>
		private string aCreatedByDbColumn = "";
        [SubSonic.SqlGeneration.Schema.SubSonicStringLength(255)]
		
		public string ACreatedBy
		{
			get { return aCreatedByDbColumn; }
			set
			{
				if (aCreatedByDbColumn != value)
				{
					aCreatedByDbColumn = value;
					var col = this.Columns.SingleOrDefault(x => x.Name == "ACreatedBy");
					if(col != null)
					{
						if (!this.GetDirtyColumns().Any(x => x.Name == col.Name))
						{
							this.GetDirtyColumns().Add(col);
						}
					}
					this.OnPropertyChanged("ACreatedBy");
				}
			}
		}
		
		private string aModifiedByDbColumn = "";
        [SubSonic.SqlGeneration.Schema.SubSonicStringLength(255)]
		
		public string AModifiedBy
		{
			get { return aModifiedByDbColumn; }
			set
			{
				if (aModifiedByDbColumn != value)
				{
					aModifiedByDbColumn = value;
					var col = this.Columns.SingleOrDefault(x => x.Name == "AModifiedBy");
					if(col != null)
					{
						if (!this.GetDirtyColumns().Any(x => x.Name == col.Name))
						{
							this.GetDirtyColumns().Add(col);
						}
					}
					this.OnPropertyChanged("AModifiedBy");
				}
			}
		}
		
		private int printsCountDbColumn = 0;
		
		public int PrintsCount
		{
			get { return printsCountDbColumn; }
			set
			{
				if (printsCountDbColumn != value)
				{
					printsCountDbColumn = value;
					var col = this.Columns.SingleOrDefault(x => x.Name == "PrintsCount");
					if(col != null)
					{
						if (!this.GetDirtyColumns().Any(x => x.Name == col.Name))
						{
							this.GetDirtyColumns().Add(col);
						}
					}
					this.OnPropertyChanged("PrintsCount");
				}
			}
		}
	
		#endregion

		#region ActiveRecord methods
		#region CRUD Methods

		/// <summary>
		/// Returns an DbCommand object for an UPDATE query to the database, using the current provider for the repository.
		/// </summary>
		public DbCommand GetUpdateCommand() {
            // Commands are built against the provider of this instance's own database object, not
            // the default one.
            global::SubSonic.Query.Update q = this.ToUpdateQuery(db.Provider);
            return q.GetCommand().ToDbCommand();
        }

		/// <summary>
		/// Returns an DbCommand object for an INSERT query to the database, using the current provider for the repository.
		/// </summary>
		public DbCommand GetInsertCommand() {
            global::SubSonic.Query.Insert q = this.ToInsertQuery(db.Provider);
            return q.GetCommand().ToDbCommand();
		}

        /// <summary>
        /// Returns an DbCommand object for an DELETE query to the database, using the current provider for the repository.
        /// </summary>
        public DbCommand GetDeleteCommand() {
            global::SubSonic.Query.Delete q = this.ToDeleteQuery(db.Provider);
            return q.GetCommand().ToDbCommand();
		}

		/// <summary>
		/// Updates any loaded properties for this ArchivedSampleResult object, using the default Provider 
		/// or, if supplied, the current IDataProvider
		/// </summary>
		public void Update()
		{
			this.Update(db.DataProvider);
		}
		/// <summary>
		/// Updates a collection of ArchivedSampleResult objects in the database.
		/// </summary>
		public static void Update(IEnumerable<ArchivedSampleResult> collection)
		{
			GetRepo().Update(collection);
		}
		/// <summary>
		/// Updates any loaded properties for this ArchivedSampleResult object, using the supplied Database
		/// </summary>
		public void Update(SubSonic.DataProviders.IDataProvider provider)
		{
			// With no dirty columns, nothing is sent to the database.
			if (dirtyColumns.Count > 0) {
				repo.Update(this, provider);
				dirtyColumns.Clear();
			}
		}

		/// <summary>
		/// Adds an ArchivedSampleResult object using the default Provider 
		/// or, if supplied, the current IDataProvider
		/// </summary>
		public void Add()
		{
            Add(db.DataProvider);
		}
		/// <summary>
		/// Adds an ArchivedSampleResult object to the supplied IDataProvider
		/// </summary>
		public void Add(SubSonic.DataProviders.IDataProvider provider)
		{
			// Add does not check isNew. Calling it on a record that is already saved inserts
			// another row and overwrites Id with the new key.
			SetKeyValue(repo.Add(this,provider));
			dirtyColumns.Clear();
			isNew = false;
			isLoaded = true; 
		}

		/// <summary>
		/// Saves any loaded properties for this ArchivedSampleResult object, using the default Provider.
		/// </summary>
		public void Save()
		{
			Save(db.DataProvider);
		}

		/// <summary>
		/// Saves any loaded properties for this ArchivedSampleResult object, using the supplied IDataProvider.
		/// </summary>
		public void Save(SubSonic.DataProviders.IDataProvider provider)
		{
			// isNew alone decides between insert and update, so a record marked as not new whose
			// row is absent is updated, not inserted.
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
        /// Deletes the instantiated ArchivedSampleResult object, using the supplied database.
        /// </summary>
        public int Delete(SubSonic.DataProviders.IDataProvider provider)
        {
			// Deletes by key only and returns the row count, which is 0 when no row has this Id.
			// isNew and isLoaded are left as they were.
			int rowsAffected = repo.Delete(this.KeyValue());
			return rowsAffected;
		}

        /// <summary>
        /// Deletes the instantiated ArchivedSampleResult object, using the default database.
        /// </summary>
        public void Delete()
        {
			Delete(db.DataProvider);
		}

		/// <summary>
		/// Deletes all ArchivedSampleResult objects that match the passed expression.
		/// </summary>
		public static int Delete(Expression<Func<ArchivedSampleResult, bool>> expression)
		{
			var repo = GetRepo();
			// Uses the default connection. It returns the number of rows removed, which is 0 when
			// nothing matches.
			return repo.DeleteMany(expression);
		}
		#endregion
		public void Load(IDataReader rdr)
		{
			// This overload always disposes the reader after reading.
			Load(rdr, true);
		}

		public void Load(IDataReader rdr, bool closeReader)
        {
			// Only the first row is read. With no rows, isLoaded becomes false and isNew is left
			// unchanged.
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
					// When the mapping fails, the flag is reset and the exception propagates
					// before the dispose step, so on this path the caller still owns the reader
					// even if closeReader is true.
					isLoaded = false;
					throw;
				}
			}
            else
            {
                isLoaded = false;
            }

			if (closeReader)
				rdr.Dispose();
		}
		#endregion
	} 
}

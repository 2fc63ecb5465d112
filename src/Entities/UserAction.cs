/*
 * Maps one row of the UserActions table to an object that tracks its own state and saves itself.
 * Each instance gets a database context and a SubSonic repository in its constructor. Init then
 * reads the table schema, so a property setter can find its column and add it once to the dirty
 * list when a value really changes. Static helpers build a new repository on each call, from a
 * connection string or the default database, to query, page, test for or delete rows. Save calls
 * Add for new records and Update otherwise, and Update writes only when some column is dirty.
 */
using System.Linq;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Reflection;
using SubSonic.DataProviders;
using SubSonic.Extensions;
using SubSonic.Query;
using SubSonic.Schema;
using SubSonic.SqlGeneration.Schema;
using System.Data.Common;
using SubSonic.Repository;
using System.Data;
namespace DataAccess.Entities
{
	/// <summary>
	/// Table: UserActions
	/// Primary Key: Id
	/// Audit log row. Action holds a DataAccess.Enums.UserAction value as int.
	/// </summary>

    public class UserAction : IBasicRecord, IActiveRecord, INotifyPropertyChanged
    {
		#region INotifyPropertyChanged Members

		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void OnPropertyChanged(string propertyName)
		{
			// Copies the handler to a local so that a subscriber removed between the null check
			// and the call cannot cause a call on null.
			var eh = PropertyChanged;
			if (eh != null)
			{
				eh(this, new PropertyChangedEventArgs(propertyName));
			}
		}


		#endregion

		/// <summary>
		/// Decides between insert and update in Save; Init sets it true, and Add, a successful
		/// reader load or a static single-row lookup clears it.
		/// </summary>
		bool isNew;
		public bool IsNew()
		{
			return isNew;
		}

		/// <summary>
		/// Exposes isNew as a property while SubSonicIgnore keeps it out of the column mapping.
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
		/// Columns changed since creation or the last Add, each held at most once; setters fill it,
		/// Add empties it, and Update skips the database while it is empty.
		/// </summary>
		List<IColumn> dirtyColumns;
		public bool IsDirty()
		{
			return (dirtyColumns.Count > 0);
		}

		public List<IColumn> GetDirtyColumns()
		{
			return dirtyColumns;
		}

		/// <summary>
		/// Context whose provider backs the parameterless Add, Update, Save and Delete and the
		/// command builders.
		/// </summary>
		protected readonly ROTOR_DB_dboDB db;
		private ITable tbl;
		public IList<IColumn> Columns
		{
			get
			{
				return tbl.Columns;
			}
		}

		private long idDbColumn;
		private int actionDbColumn;
		private string actionDescriptionDbColumn;
		private string entitiesInfoDbColumn;
		private DateTime createdOnDbColumn;
		private string createdByDbColumn;
		IRepository<UserAction> repo;

		//re-usable init function
		private void Init()
		{
			// Must run after repo is assigned, because the table schema it fetches is what every
			// property setter searches by column name.
			dirtyColumns = new List<IColumn>();
			tbl = repo.GetTable();
			SetIsNew(true);
		}

		#region Ctors
		public UserAction(string connectionString, string providerName)
		{
			db = new ROTOR_DB_dboDB(connectionString, providerName);
			repo = new SubSonicRepository<UserAction>(db);
			Init();
		}

		public UserAction()
		{
			db = new ROTOR_DB_dboDB();
			repo = new SubSonicRepository<UserAction>(db);
			Init();
		}

		/// <summary>
		/// Runs the parameterless constructor first, then fills this instance from the first row
		/// matching the expression; IsLoaded reports whether the repository found one.
		/// </summary>
		public UserAction(Expression<Func<UserAction, bool>> expression) : this()
		{
			SetIsLoaded(repo.Load(this, expression));
			if (isLoaded)
			{
				
			}
		}
		#endregion
		#region Load by param
		
		/// <summary>
		/// A null or empty connection string selects the default database and ignores providerName;
		/// every call builds a new context and repository.
		/// </summary>
		internal static IRepository<UserAction> GetRepo(string connectionString, string providerName)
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
			IRepository<UserAction> _repo = new SubSonicRepository<UserAction>(_db);
			return _repo;
		}
		internal static IRepository<UserAction> GetRepo()
		{
			return GetRepo("", "");
		}

		/// <summary>
		/// Takes only the first match, so several matching rows give one record rather than an
		/// error; the hit is marked loaded and not new so a later Save updates it.
		/// </summary>
		private static UserAction SingleOrDefault(IRepository<UserAction> repo, Expression<Func<UserAction, bool>> expression)
		{
			var results = repo.Find(expression).FirstOrDefault();
			if (results != null)
			{
				results.SetIsLoaded(true);
				results.SetIsNew(false);
				return results;
			}
			return null;
			
		}
				
		public static UserAction SingleOrDefault(Expression<Func<UserAction, bool>> expression)
		{
			var repo = GetRepo();
			return SingleOrDefault(repo, expression);
		}
		
		public static UserAction SingleOrDefault(Expression<Func<UserAction, bool>> expression, string connectionString, string providerName)
		{
			var repo = GetRepo(connectionString, providerName);
			return SingleOrDefault(repo, expression);
		}


		private static UserAction SingleOrNew(IRepository<UserAction> repo, Expression<Func<UserAction, bool>> expression)
		{
			var results = repo.Find(expression).FirstOrDefault();
			if (results != null)
			{
				results.SetIsLoaded(true);
				results.SetIsNew(false);
				return results;
			}
			else
				{
				// The fresh record comes from the parameterless constructor, so it is bound to the
				// default database even when a connection string was given.
				// The overload that takes a connection string rebinds it to that database.
				results = new UserAction();
				}
            return results;
		}


		   public static UserAction SingleOrNew(Expression<Func<UserAction, bool>> expression)
			{
				var repo = GetRepo();
				return SingleOrNew(repo, expression);
			}


		   public static UserAction SingleOrNew(Expression<Func<UserAction, bool>> expression, string connectionString, string providerName)
			{
				var repo = GetRepo(connectionString, providerName);
				UserAction single = SingleOrNew(repo, expression);
				// Replaces the fresh record only when a connection string was given, the same test
				// GetRepo uses to choose the default database.
				if (single.IsNew() && !String.IsNullOrEmpty(connectionString))
					single = new UserAction(connectionString, providerName);
				return single;
			}

				
		/// <summary>
		/// The filter and Any are composed onto the IQueryable from All, so they form one query
		/// against the chosen database.
		/// </summary>
		public static bool Exists(Expression<Func<UserAction, bool>> expression, string connectionString, string providerName)
		{
			return (All(connectionString, providerName).Where(expression).Any());
		}


		public static bool Exists(Expression<Func<UserAction, bool>> expression)
		{
			return (All().Where(expression).Any());
		}
		

        /// <summary>
        /// Runs the query at once and copies the results into a list; unlike SingleOrDefault,
        /// nothing here marks the returned records loaded or not new.
        /// </summary>
        public static IList<UserAction> Find(Expression<Func<UserAction, bool>> expression)
		{
			var repo = GetRepo();
			return repo.Find(expression).ToList();
		}
		
		public static IList<UserAction> Find(Expression<Func<UserAction, bool>> expression, string connectionString, string providerName)
		{
			var repo = GetRepo(connectionString, providerName);
			return repo.Find(expression).ToList();
		}


        public static IQueryable<UserAction> All(string connectionString, string providerName)
		{
			return GetRepo(connectionString, providerName).GetAll();
		}


        public static IQueryable<UserAction> All()
		{
			return GetRepo().GetAll();
		}

		/// <summary>
		/// sortBy is handed to the repository as given, and a new repository is built for this
		/// single call.
		/// </summary>
		public static PagedList<UserAction> GetPaged(string sortBy, int pageIndex, int pageSize, string connectionString, string providerName)
		{
			return GetRepo(connectionString, providerName).GetPaged(sortBy, pageIndex, pageSize);
		}

		public static PagedList<UserAction> GetPaged(string sortBy, int pageIndex, int pageSize)
		{
			return GetRepo().GetPaged(sortBy, pageIndex, pageSize);
		}
		
		public static PagedList<UserAction> GetPaged(int pageIndex, int pageSize, string connectionString, string providerName)
		{
			return GetRepo(connectionString, providerName).GetPaged(pageIndex, pageSize);
		}

		public static PagedList<UserAction> GetPaged(int pageIndex, int pageSize)
		{
			return GetRepo().GetPaged(pageIndex, pageSize);
		}


        #endregion
        #region Equality & Descriptor

        public static bool operator ==(UserAction a, UserAction b)
		{
			// The reference check also covers both sides being null; one null side then gives
			// false, otherwise key-based Equals decides.
			if (ReferenceEquals(a, b))
			{
				return true;
			}

			if (((object)a == null) || ((object)b == null))
			{
				return false;
			}

			return a.Equals(b);
		}

		public static bool operator !=(UserAction a, UserAction b)
		{
			return !(a == b);
		}

		public string KeyName() { return "Id"; }
		public object KeyValue() { return Id; }

		/// <summary>
		/// Null and DBNull leave Id unchanged. Other values are converted to long and written
		/// through the Id property by reflection, so the setter runs: a returned value such as 42
		/// becomes Id 42 and marks Id dirty.
		/// </summary>
		public void SetKeyValue(object value)
		{
			if (value != null && value != DBNull.Value)
			{
				var settable = value.ChangeTypeTo<long>();
				this.GetType().GetProperty(KeyName()).SetValue(this, settable, null);
			}
		}
		/// <summary>
		/// Falls back to the type name when ActionDescription is null.
		/// </summary>
		public override string ToString()
		{
			if (this.ActionDescription != null)
				return this.ActionDescription.ToString();

			return base.ToString();
		}
		/// <summary>
		/// Records compare by Id only once they are no longer new: two loaded rows with Id 7 are
		/// equal, while a new record equals only itself. KeyValue boxes a long, so it is never
		/// null.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj is UserAction && this.KeyValue() != null && !this.isNew)
			{
				return this.KeyValue().Equals(((UserAction)obj).KeyValue());
			}

			return base.Equals(obj);
		}

		/// <summary>
		/// Matches Equals: the key's hash once the record is not new, the identity hash before, so
		/// the value changes when Add or a load clears isNew.
		/// </summary>
		public override int GetHashCode()
		{
			if (!this.isNew && this.KeyValue() != null)
			{
				return this.KeyValue().GetHashCode();
			}

			return base.GetHashCode();
		}
		
		public string DescriptorValue()
		{
			if (this.ActionDescription != null)
				return this.ActionDescription.ToString();
			else
				return string.Empty;
		}

		public string DescriptorColumn()
		{
			return "ActionDescription";
		}

		public static string GetKeyColumn()
		{
			return "Id";
		}
        
		public static string GetDescriptorColumn()
		{
			return "ActionDescription";
		}

		#endregion
		#region One To Many

		#endregion
		#region Foreign one to one lookups

		#endregion
		#region Props

		[SubSonicPrimaryKey]
		public long Id
		{
			get
			{
				return idDbColumn;
			}
			set
			{
				// Assigning the value already held does nothing: no dirty mark and no
				// PropertyChanged.
				if (idDbColumn != value)
				{
				    // The column comes from the table schema by name; if the schema lacks it, the
				    // value is still stored and the event raised, but nothing is marked dirty.
				    var col = tbl.Columns.SingleOrDefault(x => x.Name == "Id");
					idDbColumn = value;
				    if(null != col)
                    {
                        var dirty = GetDirtyColumns();
                        if (!dirty.Any(x => x.Name == col.Name))
                        {
                            GetDirtyColumns().Add(col);
                        }
                    }
					OnPropertyChanged("Id");
				}
			}
		}

		public int Action
		{
			get
			{
				return actionDbColumn;
			}
			set
			{
				if (actionDbColumn != value)
				{
				    var col = tbl.Columns.SingleOrDefault(x => x.Name == "Action");
					actionDbColumn = value;
				    if(null != col)
                    {
                        var dirty = GetDirtyColumns();
                        // The name check keeps each column once: setting Action from 0 to 3 and
                        // then to 4 leaves a single Action entry.
                        if (!dirty.Any(x => x.Name == col.Name))
                        {
                            GetDirtyColumns().Add(col);
                        }
                    }
					OnPropertyChanged("Action");
				}
			}
		}

		[SubSonicStringLength(65535)]
		public string ActionDescription
		{
			get
			{
				return actionDescriptionDbColumn;
			}
			set
			{
				// Strings compare by value here, so assigning an equal string held in another
				// instance changes nothing.
				if (actionDescriptionDbColumn != value)
				{
				    var col = tbl.Columns.SingleOrDefault(x => x.Name == "ActionDescription");
					actionDescriptionDbColumn = value;
				    if(null != col)
                    {
                        var dirty = GetDirtyColumns();
                        if (!dirty.Any(x => x.Name == col.Name))
                        {
                            GetDirtyColumns().Add(col);
                        }
                    }
					OnPropertyChanged("ActionDescription");
				}
			}
		}

		[SubSonicStringLength(65535)]
		public string EntitiesInfo
		{
			get
			{
				return entitiesInfoDbColumn;
			}
			set
			{
				if (entitiesInfoDbColumn != value)
				{
				    var col = tbl.Columns.SingleOrDefault(x => x.Name == "EntitiesInfo");
					entitiesInfoDbColumn = value;
				    if(null != col)
                    {
                        var dirty = GetDirtyColumns();
                        if (!dirty.Any(x => x.Name == col.Name))
                        {
                            GetDirtyColumns().Add(col);
                        }
                    }
					OnPropertyChanged("EntitiesInfo");
				}
			}
		}

		/// <summary>
		/// Its default, DateTime.MinValue, is what Add treats as no time set.
		/// </summary>
		public DateTime CreatedOn
		{
			get
			{
				return createdOnDbColumn;
			}
			set
			{
				if (createdOnDbColumn != value)
				{
				    var col = tbl.Columns.SingleOrDefault(x => x.Name == "CreatedOn");
					createdOnDbColumn = value;
				    if(null != col)
                    {
                        var dirty = GetDirtyColumns();
                        if (!dirty.Any(x => x.Name == col.Name))
                        {
                            GetDirtyColumns().Add(col);
                        }
                    }
					OnPropertyChanged("CreatedOn");
				}
			}
		}

		[SubSonicStringLength(255)]
		public string CreatedBy
		{
			get
			{
				return createdByDbColumn;
			}
			set
			{
				if (createdByDbColumn != value)
				{
				    var col = tbl.Columns.SingleOrDefault(x => x.Name == "CreatedBy");
					createdByDbColumn = value;
				    if(null != col)
                    {
                        var dirty = GetDirtyColumns();
                        if (!dirty.Any(x => x.Name == col.Name))
                        {
                            GetDirtyColumns().Add(col);
                        }
                    }
					OnPropertyChanged("CreatedBy");
				}
			}
		}

		#endregion
		#region Update PK Collections

		#endregion
		#region Deep Save

		#endregion
        #region Database Execution
        public DbCommand GetUpdateCommand()
        {
			// Builds the command from this instance's values with the context's provider but does
			// not run it.
			QueryCommand result = SubSonic.Extensions.Database.ToUpdateQuery<UserAction>(this, db.Provider).GetCommand();
			return result.ToDbCommand();
		}

		public DbCommand GetInsertCommand()
		{
			QueryCommand result = SubSonic.Extensions.Database.ToInsertQuery<UserAction>(this, db.Provider).GetCommand();
			return result.ToDbCommand();
		}

		public DbCommand GetDeleteCommand()
		{
			QueryCommand result = SubSonic.Extensions.Database.ToDeleteQuery<UserAction>(this, db.Provider).GetCommand();
			return result.ToDbCommand();
		}

		public void Update()
		{
			Update(db.DataProvider);
		}

		/// <summary>
		/// Writes the batch through a new default-database repository, whichever database each
		/// record was read from.
		/// </summary>
		public static void Update(IEnumerable<UserAction> collection)
		{
			GetRepo().Update(collection);
		}

		public void Update(IDataProvider provider)
        {
			// UserActions has no ModifiedOn or ModifiedBy columns, so nothing is stamped here;
			// only the changed columns are written.
            if (this.dirtyColumns.Count > 0)
			{
				repo.Update(this, provider);
			}
		}

		public void Add()
		{
			Add(db.DataProvider);
		}

		public void Add(IDataProvider provider)
		{
		    // Stamps creation data only when unset: DateTime.MinValue counts as unset for
		    // CreatedOn, null or empty for CreatedBy.
		    if (this.CreatedOn == DateTime.MinValue) CreatedOn = DateTime.Now;
			if (string.IsNullOrEmpty(this.CreatedBy))
					this.CreatedBy = Environment.UserInfo;
			// The repository's insert result becomes the Id; clearing dirtyColumns afterwards also
			// drops the Id mark SetKeyValue added, and then the record counts as loaded and not
			// new.
			this.SetKeyValue(repo.Add(this, provider));
			dirtyColumns.Clear();
			isNew = false;
			isLoaded = true;
		}

		public void Save()
		{
			Save(db.DataProvider);
		}

		public void Save(IDataProvider provider)
		{
			// isNew alone picks the path, so the fresh record from SingleOrNew's miss branch
			// inserts and a found one updates.
			if (this.isNew)
			{
				this.Add(provider);
			}
			else
			{
				this.Update(provider);
			}
		}

		public int Delete(IDataProvider provider)
		{
			// Deletes by key value alone through the given provider and leaves this instance's
			// flags as they are.
			var result = repo.Delete(this.KeyValue(), provider);
			return result;
		}

		public void Delete()
		{
			Delete(db.DataProvider);
		}
		
		/// <summary>
		/// Removes each row matching the expression from the default database and returns the
		/// repository's count.
		/// </summary>
		public static int Delete(Expression<Func<UserAction, bool>> expression)
		{
			var repo = GetRepo();
			return repo.DeleteMany(expression);
		}

		public void Load(IDataReader rdr)
		{
			Load(rdr, true);
		}
		
		public void Load(IDataReader rdr, bool closeReader)
		{
			// Reads only the next row; without one, isLoaded is false. A mapping failure also sets
			// it false and rethrows, which skips the dispose below.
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
					isLoaded = false;
					throw;
				}
			}
			else
			{
				isLoaded = false;
			}

			// The one-argument overload passes true, so the reader is disposed after its row; pass
			// false to go on using the reader.
			if (closeReader)
				rdr.Dispose();
        }
        #endregion
    }
}

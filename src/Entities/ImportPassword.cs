/*
 * Active-record entity for the ImportPasswords table, keyed by a long Id and holding one
 * DeployPassword string of up to 255 characters. Each instance builds its own database object and
 * repository in its constructor. Init then reads the table schema so the property setters can
 * record which columns changed. Update writes only when that list is non-empty, and Add clears it.
 * Static helpers build a fresh repository per call, on the default connection when the connection
 * string is null or empty. Data-binding validation queries the table for another row with the same
 * password, and the edit methods keep one saved copy of that password for cancel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;
using SubSonic;
using SubSonic.Schema;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Collections;
using SubSonic.Repository;
using SubSonic.SqlGeneration.Schema;
using SubSonic.Extensions;
using SubSonic.DataProviders;
using DataAccess.Providers;

namespace DataAccess.Entities
{
	/// <summary>
	/// Table: ImportPasswords
	/// Primary Key: Id
	/// </summary>

	public class ImportPassword: IEditableObject, IDataErrorInfo, IBasicRecord, IActiveRecord, System.ComponentModel.INotifyPropertyChanged
    {
        #region IEditableObject
        /// <summary>
        /// Snapshot taken by BeginEdit and restored by CancelEdit; it holds one level only, so a
        /// second BeginEdit before a cancel overwrites the first snapshot.
        /// </summary>
        private string password;

        /// <summary>
        /// Excluded from mapping so it is not read as a second column; both accessors go through
        /// DeployPassword, so writes here are dirty-tracked and raise change notification for
        /// DeployPassword, not Value.
        /// </summary>
        [SubSonicIgnore]
        public string Value 
        {
            get { return DeployPassword; }
            set { DeployPassword = value; }
        }
 
        /// <summary>
        /// Begins the edit event.
        /// </summary>

        public void BeginEdit()
        {

            //save fields

            password = DeployPassword;
        }
 
        /// <summary>
        /// Cancels the edit event.
        /// </summary>

        public void CancelEdit()
        {

            //restore fields

            DeployPassword = password;
        }
 
        /// <summary>
        /// Ends the edit event.
        /// </summary>

        public void EndEdit()
        {

            //nothing to do...

        }
        #endregion

        #region IDataErrorInfo members

        /// <summary>
        /// Runs a database query on every call through the static Find on the default connection,
        /// looking for any row with a different Id and the same password. Example: this record has
        /// Id 5 and password X, and a row with Id 7 and password X exists, so the resource message
        /// is returned and IsError becomes true. An unsaved record still has Id 0, so it matches
        /// every stored row with that password.
        /// </summary>
        private string check()
        {
            ImportPassword p = Find(o => o.DeployPassword == this.DeployPassword && o.Id != this.Id).FirstOrDefault();
            if (p != null)
            {
                IsError = true;
                return Properties.Resources.PasswordAlreadyExists;
            }
            IsError = false;
            return null;
        }

        /// <summary>
        /// Changes only when Error or the DeployPassword indexer is read, not when the password is
        /// set, so it reflects the last validation read.
        /// </summary>
        [SubSonicIgnore]
        public bool IsError { get; private set; }

        [SubSonicIgnore]
        public string Error { get { return check(); } }

        /// <summary>
        /// Only DeployPassword is validated; any other column name returns null, which binding
        /// treats as no error.
        /// </summary>
        [SubSonicIgnore]
        public string this[string columnName]
        {
            get
            {
                switch (columnName)
                {
                    case "DeployPassword":
                        return check();
                    default:
                        return null;
                }
            }
        }
        #endregion

        #region INotifyPropertyChanged Members

        #region This will notify the world when any property on the object changes
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Called only by the Id and DeployPassword setters, and only when the new value differs
        /// from the old.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        #endregion

        #endregion

	    /// <summary>
	    /// Per-instance database whose Provider and DataProvider are the defaults for the command
	    /// builders and for the parameterless Update, Add, Save and Delete.
	    /// </summary>
	    protected readonly ROTOR_DB_dboDB db;
	    private SubSonic.Schema.ITable tbl;
	    private SubSonic.Repository.IRepository<ImportPassword> repo;
        /// <summary>
        /// Created in Init; every constructor must call Init before any setter runs, because the
        /// setters read both tbl and this list.
        /// </summary>
        private List<IColumn> dirtyColumns;
        private long idDbColumn;
        /// <summary>
        /// Starts as an empty string rather than null, so ToString and DescriptorValue return an
        /// empty string for a fresh record.
        /// </summary>
        private string deployPasswordDbColumn = "";

        #region IsNew and IsLoaded Tracking Methods
        bool isNew;
        bool isLoaded;
        public bool IsNew()
        {
            return isNew;
        }

        [SubSonicIgnore]
        public bool IsNewProperty
        {
            get { return isNew; }
        }

        public void SetIsNew(bool state) {
            isNew = state;
        }

        public bool IsLoaded() {
            return isLoaded;
        }

        public void SetIsLoaded(bool state) {
            isLoaded = state;
        }
        #endregion

        #region Dirty Tracking Methods

        /// <summary>
        /// Counts only changes made through the Id and DeployPassword setters since construction or
        /// the last Add.
        /// </summary>
        public bool IsDirty() {
            return dirtyColumns.Count > 0;
        }

        public List<IColumn> GetDirtyColumns() {
            return dirtyColumns;
        }

        public IList<IColumn> Columns
        {
            get
            {
                return tbl.Columns;
            }
        }

        #endregion

        /// <summary>
        /// Marks the record new so that Save inserts until Add or a load clears the flag.
        /// </summary>
        void Init()
        {
	        dirtyColumns = new List<IColumn>();
        	
        	tbl = repo.GetTable();
        	
        	SetIsNew(true);
        }
	
		//.ctor
		public ImportPassword(string connectionString, string providerName)
		{
		    // Each instance owns its database object and a repository bound to it; the static
		    // helpers do not reuse them.
		    db = new ROTOR_DB_dboDB(connectionString, providerName);
			repo=new SubSonic.Repository.SubSonicRepository<ImportPassword>(db);
			Init();
		}

		public ImportPassword()
		{
		    db = new ROTOR_DB_dboDB();
			repo=new SubSonic.Repository.SubSonicRepository<ImportPassword>(db);
			Init();
		}
		
		public ImportPassword(Expression<Func<ImportPassword, bool>> expression):this()
		{
			// IsLoaded takes the success result that the repository's Load returns for the first
			// matching row.
			SetIsLoaded(repo.Load<ImportPassword>(this, expression));
		}

		internal static IRepository<ImportPassword> GetRepo(string connectionString, string providerName)
		{
		    ROTOR_DB_dboDB db;
		    // A null or empty connection string selects the default-constructed database, and
		    // providerName is then ignored.
		    if (string.IsNullOrEmpty(connectionString))
		    {
		        db = new ROTOR_DB_dboDB();
		    }
		    else
		    {
		        db = new ROTOR_DB_dboDB(connectionString, providerName);
		    }
			IRepository<ImportPassword> repo = new SubSonic.Repository.SubSonicRepository<ImportPassword>(db);
			return repo;
		}

		internal static IRepository<ImportPassword> GetRepo()
		{
		    return GetRepo("", "");
		}
		
        static ImportPassword SingleOrDefault(IRepository<ImportPassword> repo, Expression<Func<ImportPassword, bool>> expression)
        {
        	// Only the first match is taken; any further matching rows are ignored.
        	ImportPassword single=repo.Find(expression).FirstOrDefault();
			if(single!=null)
			{
			    //both set to true, as the item has been loaded from the database, and isn't a new item.
			    single.SetIsLoaded(true);
                single.SetIsNew(false);
                return single;
			}    
			return null;
	    }

		public static ImportPassword SingleOrDefault(Expression<Func<ImportPassword, bool>> expression) {
			var repo = GetRepo();
		    return SingleOrDefault(repo, expression);
		}

		public static ImportPassword SingleOrDefault(Expression<Func<ImportPassword, bool>> expression, string connectionString, string providerName) {
			var repo = GetRepo(connectionString, providerName);
			return SingleOrDefault(repo, expression);
		}

        static ImportPassword SingleOrNew(IRepository<ImportPassword> repo, Expression<Func<ImportPassword, bool>> expression)
        {
        	ImportPassword single=repo.Find(expression).FirstOrDefault();
			if(single!=null)
			{
			    //both set to true, as the item has been loaded from the database, and isn't a new item.
			    single.SetIsLoaded(true);
                single.SetIsNew(false);
                return single;
			}
            else
            {
                // With no match, a fresh record on the default connection is returned, even from
                // the overload given a connection string. Values from the expression are not
                // copied onto it.
                // The overload that takes a connection string rebinds it to that database.
                single = new ImportPassword();
                return single;
            }
	    }


		public static ImportPassword SingleOrNew(Expression<Func<ImportPassword, bool>> expression) {
			var repo = GetRepo();
		    return SingleOrNew(repo, expression);
		}

		public static ImportPassword SingleOrNew(Expression<Func<ImportPassword, bool>> expression, string connectionString, string providerName) {
			var repo = GetRepo(connectionString, providerName);
			ImportPassword single = SingleOrNew(repo, expression);
			// A record found in the database is returned as is; with an empty connection string
			// the new default-connection record is kept.
			if (single.IsNew() && !String.IsNullOrEmpty(connectionString))
				single = new ImportPassword(connectionString, providerName);
			return single;
		}
		public static bool Exists(Expression<Func<ImportPassword, bool>> expression, string connectionString, string providerName) {
			// Any is applied to the IQueryable from All, so the test is built on the repository
			// query for the chosen database.
			return All(connectionString, providerName).Any(expression);
		}

		public static bool Exists(Expression<Func<ImportPassword, bool>> expression) {
			return All().Any(expression);
		}


		public static IList<ImportPassword> Find(Expression<Func<ImportPassword, bool>> expression) {
			var repo = GetRepo();
			// Materializes every match into a list on the default database.
			return repo.Find(expression).ToList();
		}

		public static IList<ImportPassword> Find(Expression<Func<ImportPassword, bool>> expression, string connectionString, string providerName) {
			var repo = GetRepo(connectionString, providerName);
			return repo.Find(expression).ToList();
		}

        public static IQueryable<ImportPassword> All(string connectionString, string providerName) {
			var repo = GetRepo(connectionString, providerName);
			return repo.GetAll();
        }

        public static IQueryable<ImportPassword> All() {
			var repo = GetRepo();
			return repo.GetAll();
        }

        public static PagedList<ImportPassword> GetPaged(string sortBy, int pageIndex, int pageSize, string connectionString, string providerName) {
			var repo = GetRepo(connectionString, providerName);
			return repo.GetPaged(sortBy, pageIndex, pageSize);
		}

        public static PagedList<ImportPassword> GetPaged(string sortBy, int pageIndex, int pageSize) {
			var repo = GetRepo();
			return repo.GetPaged(sortBy,pageIndex, pageSize);
		}

		public static PagedList<ImportPassword> GetPaged(int pageIndex, int pageSize, string connectionString, string providerName) {
			var repo = GetRepo(connectionString, providerName);
			return repo.GetPaged(pageIndex, pageSize);
		}

        public static PagedList<ImportPassword> GetPaged(int pageIndex, int pageSize) {
			var repo = GetRepo();
			return repo.GetPaged(pageIndex, pageSize);
		}

	    #region Equality + GetHashCode stuff

	    /// <summary>
	    /// Delegates to Equals, so a saved record equals another record with the same Id, while an
	    /// unsaved one equals only itself.
	    /// </summary>
	    public static bool operator ==(ImportPassword a, ImportPassword b)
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

            return a.Equals(b);
	    }

	    public static bool operator !=(ImportPassword a, ImportPassword b)
	    {
	        return !(a==b);
	    }

	    #endregion

        #region IActiveRecord members

        public string KeyName()
        {
            return "Id";
        }

        public object KeyValue()
        {
            return this.Id;
        }

        public void SetKeyValue(object value)
        {
            // Null and DBNull leave Id unchanged. Any other value is converted to long and
            // assigned by reflection through the property named by KeyName, so the Id setter runs
            // and marks Id dirty.
            if ((value != null) && (value != DBNull.Value)) {
                object converted = value.ChangeTypeTo<long>();
                this.GetType().GetProperty(this.KeyName()).SetValue(this, converted, null);
            }
            
        }

        /// <summary>
        /// Get the default descriptor value
        /// </summary>

        public override string ToString()
        {
            // Falls back to the type name only when DeployPassword has been set to null.
            if (this.DeployPassword != null)
            {
                return this.DeployPassword.ToString();
            }
            return base.ToString();
        }

        public override bool Equals(object obj)
        {
            // Ids are compared only when this record is not new, and the other object's new flag
            // is not checked. Example: two loaded records with Id 3 are equal even if their
            // passwords differ.
            if ((obj is ImportPassword) && (this.KeyValue() != null) && (!this.isNew))
            {
                return this.KeyValue().Equals(((ImportPassword)obj).KeyValue());
            }
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            // Kept in step with Equals. Because Add clears isNew, a record's hash changes from its
            // identity hash to its Id hash once it is inserted.
            if (!this.isNew && (this.KeyValue() != null))
            {
                return this.KeyValue().GetHashCode();
            }
            else
            {
                return base.GetHashCode();
            }
        }
        /// <summary>
        /// Get the default descriptor value
        /// </summary>
        public string DescriptorValue()
        {
            if (this.DeployPassword != null)
            {
                return this.DeployPassword.ToString();
            }
            return string.Empty;
        }
        /// <summary>
        /// Get the default descriptor column
        /// </summary>
        public string DescriptorColumn() { return "DeployPassword"; }

        /// <summary>
        /// Get the primary key column
        /// </summary>
        public static string GetKeyColumn() { return "Id"; }

        /// <summary>
        /// Get the default descriptor column
        /// </summary>
        public static string GetDescriptorColumn() { return "DeployPassword"; }

        #endregion

        #region Props

        [SubSonicPrimaryKey]
		public long Id 
		{
		    get
		    {
		        return this.idDbColumn;
		    }
		    set
		    {
				// Only flag this as dirty if it's actually changed.
				if(this.idDbColumn != value)
                {
				    this.idDbColumn = value;

                    // If the schema has no column by this name, the value still changes and the
                    // notification fires, but nothing is marked dirty.
                    var col = tbl.Columns.SingleOrDefault(x => x.Name == "Id");
					if (col != null)
                    {
                        // Keeps one entry per column however many times the value changes before
                        // saving.
                        if (!GetDirtyColumns().Any(x => x.Name  == col.Name))
                        {
                            GetDirtyColumns().Add(col);
                        }
					}

                    OnPropertyChanged("Id");
                }
			}
        }
	    
        [SubSonicStringLength(255)]	
		public string DeployPassword 
		{
		    get
		    {
		        return this.deployPasswordDbColumn;
		    }
		    set
		    {
				// Only flag this as dirty if it's actually changed.
				if(this.deployPasswordDbColumn != value)
                {
				    this.deployPasswordDbColumn = value;

                    // Same dirty marking as for Id, keyed on the DeployPassword column name.
                    var col = tbl.Columns.SingleOrDefault(x => x.Name == "DeployPassword");
					if (col != null)
                    {
                        if (!GetDirtyColumns().Any(x => x.Name  == col.Name))
                        {
                            GetDirtyColumns().Add(col);
                        }
					}

                    OnPropertyChanged("DeployPassword");
                }
			}
        }

		#endregion

        #region NDBProvider members

	    public DbCommand GetUpdateCommand()        
	    {
            // Builds the command from the current values with this instance's provider, without
            // executing it.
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

        #endregion

		#region Save/Delete/Update/Insert Methods

        public void Update()
        {
            Update(db.DataProvider);
        }

        /// <summary>
        /// Uses the default connection, whatever database each item was created with.
        /// </summary>
        public static void Update(IEnumerable<ImportPassword> collection)
        {
            GetRepo().Update(collection);
        }

        public void Update(IDataProvider provider) {
		    // Skips the database call when nothing changed; this method does not clear
		    // dirtyColumns itself.
		    if (dirtyColumns.Count > 0)
		    {
    			repo.Update(this, provider);
			}
		}

		/// <summary>
		/// Adds a record to the database. Saves the Id and IsNew properties on the object after insert.
		/// </summary>
		public void Add() {
		    Add(db.DataProvider);
		}

		public void Add(IDataProvider provider) {
		    // The key returned by the insert goes through SetKeyValue, which marks Id dirty.
		    // Clearing the list afterwards leaves nothing pending, so a later Save updates and
		    // writes nothing until a property changes.
		    SetKeyValue(repo.Add(this, provider));
		    dirtyColumns.Clear();
			isNew=false;
			isLoaded = true;
		}

		/// <summary>
		/// Saves a record to the database. If IsNew is true it will insert, else update.
		/// </summary>
		public void Save()
		{
		    Save(db.DataProvider);
		}

		public void Save(IDataProvider provider)
		{
		    // isNew is set by Init and cleared by Add or Load, and it alone decides between insert
		    // and update.
		    if (isNew)
		    {
				Add(provider);
			}
			else
			{
			    this.Update(provider);
			}
		}

	    public int Delete(IDataProvider provider)
	    {
	        // Deletes by the current Id alone; no other column is matched.
	        int rowsAffected = repo.Delete(this.KeyValue(), provider);
	        return rowsAffected;
	    }

		public void Delete() {
		    this.Delete(db.DataProvider);
		}

		/// <summary>
		/// Deletes one or many records, based on the passed in expression
		/// </summary>
		public static int Delete(Expression<Func<ImportPassword, bool>> expression) {
	 		var repo = GetRepo();
            // Runs on the default connection and returns the count that the repository reports.
            return repo.DeleteMany(expression);
		}

        public void Load(IDataReader rdr)
        {
            Load(rdr, true);
        }

        public void Load(IDataReader rdr, bool closeReader)
        {
            // Reads at most one row. With no row, IsLoaded becomes false and isNew is left as it
            // was. On a mapping failure, IsLoaded is set false and the exception is rethrown
            // before the reader is disposed, even when closeReader is true.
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

            if (closeReader)
                rdr.Dispose();
        }
 
		#endregion
    }
}

/*
 * Maps one row of a channel table to an active-record object backed by SubSonic, with one private
 * field per column plus state flags. Each instance gets a database and a repository in its
 * constructor, and Init then loads the table schema so that the property setters can record each
 * changed column in dirtyColumns and raise PropertyChanged. Static helpers build a fresh
 * repository on every call, against the default database or a given connection string, to query,
 * page and delete rows. Save chooses Add or Update from isNew; both stamp the audit fields, send
 * the row through the repository and clear dirtyColumns, and Load fills the object from a data
 * reader.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using SubSonic.Extensions;
using SubSonic.Schema;
using SubSonic.SqlGeneration.Schema;
using SubSonic.DataProviders;
using System.Data.Common;
using SubSonic.Query;
using SubSonic.Repository;

namespace DataAccess.Entities{
    /// <summary>
    /// This is an ActiveRecord class for channel records.
    /// </summary>
    public class Channel: IActiveRecord, IBasicRecord, IBasicNamedRecord, ILogRecord, INotifyPropertyChanged
    {
        /// <summary>
        /// True from Init until Add, Load or the static finders mark the row as stored; Save,
        /// Equals and GetHashCode branch on it.
        /// </summary>
        private bool isNew;
        private bool isLoaded;
        /// <summary>
        /// Schema columns whose values changed since creation or the last successful Add or Update;
        /// each column appears at most once because the setters check by name before adding.
        /// </summary>
        private List<IColumn> dirtyColumns;
        /// <summary>
        /// Supplies both Provider, used to build commands, and DataProvider, the default target of
        /// Add, Update, Delete and Save.
        /// </summary>
        protected readonly ROTOR_DB_dboDB db;
        /// <summary>
        /// Table schema from the repository; every property setter searches its Columns by name, so
        /// it must be set before any setter runs.
        /// </summary>
        private ITable tbl;
        private IRepository<Channel> repo;
        private long idDbColumn;
        private string nameDbColumn;
        private long idReactionMixDbColumn;
        private int calibrationPriorityDbColumn;
        private DateTime createdOnDbColumn;
        private DateTime modifiedOnDbColumn;
        private string createdByDbColumn;
        private string modifiedByDbColumn;
        private long? idTestDetectingDbColumn;

        #region INotifyPropertyChanged

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the <see cref="E:PropertyChanged"/> event.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // The event arguments are built even when no handler is attached.
            var e = new PropertyChangedEventArgs(propertyName);
            if(PropertyChanged != null)
                 PropertyChanged(this, e);
        }

        #endregion
        #region Housekeeping methods
            
        /// <summary>
        /// Returns if the object is new
        /// </summary>
        public bool IsNew() {
            return isNew;
        }

        /// <summary>
        /// Gets a value indicating whether this instance is new property.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is new property; otherwise, <c>false</c>.
        /// </value>
        [SubSonicIgnore]
        public bool IsNewProperty {
            get { return isNew; }
        }
        /// <summary>
        /// Force a new to be setup
        /// </summary>
        public void SetIsNew(bool state) {
            isNew = state;
        }
        /// <summary>
        /// Returns true/false depending on the state of the instance.
        /// </summary>
        /// <returns></returns>
        public bool IsLoaded() {
            return isLoaded;
        }

        /// <summary>
        /// Sets the isLoaded state.
        /// </summary>
        /// <param name="state">if set to <c>true</c> [state].</param>
        public void SetIsLoaded(bool state) {
            isLoaded=state;
        }


        /// <summary>
        /// Returns a flag indicating whether any property has been changed.
        /// </summary>
        public bool IsDirty() {
            // Any setter that changed a value with a matching schema column makes this true until
            // Add or a non-empty Update clears the list.
            return dirtyColumns.Count > 0;
        }

        public List<IColumn> GetDirtyColumns()
        {
            // Returns the tracking list itself rather than a copy, so adding or removing items
            // here changes what Update treats as dirty.
            return dirtyColumns;
        }

        /// <summary>
        /// Gets the columns.
        /// </summary>
        /// <value>
        /// The columns.
        /// </value>
        public IList<SubSonic.Schema.IColumn> Columns {
            get{
                return tbl.Columns;
            }
        }
        #endregion

        #region .ctors and Default Settings
        /// <summary>
        /// Needs repo to be assigned first because it calls repo.GetTable; the constructors assign
        /// repo before calling it. The field initializers for IsVKO and the two binding strings
        /// have already run by this point, so those start at 0 and empty strings without being
        /// marked dirty.
        /// </summary>
        private void Init() {
            dirtyColumns = new List<IColumn>();
            tbl = repo.GetTable();
            SetIsNew(true);

        }
        
        /// <summary>
        /// These start at 0 and empty strings instead of the type defaults, so an unloaded instance
        /// holds non-null binding values.
        /// </summary>
        private int isVKODbColumn = 0;
        private string channelBinding1DbColumn = "";
        private string channelBinding2DbColumn = "";
        /// <summary>
        /// Binds this instance to the given connection, so its Save, Add, Update and Delete calls
        /// without a provider go to that database.
        /// </summary>
        public Channel(string connectionString, string providerName){
            db = new ROTOR_DB_dboDB(connectionString, providerName);
            repo = new SubSonicRepository<Channel>(db);
            Init();
            
        }

        public Channel(){
            db = new ROTOR_DB_dboDB();
            repo = new SubSonicRepository<Channel>(db);
            Init();
            
            
        }

        /// <summary>
        /// Runs the parameterless constructor first so repo and tbl exist, then asks the repository
        /// to fill this object from the first row matching the expression; the Load result becomes
        /// isLoaded.
        /// </summary>
        public Channel(Expression<Func<Channel, bool>> expression)
            : this(){
            SetIsLoaded(repo.Load(this, expression));
            
            if(isLoaded){
            }
        }
        #endregion


        #region Schema accessor

        /// <summary>
        /// An empty or null connection string selects the default database and ignores
        /// providerName; a new database object and repository are created on every call, nothing is
        /// cached.
        /// </summary>
        internal static IRepository<Channel> GetRepo(string connectionString, string providerName) {
            
            ROTOR_DB_dboDB _db;
            if (String.IsNullOrEmpty(connectionString)) {
                _db = new ROTOR_DB_dboDB();
            }
            else {
                _db = new ROTOR_DB_dboDB(connectionString, providerName);
            }

            IRepository<Channel> _repo;
            _repo = new SubSonicRepository<Channel>(_db);

            return _repo;
            
        }

        internal static IRepository<Channel> GetRepo() {
            // Empty strings route GetRepo to the default database constructor.
            return GetRepo("", "");
        }

        /// <summary>
        /// Takes the first match and marks it loaded and not new, so a later Save updates it
        /// instead of inserting; no match gives null.
        /// </summary>
        private static Channel SingleOrDefault(IRepository<Channel> repo, Expression<Func<Channel, bool>> expression)
        {
            var item = repo.Find(expression).FirstOrDefault();
            if (item != null) {
                
                item.SetIsLoaded(true);
                item.SetIsNew(false);
                return item;
            }

            return null;
        }

        /// <summary>
        /// Return a single object by expression from the database.
        /// </summary>
        /// <param name="expression">The expression.</param>
        public static Channel SingleOrDefault(Expression<Func<Channel, bool>> expression)
        {
            var repo = GetRepo();
            return SingleOrDefault(repo, expression);
        }

        /// <summary>
        /// Return a single object by expression from the database.
        /// </summary>
        /// <param name="expression">The expression.</param>
        /// <param name="connectionString">The connection string.</param>
        /// <param name="providerName">Name of the provider.</param>
        public static Channel SingleOrDefault(Expression<Func<Channel, bool>> expression, string connectionString, string providerName)
        {
            var repo = GetRepo(connectionString, providerName);
            return SingleOrDefault(repo, expression);
        }

        /// <summary>
        /// Like SingleOrDefault, except that no match yields a new unsaved Channel on the default
        /// database, with isNew true, instead of null.
        /// </summary>
        private static Channel SingleOrNew(IRepository<Channel> repo, Expression<Func<Channel, bool>> expression)
        {
            var item = repo.Find(expression).FirstOrDefault();
            if (item != null) {
                
                item.SetIsLoaded(true);
                item.SetIsNew(false);
                return item;
            }

            item = new Channel();
            return item;
        }

        /// <summary>
        /// Return a single object by expression from the database.
        /// </summary>
        /// <param name="expression">The expression.</param>
        public static Channel SingleOrNew(Expression<Func<Channel, bool>> expression)
        {
            var repo = GetRepo();
            return SingleOrNew(repo, expression);
        }

        /// <summary>
        /// Return a single object by expression from the database.
        /// </summary>
        /// <param name="expression">The expression.</param>
        /// <param name="connectionString">The connection string.</param>
        /// <param name="providerName">Name of the provider.</param>
        public static Channel SingleOrNew(Expression<Func<Channel, bool>> expression, string connectionString, string providerName)
        {
            // The private helper creates its fallback with the parameterless constructor, so when
            // nothing matches and a connection string was given, the fallback is replaced with one
            // bound to that connection; a row that was found is kept as returned.
            var repo = GetRepo(connectionString, providerName);
            Channel single = SingleOrNew(repo, expression);
            if (single.IsNew() && !String.IsNullOrEmpty(connectionString))
                single = new Channel(connectionString, providerName);
            return single;
        }

        /// <summary>
        /// Determines whether [the specified expression] [the specified conn STR].
        /// </summary>
        /// <param name="expression">The expression.</param>
        /// <param name="connectionString">The connection string.</param>
        /// <param name="providerName">Name of the provider.</param>
        public static bool Exists(Expression<Func<Channel, bool>> expression, string connectionString, string providerName)
        {
            // Applies the expression as Any over the full table query, so the result is a boolean
            // and not a list of rows.
            return All(connectionString, providerName).Any(expression);
        }

        /// <summary>
        /// Determines whether [the specified expression] [the specified conn STR].
        /// </summary>
        /// <param name="expression">The expression.</param>
        public static bool Exists(Expression<Func<Channel, bool>> expression)
        {
            return All().Any(expression);
        }

        public static IList<Channel> Find(Expression<Func<Channel, bool>> expression){
            var repo = GetRepo();
            // ToList runs the query immediately and returns the matches as a list.
            return repo.Find(expression).ToList();
        }

        public static IList<Channel> Find(Expression<Func<Channel, bool>> expression,
			string connectionString, string providerName) {
            var repo = GetRepo(connectionString, providerName);
            return repo.Find(expression).ToList();
        }

        public static IQueryable<Channel> All(string connectionString, string providerName) {
            return GetRepo(connectionString, providerName).GetAll();
        }

        public static IQueryable<Channel> All() {
            return GetRepo().GetAll();
        }

        /// <summary>
        /// Passes sorting and paging straight to the repository; the index and size rules are the
        /// repository's.
        /// </summary>
        public static PagedList<Channel> GetPaged(string sortBy, int pageIndex, int pageSize, string connectionString, string providerName) {
            return GetRepo(connectionString, providerName).GetPaged(sortBy, pageIndex, pageSize);
        }

        public static PagedList<Channel> GetPaged(string sortBy, int pageIndex, int pageSize) {
            return GetRepo().GetPaged(sortBy, pageIndex, pageSize);
        }

        public static PagedList<Channel> GetPaged(int pageIndex, int pageSize, string connectionString, string providerName) {
            return GetRepo(connectionString, providerName).GetPaged(pageIndex, pageSize);
        }

        public static PagedList<Channel> GetPaged(int pageIndex, int pageSize) {
            return GetRepo().GetPaged(pageIndex, pageSize);
        }

        public static bool operator ==(Channel a, Channel b) {
            // Covers the same instance and the case where both are null.
            if (ReferenceEquals(a, b))
                return true;

            // If one is null, but not both, return false.
            if (((object)a == null) || ((object)b == null))
                return false;
            // Defers to Equals, which compares keys for stored rows and references otherwise.
            return a.Equals(b);
        }

        public static bool operator !=(Channel a, Channel b) {
            return !(a == b);
        }

        public string KeyName() {
            return "Id";
        }

        public object KeyValue() {
            return this.Id;
        }

        /// <summary>
        /// Null and DBNull are ignored and leave Id unchanged. Any other value is converted to long
        /// and written through the Id property by reflection, so the Id setter runs, marks the Id
        /// column dirty and raises PropertyChanged; for example a decimal 42 returned by an insert
        /// becomes Id 42.
        /// </summary>
        public void SetKeyValue(object value){
            if (value != null && value != DBNull.Value) {
                var settable = value.ChangeTypeTo<long>();
                this.GetType().GetProperty(this.KeyName()).SetValue(this, settable, null);

            }
        }

        /// <summary>
        /// Shows the channel name when set, otherwise the default type-based text.
        /// </summary>
        public override string ToString() {
            if (Name != null) {
                return Name.ToString();
            }

            return base.ToString();
        }

        /// <summary>
        /// KeyValue boxes a long, so it is never null here; the branch is therefore decided by
        /// isNew. A stored instance with Id 5 equals any Channel whose Id is 5, whether or not that
        /// one is new, while a new instance falls back to reference equality.
        /// </summary>
        public override bool Equals(object obj) {
            if (obj is Channel && KeyValue() != null && !isNew) {
                return this.KeyValue().Equals(((Channel)obj).KeyValue());
            }

            return base.Equals(obj);
        }

        /// <summary>
        /// Uses the same rule as Equals: stored rows hash by Id, new instances by reference, so the
        /// hash of one object differs before and after Add.
        /// </summary>
        public override int GetHashCode() {
            if (!isNew && KeyValue() != null) {
                return KeyValue().GetHashCode();
            }

            return base.GetHashCode();
        }

        /// <summary>
        /// Returns an empty string instead of null when Name is unset.
        /// </summary>
        public string DescriptorValue() {
            if (Name != null) {
                return Name.ToString();
            } else {
               return string.Empty;
            }
        }

        public string DescriptorColumn() {
            return "Name";
        }

        public static string GetKeyColumn() {
            return "Id";
        }

        public static string GetDescriptorColumn() {
            return "Name";
        }

        #endregion

        #region Foreign Keys

        private ReactionMix reactionMixDbColumn;

        /// <summary>
        /// Caches the related ReactionMix and queries it again through the one-argument
        /// ReactionMix.SingleOrDefault whenever the cache is empty or its Id differs from
        /// IdReactionMix. When no row matches, the cache stays null and every get queries again.
        /// </summary>
        public ReactionMix ReactionMix
        {
            get {
                if (reactionMixDbColumn == null ||
                    reactionMixDbColumn.Id != idReactionMixDbColumn) {
                    this.reactionMixDbColumn = ReactionMix.SingleOrDefault(x => x.Id == idReactionMixDbColumn);
                }

                return this.reactionMixDbColumn;}
            set {
                // Null clears the link by storing -1 in IdReactionMix; through the property setter
                // this marks the column dirty.
                if (value == null) {
                    this.IdReactionMix = -1;
                    reactionMixDbColumn = null;
                }
                else {
                    this.IdReactionMix = value.Id;
                    this.reactionMixDbColumn = value;
                }
            }
        }

        #endregion

        #region One To Many Tables

        /// <summary>
        /// Builds a new query on each get without running it. The filter refers to this instance's
        /// Id field, so the Id in effect when the query is enumerated is the one used.
        /// </summary>
        public IQueryable<MatrixClauseColumn> MatrixClauseColumns
        {
             get
             {
                return MatrixClauseColumn.GetRepo()
                    .GetAll()
                    .Where(items => items.IdChannel == idDbColumn);
             }
        }

        #endregion
        
        #region Props
          
        [SubSonicPrimaryKey()]
        public long Id
        {
          get { return idDbColumn; }
          // Like every column setter below: an equal value does nothing. A changed value is
          // stored, the column with the same name is added to dirtyColumns once, and
          // PropertyChanged fires with the property name. If the schema has no such column, the
          // value and the event still change but nothing is marked dirty.
          set {
            if (idDbColumn != value){
                var col = tbl.Columns.SingleOrDefault(x => x.Name == "Id");
                idDbColumn = value;
                if (col != null && !GetDirtyColumns().Any(x => x.Name == col.Name)) {
                    GetDirtyColumns().Add(col);
                }

                OnPropertyChanged("Id");
            }
          }
        }
          
        /// <summary>
        /// Attributes on these properties carry column length and nullability for SubSonic's schema
        /// handling; the setter pattern matches Id.
        /// </summary>
        [SubSonicStringLength(50)]
        public string Name
        {
          get { return nameDbColumn; }
          set {
            if (nameDbColumn != value){
                var col = tbl.Columns.SingleOrDefault(x => x.Name == "Name");
                nameDbColumn = value;
                if (col != null && !GetDirtyColumns().Any(x => x.Name == col.Name)) {
                    GetDirtyColumns().Add(col);
                }

                OnPropertyChanged("Name");
            }
          }
        }
          
        /// <summary>
        /// Raw foreign key behind the ReactionMix property; changing it here makes the cached
        /// ReactionMix reload on its next get.
        /// </summary>
        public long IdReactionMix
        {
          get { return idReactionMixDbColumn; }
          set {
            if (idReactionMixDbColumn != value){
                var col = tbl.Columns.SingleOrDefault(x => x.Name == "IdReactionMix");
                idReactionMixDbColumn = value;
                if (col != null && !GetDirtyColumns().Any(x => x.Name == col.Name)) {
                    GetDirtyColumns().Add(col);
                }

                OnPropertyChanged("IdReactionMix");
            }
          }
        }
          
        public int CalibrationPriority
        {
          get { return calibrationPriorityDbColumn; }
          set {
            if (calibrationPriorityDbColumn != value){
                var col = tbl.Columns.SingleOrDefault(x => x.Name == "CalibrationPriority");
                calibrationPriorityDbColumn = value;
                if (col != null && !GetDirtyColumns().Any(x => x.Name == col.Name)) {
                    GetDirtyColumns().Add(col);
                }

                OnPropertyChanged("CalibrationPriority");
            }
          }
        }
          
          
        public int IsVKO
        {
          get { return isVKODbColumn; }
          set {
            if (isVKODbColumn != value){
                var col = tbl.Columns.SingleOrDefault(x => x.Name == "IsVKO");
                isVKODbColumn = value;
                if (col != null && !GetDirtyColumns().Any(x => x.Name == col.Name)) {
                    GetDirtyColumns().Add(col);
                }

                OnPropertyChanged("IsVKO");
            }
          }
        }
          
        public DateTime CreatedOn
        {
          get { return createdOnDbColumn; }
          set {
            if (createdOnDbColumn != value){
                var col = tbl.Columns.SingleOrDefault(x => x.Name == "CreatedOn");
                createdOnDbColumn = value;
                if (col != null && !GetDirtyColumns().Any(x => x.Name == col.Name)) {
                    GetDirtyColumns().Add(col);
                }

                OnPropertyChanged("CreatedOn");
            }
          }
        }
          
        public DateTime ModifiedOn
        {
          get { return modifiedOnDbColumn; }
          set {
            if (modifiedOnDbColumn != value){
                var col = tbl.Columns.SingleOrDefault(x => x.Name == "ModifiedOn");
                modifiedOnDbColumn = value;
                if (col != null && !GetDirtyColumns().Any(x => x.Name == col.Name)) {
                    GetDirtyColumns().Add(col);
                }

                OnPropertyChanged("ModifiedOn");
            }
          }
        }
          
        [SubSonicStringLength(255)]
        public string CreatedBy
        {
          get { return createdByDbColumn; }
          set {
            if (createdByDbColumn != value){
                var col = tbl.Columns.SingleOrDefault(x => x.Name == "CreatedBy");
                createdByDbColumn = value;
                if (col != null && !GetDirtyColumns().Any(x => x.Name == col.Name)) {
                    GetDirtyColumns().Add(col);
                }

                OnPropertyChanged("CreatedBy");
            }
          }
        }
          
        [SubSonicStringLength(255)]
        public string ModifiedBy
        {
          get { return modifiedByDbColumn; }
          set {
            if (modifiedByDbColumn != value){
                var col = tbl.Columns.SingleOrDefault(x => x.Name == "ModifiedBy");
                modifiedByDbColumn = value;
                if (col != null && !GetDirtyColumns().Any(x => x.Name == col.Name)) {
                    GetDirtyColumns().Add(col);
                }

                OnPropertyChanged("ModifiedBy");
            }
          }
        }
          
        [SubSonicStringLength(255)]
        [SubSonicNullString]
        public string ChannelBinding1
        {
          get { return channelBinding1DbColumn; }
          set {
            if (channelBinding1DbColumn != value){
                var col = tbl.Columns.SingleOrDefault(x => x.Name == "ChannelBinding1");
                channelBinding1DbColumn = value;
                if (col != null && !GetDirtyColumns().Any(x => x.Name == col.Name)) {
                    GetDirtyColumns().Add(col);
                }

                OnPropertyChanged("ChannelBinding1");
            }
          }
        }
          
        [SubSonicStringLength(255)]
        [SubSonicNullString]
        public string ChannelBinding2
        {
          get { return channelBinding2DbColumn; }
          set {
            if (channelBinding2DbColumn != value){
                var col = tbl.Columns.SingleOrDefault(x => x.Name == "ChannelBinding2");
                channelBinding2DbColumn = value;
                if (col != null && !GetDirtyColumns().Any(x => x.Name == col.Name)) {
                    GetDirtyColumns().Add(col);
                }

                OnPropertyChanged("ChannelBinding2");
            }
          }
        }
          
        /// <summary>
        /// Nullable, so assigning null to a non-null value counts as a change and marks the column
        /// dirty.
        /// </summary>
        public long? IdTestDetecting
        {
          get { return idTestDetectingDbColumn; }
          set {
            if (idTestDetectingDbColumn != value){
                var col = tbl.Columns.SingleOrDefault(x => x.Name == "IdTestDetecting");
                idTestDetectingDbColumn = value;
                if (col != null && !GetDirtyColumns().Any(x => x.Name == col.Name)) {
                    GetDirtyColumns().Add(col);
                }

                OnPropertyChanged("IdTestDetecting");
            }
          }
        }
        
        #endregion

        #region Typed Columns

        /// <summary>
        /// Stamps ModifiedOn with the current time unless that column is already dirty, which also
        /// adds ModifiedOn to the dirty set; then it builds the update command for db.Provider
        /// without running it.
        /// </summary>
        public DbCommand GetUpdateCommand() {

            if (!dirtyColumns.Any(x => x.Name.ToLower() == "modifiedon")) {
                ModifiedOn = DateTime.Now;
            }

            return SubSonic.Extensions.Database.ToUpdateQuery(this, db.Provider)
                .GetCommand()
                .ToDbCommand();
        }


        /// <summary>
        /// Builds the insert command from the current values without running it; unlike Add, no
        /// audit fields are filled in.
        /// </summary>
        public DbCommand GetInsertCommand() {

            return SubSonic.Extensions.Database.ToInsertQuery(this, db.Provider)
                .GetCommand()
                .ToDbCommand();
        }


        public DbCommand GetDeleteCommand() {

            return SubSonic.Extensions.Database.ToDeleteQuery(this, db.Provider)
                .GetCommand()
                .ToDbCommand();
        }


        /// <summary>
        /// Updates the record in the database
        /// </summary>
        public void Update() {
this.Update(db.DataProvider);
        }
        /// <summary>
        /// Updates the collection of Channel
        /// </summary>
        public static void Update(IEnumerable<Channel> collection) {
            GetRepo().Update(collection);
        }
        /// <summary>
        /// Updates the record using the given Provider
        /// </summary>
        public void Update(IDataProvider provider) {
            // A ModifiedBy that is still empty takes Environment.UserInfo. ModifiedOn is then set
            // to now, and its setter marks it dirty whenever the time differs, so the dirty check
            // below normally passes. The repository update runs only when something is dirty, and
            // the list is cleared afterwards so the same changes are not sent again.
            if (String.IsNullOrEmpty(ModifiedBy)) ModifiedBy = Environment.UserInfo;
ModifiedOn = DateTime.Now;
            if (dirtyColumns.Count > 0) {
                repo.Update(this, provider);
                dirtyColumns.Clear();
            }
        }

        /// <summary>
        /// Adds the record to the database
        /// </summary>
        public void Add() {
            // Goes to the database this instance was built with; use Add(provider) to target
            // another.
            Add(db.DataProvider);
        }

        /// <summary>
        /// Updates the record in the database
        /// </summary>
        public void Update(string username) {
            // Setting ModifiedBy first keeps Update from replacing it with Environment.UserInfo.
            ModifiedBy = username;
            this.Update();
        }

        /// <summary>
        /// Updates the record using the specified Provider
        /// </summary>
        public void Update(string username, IDataProvider provider) {
            ModifiedBy = username;
            this.Update(provider);
        }

        /// <summary>
        /// Adds the record to the database using the specified Provider
        /// </summary>
        public void Add(IDataProvider provider) {
            // DateTime.MinValue is the default of an unset DateTime, so only a CreatedOn never
            // assigned is filled in; an explicit earlier date is kept.
            if (CreatedOn == DateTime.MinValue) CreatedOn = DateTime.Now;
            if (String.IsNullOrEmpty(CreatedBy)) CreatedBy = Environment.UserInfo;
ModifiedOn = DateTime.Now;
            if (String.IsNullOrEmpty(ModifiedBy)) ModifiedBy = Environment.UserInfo;

            // The repository insert returns the new key, which SetKeyValue writes into Id. The
            // dirty list is cleared afterwards, so the Id column that SetKeyValue marked is not
            // left pending, and the flags make the next Save run an update.
            SetKeyValue(repo.Add(this, provider));
            dirtyColumns.Clear();
            SetIsNew(false);
            SetIsLoaded(true);
        }

        /// <summary>
        /// Adds the record to the database
        /// </summary>
        public void Add(string username) {
            // Only CreatedBy comes from the argument; ModifiedBy still defaults to
            // Environment.UserInfo inside Add when it is empty.
            CreatedBy = username;
            Add();
        }

        /// <summary>
        /// Adds the record to the database using the specified Provider
        /// </summary>
        public void Add(string username, IDataProvider provider) {
            CreatedBy = username;
            Add(provider);
        }

        /// <summary>
        /// Saves the Channel to the database
        /// </summary>
        public void Save() {
            Save(db.DataProvider);
        }

        /// <summary>
        /// Saves the Channel to the database, using the specified Provider
        /// </summary>
        public void Save(IDataProvider provider) {
            // New instances are inserted; all others, including ones loaded from the database, are
            // updated, so call SetIsNew(false) on a manually built object whose row already
            // exists.
            if (isNew){
                Add(provider);
            } else {
                this.Update(provider);
            }
        }

        /// <summary>
        /// Saves the Channel to the database
        /// </summary>
        public void Save(string username) {
            // The username goes to CreatedBy on insert and to ModifiedBy on update.
            if (isNew){
                Add(username);
            } else {
                this.Update(username);
            }
        }

        /// <summary>
        /// Saves the Channel to the database, using the specified Provider
        /// </summary>
        public void Save(string username, IDataProvider provider) {
            if (isNew){
                Add(username, provider);
            } else {
                this.Update(username, provider);
            }
        }

        /// <summary>
        /// Deletes this Channel
        /// </summary>
        public int Delete(IDataProvider provider) {
            // Deletes by the current Id through the given provider and returns what the repository
            // reports; isNew, isLoaded and the field values stay as they are.
            var result = repo.Delete(this.KeyValue(), provider);
            return result;
        }

        /// <summary>
        /// Deletes this Channel
        /// </summary>
        public void Delete() {
            // The count from the provider overload is discarded here.
            Delete(db.DataProvider);
        }

        /// <summary>
        /// Deletes one or more Channels
        /// </summary>
        public static int Delete(Expression<Func<Channel, bool>> expression) {
            // Runs against the default database and removes every row matching the expression,
            // returning the repository's count.
            IRepository<Channel> repo = GetRepo();
            return repo.DeleteMany(expression);
        } 

        #endregion

    	public void Load(IDataReader rdr) {
			// Closes the reader once loading finishes.
			Load(rdr, true);
		}

		public void Load(IDataReader rdr, bool closeReader) {
			// Reads only the next row; when there is none, the object is marked not loaded and its
			// fields stay as they were.
			if (rdr.Read()) {
				try {
					rdr.Load(this);
					SetIsNew(false);
					SetIsLoaded(true);
				} catch {
					SetIsLoaded(false);
					throw;
				}
			}

			else
				SetIsLoaded(false);

			// Callers that pass false keep ownership of the reader and can read more rows from it.
			if (closeReader)
				rdr.Dispose();
		}
	}
}

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using SubSonic.Extensions;
using SubSonic.Schema;
using SubSonic.DataProviders;
using System.Data.Common;
using SubSonic.Query;
using SubSonic.Repository;
using SubSonic.SqlGeneration.Schema;
namespace DataAccess.Entities{
    /// <summary>
    /// This is an ActiveRecord class which wraps the ArchivedDeviceTaskMethodicPosition table.
    /// </summary>
    public class ArchivedDeviceTaskMethodicPosition : IActiveRecord, INotifyPropertyChanged, IBasicRecord
    {
        #region Events
        
        public event PropertyChangedEventHandler PropertyChanged;
               
        protected virtual void OnPropertyChanged(string propertyName) {
            // The setters raise this only when a value actually changes.
            if(PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
        #region Built-in Testing
        /// <summary>
        /// IsNew property, indicating if this is a new record
        /// </summary>
        public bool IsNew(){
            return isNew;
        }
        /// <summary>
        /// Returns the value of the IsNew property
        /// </summary>
        [SubSonicIgnore]
        public bool IsNewProperty {
            get { return isNew; }
        }
        /// <summary>
        /// Sets the isNew property, indicating if this is a new record
        /// </summary>
        public void SetIsNew(bool state){
            isNew = state;
        }
        private bool isNew;
        private bool isLoaded;
        
        /// <summary>
        /// IsLoaded property
        /// </summary>        
        public bool IsLoaded(){
            return isLoaded;
            
        }
        /// <summary>
        /// Sets the isLoaded property, indicating if this ActiveRecord has been loaded
        /// </summary>        
        public void SetIsLoaded(bool state){
            isLoaded = state;
        }
        #endregion
        #region Dirty Tracking        
        /// <summary>
        /// List of changed columns.
        /// </summary>
        private List<IColumn> dirtyColumns;
        
        /// <summary>
        /// IsDirty property, indicating if anything has been set for persistence.
        /// </summary>        
        public bool IsDirty() {
            // dirtyColumns is created in Init, so this never sees null.
            return dirtyColumns.Count > 0;
        }
        
        /// <summary>
        /// Returns the dirty columns list
        /// </summary>
        public List<IColumn> GetDirtyColumns(){
            // This returns the live list, not a copy, and the setters add to it through this
            // method. Changes made by callers affect IsDirty and whether Update sends anything.
            return dirtyColumns;
        }
        #endregion
        #region Schema Accessor
        /// <summary>
        /// Gets the schema table for this ActiveRecord class.
        /// </summary>
        public IList<SubSonic.Schema.IColumn> Columns {
            get {
                return tbl.Columns;
            }
        }
        #endregion
        #region Array Returns        
        #endregion
        #region .ctors and Default Settings
        /// <summary>
        /// Initializes a new instance of the class and sets the default property values.
        /// </summary>
        private void Init()
        {
            // This must run before any property setter, because the setters read tbl and the dirty
            // list. Both constructors call it first.
            dirtyColumns = new List<IColumn>();
            
            // Map the ITable
            tbl = this.repo.GetTable();
        
            // Set the status flags
            SetIsNew(true);
        }
        
        protected readonly ROTOR_DB_dboDB db;
        private ITable tbl;
        private IRepository<ArchivedDeviceTaskMethodicPosition> repo;
        
        private ReactionMix reactionMixDbColumn;
        private ArchivedReagentRepeat reagentRepeatDbColumn;
        private ArchivedSample sampleDbColumn;
        private ArchivedDeviceTaskMethodic taskMethodicDbColumn;
        
        private long idDbColumn;
        private long idTaskMethodicDbColumn;
        private int positionNumDbColumn;
        private long? idSampleDbColumn;
        /// <summary>
        /// Field initialisers bypass the setters, so these defaults are not marked dirty.
        /// </summary>
        private string colorDbColumn = "";
        private int rowIndexDbColumn = 0;
        private int columnIndexDbColumn = 0;
        private long? idReagentRepeatDbColumn;
        private long idReactionMixDbColumn;
        
        public ArchivedDeviceTaskMethodicPosition(string connectionString, string providerName)
        {
            // Each instance builds its own ROTOR_DB_dboDB. Connection settings given here apply to
            // this record's instance methods, not to the static helpers, which build their own
            // repository.
            db = new ROTOR_DB_dboDB(connectionString, providerName);
            repo = new SubSonicRepository<ArchivedDeviceTaskMethodicPosition>(db);
            Init();
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="ArchivedDeviceTaskMethodicPosition"/> class.
        /// </summary>
        public ArchivedDeviceTaskMethodicPosition()
        {
            db = new ROTOR_DB_dboDB();
            repo = new SubSonicRepository<ArchivedDeviceTaskMethodicPosition>(db);
            Init();
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="ArchivedDeviceTaskMethodicPosition"/> class.
        /// Using a query, it will attempt to hydrate the ActiveRecord from the incoming property path expression
        /// </summary>
        /// <remarks>
        /// This constructor allows a SubSonic Query to be passed in by way of a Lambda expression
        /// </remarks>
        /// <example>
        /// var record = new <see cref="ArchivedDeviceTaskMethodicPosition"/>(x => x.Id == 12);
        /// </example>
        /// <param name="expression">A lambda expression which contains a valid <see cref="SubSonic.Linq.Structure.ProviderFactory.GetProvider()"/> where expression.</param>
        public ArchivedDeviceTaskMethodicPosition(Expression<Func<ArchivedDeviceTaskMethodicPosition, bool>> expression)
            : this()
        {
            // The result of Load sets isLoaded, so IsLoaded tells whether a matching row was
            // found.
            SetIsLoaded(repo.Load<ArchivedDeviceTaskMethodicPosition>(this, expression));
        }        
        #endregion
        #region Public Properties        
        /// <summary>
        /// Gets or sets the reactionmix.
        /// </summary>
        /// <value>The reactionmix.</value>
        public ReactionMix ReactionMix { 
            get {
                // The cached mix is reused only while its Id still equals IdReactionMix, so
                // setting IdReactionMix directly makes the next read query again. If no row
                // matches, the field stays null and every read repeats the query. The lookup goes
                // through ReactionMix.SingleOrDefault, not through this record's own db or repo.
                if(reactionMixDbColumn == null || reactionMixDbColumn.Id != idReactionMixDbColumn) {
                    reactionMixDbColumn = DataAccess.Entities.ReactionMix.SingleOrDefault(x => x.Id == idReactionMixDbColumn);
                }
                return reactionMixDbColumn;
            }
            set { 
                if(value == null) {
                    // IdReactionMix is not nullable, so -1 stands for no mix here. It is assigned
                    // through the property, so the column is marked dirty and PropertyChanged
                    // fires.
                    IdReactionMix=-1;
                    reactionMixDbColumn=null;
                }
                else {
                    // The id is set before the cache so that the getter's Id comparison matches
                    // and the given object is returned without a query.
                    IdReactionMix=value.Id;
                    reactionMixDbColumn=value;
                }
            }
        }
          
        /// <summary>
        /// Gets or sets the reagentrepeat.
        /// </summary>
        /// <value>The reagentrepeat.</value>
        public ArchivedReagentRepeat ReagentRepeat { 
            get {
                // The comparison with a nullable id uses lifted equality, so a cached object
                // counts as stale as soon as IdReagentRepeat becomes null.
                if(reagentRepeatDbColumn == null || reagentRepeatDbColumn.Id != idReagentRepeatDbColumn) {
                    // With no id the getter returns null without a query. The old object stays in
                    // the field but is not returned, and a later non-null id replaces it.
                    if (idReagentRepeatDbColumn == null)
                        return null;
                    reagentRepeatDbColumn = ArchivedReagentRepeat.SingleOrDefault(x => x.Id == idReagentRepeatDbColumn);
                }
                return reagentRepeatDbColumn;
            }
            set { 
                if(value == null) {
                    IdReagentRepeat=null;
                    reagentRepeatDbColumn=null;
                }
                else {
                    IdReagentRepeat=value.Id;
                    reagentRepeatDbColumn=value;
                }
            }
        }
          
        /// <summary>
        /// Gets or sets the sample.
        /// </summary>
        /// <value>The sample.</value>
        public ArchivedSample Sample { 
            get {
                // Follows the same rules as ReagentRepeat: a null IdSample gives null without a
                // query, and a changed IdSample forces a new lookup.
                if(sampleDbColumn == null || sampleDbColumn.Id != idSampleDbColumn) {
                    if (idSampleDbColumn == null)
                        return null;
                    sampleDbColumn = ArchivedSample.SingleOrDefault(x => x.Id == idSampleDbColumn);
                }
                return sampleDbColumn;
            }
            set { 
                if(value == null) {
                    IdSample=null;
                    sampleDbColumn=null;
                }
                else {
                    IdSample=value.Id;
                    sampleDbColumn=value;
                }
            }
        }
          
        /// <summary>
        /// Gets or sets the taskmethodic.
        /// </summary>
        /// <value>The taskmethodic.</value>
        public ArchivedDeviceTaskMethodic TaskMethodic { 
            get {
                if(taskMethodicDbColumn == null || taskMethodicDbColumn.Id != idTaskMethodicDbColumn) {
                    taskMethodicDbColumn = ArchivedDeviceTaskMethodic.SingleOrDefault(x => x.Id == idTaskMethodicDbColumn);
                }
                return taskMethodicDbColumn;
            }
            set { 
                if(value == null) {
                    // IdTaskMethodic is not nullable, so -1 stands for no task methodic. The
                    // getter then queries for Id -1 on each read.
                    IdTaskMethodic=-1;
                    taskMethodicDbColumn=null;
                }
                else {
                    IdTaskMethodic=value.Id;
                    taskMethodicDbColumn=value;
                }
            }
        }
        #endregion        
        #region Public Read/Write Properties
        
        /// <summary>
        /// Gets or sets the Id.
        /// </summary>
        /// <value>The Id.</value>
        [SubSonicPrimaryKey]
        public long Id 
        {
          get { return idDbColumn; }
          set {
            // Assigning the current value returns early, with no dirty mark and no
            // PropertyChanged. String values compare by content.
            if(idDbColumn == value) {
                return;
            }
            idDbColumn = value;
            // The column is found by name in the table schema. If the schema has no such column,
            // the value still changes and PropertyChanged still fires, but nothing is marked
            // dirty. The name check keeps each column in the list at most once.
            var col = tbl.Columns.SingleOrDefault(x => x.Name == "Id");
            if (col != null && !GetDirtyColumns().Any(x => x.Name == col.Name)) {
                GetDirtyColumns().Add(col);
            }
            OnPropertyChanged("Id");
          }
        }
        /// <summary>
        /// Gets or sets the IdTaskMethodic.
        /// </summary>
        /// <value>The IdTaskMethodic.</value>
        public long IdTaskMethodic 
        {
          get { return idTaskMethodicDbColumn; }
          set {
            if(idTaskMethodicDbColumn == value) {
                return;
            }
            idTaskMethodicDbColumn = value;
            var col = tbl.Columns.SingleOrDefault(x => x.Name == "IdTaskMethodic");
            if (col != null && !GetDirtyColumns().Any(x => x.Name == col.Name)) {
                GetDirtyColumns().Add(col);
            }
            OnPropertyChanged("IdTaskMethodic");
          }
        }
        /// <summary>
        /// Gets or sets the PositionNum.
        /// </summary>
        /// <value>The PositionNum.</value>
        public int PositionNum 
        {
          get { return positionNumDbColumn; }
          set {
            if(positionNumDbColumn == value) {
                return;
            }
            positionNumDbColumn = value;
            var col = tbl.Columns.SingleOrDefault(x => x.Name == "PositionNum");
            if (col != null && !GetDirtyColumns().Any(x => x.Name == col.Name)) {
                GetDirtyColumns().Add(col);
            }
            OnPropertyChanged("PositionNum");
          }
        }
        /// <summary>
        /// Gets or sets the IdSample.
        /// </summary>
        /// <value>The IdSample.</value>
        public long? IdSample 
        {
          get { return idSampleDbColumn; }
          set {
            if(idSampleDbColumn == value) {
                return;
            }
            idSampleDbColumn = value;
            var col = tbl.Columns.SingleOrDefault(x => x.Name == "IdSample");
            if (col != null && !GetDirtyColumns().Any(x => x.Name == col.Name)) {
                GetDirtyColumns().Add(col);
            }
            OnPropertyChanged("IdSample");
          }
        }
        /// <summary>
        /// Gets or sets the Color.
        /// </summary>
        /// <value>The Color.</value>
        [SubSonicStringLength(9)]
        public string Color 
        {
          get { return colorDbColumn; }
          set {
            if(colorDbColumn == value) {
                return;
            }
            colorDbColumn = value;
            var col = tbl.Columns.SingleOrDefault(x => x.Name == "Color");
            if (col != null && !GetDirtyColumns().Any(x => x.Name == col.Name)) {
                GetDirtyColumns().Add(col);
            }
            OnPropertyChanged("Color");
          }
        }
        /// <summary>
        /// Gets or sets the RowIndex.
        /// </summary>
        /// <value>The RowIndex.</value>
        public int RowIndex 
        {
          get { return rowIndexDbColumn; }
          set {
            if(rowIndexDbColumn == value) {
                return;
            }
            rowIndexDbColumn = value;
            var col = tbl.Columns.SingleOrDefault(x => x.Name == "RowIndex");
            if (col != null && !GetDirtyColumns().Any(x => x.Name == col.Name)) {
                GetDirtyColumns().Add(col);
            }
            OnPropertyChanged("RowIndex");
          }
        }
        /// <summary>
        /// Gets or sets the ColumnIndex.
        /// </summary>
        /// <value>The ColumnIndex.</value>
        public int ColumnIndex 
        {
          get { return columnIndexDbColumn; }
          set {
            if(columnIndexDbColumn == value) {
                return;
            }
            columnIndexDbColumn = value;
            var col = tbl.Columns.SingleOrDefault(x => x.Name == "ColumnIndex");
            if (col != null && !GetDirtyColumns().Any(x => x.Name == col.Name)) {
                GetDirtyColumns().Add(col);
            }
            OnPropertyChanged("ColumnIndex");
          }
        }
        /// <summary>
        /// Gets or sets the IdReagentRepeat.
        /// </summary>
        /// <value>The IdReagentRepeat.</value>
        public long? IdReagentRepeat 
        {
          get { return idReagentRepeatDbColumn; }
          set {
            if(idReagentRepeatDbColumn == value) {
                return;
            }
            idReagentRepeatDbColumn = value;
            var col = tbl.Columns.SingleOrDefault(x => x.Name == "IdReagentRepeat");
            if (col != null && !GetDirtyColumns().Any(x => x.Name == col.Name)) {
                GetDirtyColumns().Add(col);
            }
            OnPropertyChanged("IdReagentRepeat");
          }
        }
        /// <summary>
        /// Gets or sets the IdReactionMix.
        /// </summary>
        /// <value>The IdReactionMix.</value>
        public long IdReactionMix 
        {
          get { return idReactionMixDbColumn; }
          set {
            if(idReactionMixDbColumn == value) {
                return;
            }
            idReactionMixDbColumn = value;
            var col = tbl.Columns.SingleOrDefault(x => x.Name == "IdReactionMix");
            if (col != null && !GetDirtyColumns().Any(x => x.Name == col.Name)) {
                GetDirtyColumns().Add(col);
            }
            OnPropertyChanged("IdReactionMix");
          }
        }
        #endregion
        //Return a command prepped and ready to but not executed - for special use
        
        #region update
        public DbCommand GetUpdateCommand() {
            // The command is built from the current values and not executed. GetInsertCommand and
            // GetDeleteCommand do the same for insert and delete.
            return this.ToUpdateQuery(db.Provider).GetCommand().ToDbCommand();
        }
        
        //Update One
        public void Update() {
            Update(db.DataProvider);
        }
        public void Update(IDataProvider provider) {
            // With no changed columns no command is sent, so Save on an unchanged loaded record
            // does nothing.
            if (dirtyColumns.Count > 0) {
                repo.Update(this, provider);
            }
        }
        
        /// <summary>
        /// Updates the specified items.
        /// </summary>
        /// <param name="collection">The items.</param>
        public static void Update(IEnumerable<ArchivedDeviceTaskMethodicPosition> collection) {
            // This uses the default connection for every item in the collection.
            GetRepo().Update(collection);
        }
        #endregion
        #region insert
        public DbCommand GetInsertCommand() {
            return  this.ToInsertQuery(db.Provider).GetCommand().ToDbCommand();
        }
        public void Add() {
            Add(db.DataProvider);
        }
        public void Add(IDataProvider provider) {
            // repo.Add returns the generated key, and it is written back before the flags below
            // change.
            SetKeyValue(repo.Add(this, provider));
            dirtyColumns.Clear();
            // Make sure to set the IsNew flag to false afterwards so the property setters work correctly
            isNew=false;
            // Mark as loaded to let the property setters work properly.
            isLoaded=true;
        }
        #endregion
        #region save
        /// <summary>
        /// Saves this instance.
        /// </summary>
        public void Save() {
            Save(db.DataProvider);
        }
        /// <summary>
        /// Saves the specified provider.
        /// </summary>
        /// <param name="provider">The provider.</param>
        public void Save(IDataProvider provider) {
            // The choice rests only on isNew. The constructors set it true, and Add, a successful
            // Load or the lookup helpers set it false. If Add throws, isNew stays true, so a retry
            // inserts again.
            if (isNew) {
                Add(provider);
            } else {
                Update(provider);
            }
        }
        #endregion
        #region delete        
        /// <summary>
        /// Deletes the specified provider.
        /// </summary>
        /// <param name="provider">The provider.</param>
        /// <returns>System.Int32.</returns>
        public int Delete(IDataProvider provider) {
            int result = repo.Delete(KeyValue(), provider);
            return result;
        }
        /// <summary>
        /// Deletes this instance.
        /// </summary>
        public void Delete() {
            Delete(db.DataProvider);
        }
        /// <summary>
        /// This method deletes a record, taking an expression as an argument
        /// </summary>
        /// <example>
        /// ArchivedDeviceTaskMethodicPosition.Delete(x => x.Something==someValue);
        /// </example>
        /// <param name="expression">The expression.</param>
        /// <returns>The number of records deleted</returns>
        public static int Delete(Expression<Func<ArchivedDeviceTaskMethodicPosition, bool>> expression) {
            IRepository<ArchivedDeviceTaskMethodicPosition> repo=GetRepo();
            // All matching rows are deleted in one call and the count is returned. No instance is
            // loaded or changed.
            return repo.DeleteMany(expression);
        }
        #endregion 
        /// <summary>
        /// Loads the specified RDR.
        /// </summary>
        /// <param name="rdr">The RDR.</param>
        public void Load(IDataReader rdr) {
            Load(rdr, true);
        }

        /// <summary>
        /// Loads the specified RDR.
        /// </summary>
        /// <param name="rdr">The RDR.</param>
        public void Load(IDataReader rdr, bool closeReader) {
            
            // Only the first row is read, and any further rows stay in the reader.
            if (rdr.Read()) {
                try {
                    rdr.Load(this);
                    isNew = false;
                    isLoaded = true;
                } catch {
                    isLoaded = false;
                    throw;
                }
            } else {
                // An empty reader only clears isLoaded. isNew keeps its earlier value, so a fresh
                // instance still saves as an insert.
                isLoaded = false;
            }
            // close the reader
            if(closeReader)
            rdr.Dispose();
        }
        #region Key and Descriptor
        /// <summary>
        /// Returns the column name of the table's key. (override if necessary assuming IdColumn returns null)
        /// </summary>
        /// <returns>The name of the primary key column</returns>
        public string KeyName() {
            // This must match the Id property name, because SetKeyValue finds the property by this
            // string.
            return "Id";
        }
        
        /// <summary>
        /// Return the value of the table's primary key, or null if the key is not set.
        /// </summary>
        /// <value>The key value.</value>
        public object KeyValue() {
            return this.Id;
        }
        /// <summary>
        /// Sets the table's primary key value. (this only works with table's that don't have compound primary keys)
        /// </summary>
        /// <param name="value">An object containing value to be used as the primary key.</param>
        public void SetKeyValue(object value) {
            // A null or DBNull key leaves Id unchanged. Otherwise the value is converted to long
            // and assigned through the property named by KeyName. That goes through the Id setter,
            // so Id is marked dirty and PropertyChanged fires.
            if (value != null && value != DBNull.Value) {
                var convertedValue=value.ChangeTypeTo<long>();
                GetType().GetProperty(KeyName()).SetValue(this, convertedValue, null);
            }
        }

        /// <summary>
        /// Returns the table's primary key and value as a string.
        /// </summary>
        /// <returns>A <see cref="T:System.String"></see> that represents the current object.</returns>
        public override string ToString() {
           // Color defaults to an empty string, so a record whose Color was never set prints as
           // empty. Only an explicit null falls back to the type name.
           if(Color != null) {
                return Color.ToString();
           } else {
               return base.ToString();
           }
        }
        /// <summary>
        /// Determines whether the specified <see cref="T:System.Object"></see> is equal to the current <see cref="T:System.Object"></see>.
        /// </summary>
        /// <param name="obj">The <see cref="T:System.Object"></see> to compare with the current <see cref="T:System.Object"></see>.</param>
        /// <returns>true if the specified <see cref="T:System.Object"></see> is equal to the current <see cref="T:System.Object"></see>; otherwise, false.</returns>
        public override bool Equals(object obj) {
            // Saved records compare by Id alone, so two instances loaded separately for the same
            // row are equal even if their other fields differ. A record that is still new falls
            // back to reference equality.
            if (obj is ArchivedDeviceTaskMethodicPosition && KeyValue()!=null && !isNew) {
                return KeyValue().Equals(((ArchivedDeviceTaskMethodicPosition)obj).KeyValue());
            }
            return base.Equals(obj);
        }

        /// <summary>
        /// GetHashCode
        /// </summary>
        /// <returns>A hash code for the current <see cref="T:System.Object"></see>.</returns>
        public override int GetHashCode() {
            // The hash switches from the reference hash to the Id hash once Add clears isNew. A
            // new record used as a dictionary key or put in a hash set before Save cannot be found
            // there afterwards.
            if (!isNew && KeyValue() != null) {
                return KeyValue().GetHashCode();
            }
            return base.GetHashCode();
        }

        /// <summary>
        /// Gets the primary key and descriptor value for the record.
        /// </summary>
        /// <returns>The descriptor.</returns>
        public string DescriptorValue() {
            // This uses the same descriptor as ToString, but a null Color gives an empty string
            // here.
            if(Color != null) {
                return Color.ToString();
            } else {
                return string.Empty;
            }
        }
        
        /// <summary>
        /// Returns the column name that you want to use as a descriptor (override if necessary assuming DescriptorColumn returns null)
        /// </summary>
        /// <returns>The name of the column to use as a descriptor</returns>
        public string DescriptorColumn() {
            return "Color";
        }
        /// <summary>
        /// Gets the name of the key column (override if necessary assuming GetKeyColumn returns null)
        /// </summary>
        /// <returns>The name of the key column</returns>
        public static string GetKeyColumn() {
            return "Id";
        }
        /// <summary>
        /// Gets the name of the descriptor column (override if necessary assuming GetDescriptorColumn returns null)
        /// </summary>
        /// <returns>The name of the column use as the descriptor</returns>
        public static string GetDescriptorColumn() {
            return "Color";
        }
        #endregion
        #region Helpers
        /// <summary>
        /// Gets the delete command.
        /// </summary>
        /// <returns>Returns a DbCommand object ready to be passed to the DataProvider for execution</returns>
        public DbCommand GetDeleteCommand() {
            return this.ToDeleteQuery(db.Provider).GetCommand().ToDbCommand();
        }
        /// <summary>
        /// Returns a <see cref="System.Boolean" /> that represents the logical negation where LHS and RHS are of type <see cref="ArchivedDeviceTaskMethodicPosition"/>.
        /// </summary>
        /// <returns>The result of the logical negation</returns>
        public static bool operator !=(ArchivedDeviceTaskMethodicPosition lhs, ArchivedDeviceTaskMethodicPosition rhs)
        {
            // Built on == so that both operators stay consistent with Equals.
            return !(lhs==rhs);
        }
        /// <summary>
        /// Returns a <see cref="System.Boolean" /> that represents the equivalence where LHS and RHS are of type <see cref="ArchivedDeviceTaskMethodicPosition"/>.
        /// </summary>
        /// <returns>The result of the logical comparison</returns>
        public static bool operator ==(ArchivedDeviceTaskMethodicPosition lhs, ArchivedDeviceTaskMethodicPosition rhs)
        {
            // This also returns true when both sides are null.
            if(ReferenceEquals(lhs,rhs)) {
                return true;
            }
            // The casts to object compare references, so this check does not call back into this
            // operator.
            if(((object)lhs==null) || ((object)rhs==null)) {
                return false;
            }
            return lhs.Equals(rhs);
        }
        #endregion
        #region Providers to Help with FKs
        /// <summary>
        /// Internal class-level implementation of the <see cref="ArchivedDeviceTaskMethodicPosition.GetRepo(string, string)">GetRepo</see>
        /// </summary>
        internal static IRepository<ArchivedDeviceTaskMethodicPosition> GetRepo(string connectionString, string providerName) {
            ROTOR_DB_dboDB db;
            // A null or empty connectionString selects the default ROTOR_DB_dboDB, and
            // providerName is then ignored.
            if (string.IsNullOrEmpty(connectionString)) {
                db = new ROTOR_DB_dboDB();
            } else {
                db = new ROTOR_DB_dboDB(connectionString, providerName);
            }
            IRepository<ArchivedDeviceTaskMethodicPosition> repo = new SubSonicRepository<ArchivedDeviceTaskMethodicPosition>(db);
            return repo;
        }
        /// <summary>
        /// Internal class-level implementation of the <see cref="ArchivedDeviceTaskMethodicPosition.GetRepo()">GetRepo</see>
        /// </summary>
        internal static IRepository<ArchivedDeviceTaskMethodicPosition> GetRepo() {
            // Empty strings select the default connection in the overload above.
            return GetRepo("", "");
        }
        /// <summary>
        /// Internal class-level implementation of the <see cref="ArchivedDeviceTaskMethodicPosition.SingleOrDefault(Expression{Func{ArchivedDeviceTaskMethodicPosition, bool}})">SingleOrDefault</see>
        /// </summary>
        private static ArchivedDeviceTaskMethodicPosition SingleOrDefault(IRepository<ArchivedDeviceTaskMethodicPosition> repo, Expression<Func<ArchivedDeviceTaskMethodicPosition, bool>> expression) {
            // FirstOrDefault takes the first match, so several matches do not throw as
            // Enumerable.SingleOrDefault would. No ordering is applied here, so which match comes
            // back is up to the database.
            ArchivedDeviceTaskMethodicPosition item=repo.Find(expression).FirstOrDefault();
            if(item!=null) {
                // The record is marked as existing and loaded so that a later Save updates instead
                // of inserting.
                item.SetIsNew(false);
                item.SetIsLoaded(true);
                return item;
            }
            return null;
        }
        /// <summary>
        /// SingleOrDefault is part of the Fluent API.  It allows you to quickly filter and retrieve an object.
        /// </summary>
        /// <example>
        /// ArchivedDeviceTaskMethodicPosition item=ArchivedDeviceTaskMethodicPosition.SingleOrDefault(x => x.Id==someValue);
        /// </example>
        /// <param name="expression">The expression.</param>
        /// <returns>An ArchivedDeviceTaskMethodicPosition instance with the expression applied</returns>
        public static ArchivedDeviceTaskMethodicPosition SingleOrDefault(Expression<Func<ArchivedDeviceTaskMethodicPosition, bool>> expression) {
            IRepository<ArchivedDeviceTaskMethodicPosition> repo=GetRepo();
            return SingleOrDefault(repo,expression);
        }
        /// <summary>
        /// Internal class-level implementation of the <see cref="ArchivedDeviceTaskMethodicPosition.SingleOrDefault(Expression{Func{ArchivedDeviceTaskMethodicPosition, bool}}, string, string)">SingleOrDefault</see>
        /// </summary>
        public static ArchivedDeviceTaskMethodicPosition SingleOrDefault(Expression<Func<ArchivedDeviceTaskMethodicPosition, bool>> expression, string connectionString, string providerName) {
            IRepository<ArchivedDeviceTaskMethodicPosition> repo=GetRepo(connectionString, providerName);
            return SingleOrDefault(repo,expression);
        }
        /// <summary>
        /// Internal class-level implementation of the <see cref="ArchivedDeviceTaskMethodicPosition.SingleOrNew(Expression{Func{ArchivedDeviceTaskMethodicPosition, bool}})">SingleOrNew</see>
        /// </summary>
        private static ArchivedDeviceTaskMethodicPosition SingleOrNew(IRepository<ArchivedDeviceTaskMethodicPosition> repo, Expression<Func<ArchivedDeviceTaskMethodicPosition, bool>> expression) {
            ArchivedDeviceTaskMethodicPosition item=repo.Find(expression).FirstOrDefault();
            if(item!=null) {
                item.SetIsNew(false);
                item.SetIsLoaded(true);
                return item;
            }
            // The new instance is unsaved and takes no values from the expression. Callers must
            // set its fields themselves before Save.
            item=new ArchivedDeviceTaskMethodicPosition();
            return item;
        }
        /// <summary>
        /// Returns an ArchivedDeviceTaskMethodicPosition instance with a possible filter
        /// SingleOrNew provides an ArchivedDeviceTaskMethodicPosition object whether or not current data
        /// exists.  If data is found for the search expression, it is returned- otherwise, a default
        /// instance of ArchivedDeviceTaskMethodicPosition is returned to the caller
        /// </summary>
        /// <example>ArchivedDeviceTaskMethodicPosition item=ArchivedDeviceTaskMethodicPosition.SingleOrNew(x => x.Id==someValue);</example>
        /// <param name="expression">The expression.</param>
        /// <returns>An ArchivedDeviceTaskMethodicPosition instance with the expression applied or a new instance if no matching expression found</returns>
        public static ArchivedDeviceTaskMethodicPosition SingleOrNew(Expression<Func<ArchivedDeviceTaskMethodicPosition, bool>> expression) {
            IRepository<ArchivedDeviceTaskMethodicPosition> repo=GetRepo();
            return SingleOrNew(repo, expression);
        }
        /// <summary>
        /// Internal class-level implementation of the <see cref="ArchivedDeviceTaskMethodicPosition.SingleOrNew(Expression{Func{ArchivedDeviceTaskMethodicPosition, bool}}, string, string)">SingleOrNew</see>
        /// </summary>
        public static ArchivedDeviceTaskMethodicPosition SingleOrNew(Expression<Func<ArchivedDeviceTaskMethodicPosition, bool>> expression, string connectionString, string providerName) {
            IRepository<ArchivedDeviceTaskMethodicPosition> repo=GetRepo(connectionString, providerName);
            ArchivedDeviceTaskMethodicPosition single = SingleOrNew(repo, expression);
            if (single.IsNew() && !String.IsNullOrEmpty(connectionString))
                single = new ArchivedDeviceTaskMethodicPosition(connectionString, providerName);
            return single;
        }
        /// <summary>
        /// Exists is part of the Fluent Methods.
        /// It queries records based on the expression provided
        /// </summary>
        /// <example>
        /// bool exists=ArchivedDeviceTaskMethodicPosition.Exists(x => x.Id==someValue);
        /// </example>
        /// <param name="expression">The expression.</param>
        /// <param name="connectionString">The connectionStringName defined in your web.config</param>
        /// <param name="providerName">The ProviderName (e.g. System.Data.SqlClient)</param>
        /// <returns>True if an ArchivedDeviceTaskMethodicPosition instance exists with the included expression</returns>
        /// <note>The connectionString and providerName must correspond with a pair set in your web.config</note>
        public static bool Exists(Expression<Func<ArchivedDeviceTaskMethodicPosition, bool>> expression, string connectionString, string providerName) {
            // Any runs on the IQueryable, so the expression must be one the SubSonic LINQ provider
            // can translate.
            return All(connectionString, providerName).Any(expression);
        }
        /// <summary>
        /// Exists is part of the Fluent Methods.
        /// It queries records based on the expression provided
        /// </summary>
        /// <example>
        /// bool exists=ArchivedDeviceTaskMethodicPosition.Exists(x => x.Id==someValue);
        /// </example>
        /// <param name="expression">The expression.</param>
        /// <returns>true or false, if an ArchivedDeviceTaskMethodicPosition instance exists with the included expression</returns>
        public static bool Exists(Expression<Func<ArchivedDeviceTaskMethodicPosition, bool>> expression) {
            return All().Any(expression);
        }
        /// <summary>
        /// Finds the specified expression.
        /// </summary>
        /// <param name="expression">The expression.</param>
        /// <returns>IList&lt;ArchivedDeviceTaskMethodicPosition&gt;.</returns>
        public static IList<ArchivedDeviceTaskMethodicPosition> Find(Expression<Func<ArchivedDeviceTaskMethodicPosition, bool>> expression) {
            IRepository<ArchivedDeviceTaskMethodicPosition> repo=GetRepo();
            // ToList runs the query at once. The items come straight from repo.Find, without the
            // SetIsNew and SetIsLoaded calls that SingleOrDefault makes.
            return repo.Find(expression).ToList();
        }
        /// <summary>
        /// Finds the specified expression.
        /// </summary>
        /// <param name="expression">The expression.</param>
        /// <param name="connectionString">The connection string.</param>
        /// <param name="providerName">Name of the provider.</param>
        /// <returns>IList&lt;ArchivedDeviceTaskMethodicPosition&gt;.</returns>
        public static IList<ArchivedDeviceTaskMethodicPosition> Find(Expression<Func<ArchivedDeviceTaskMethodicPosition, bool>> expression, string connectionString, string providerName) {
            IRepository<ArchivedDeviceTaskMethodicPosition> repo=GetRepo(connectionString, providerName);
            return repo.Find(expression).ToList();
        }
        /// <summary>
        /// Alls the specified connection string.
        /// </summary>
        /// <param name="connectionString">The connection string.</param>
        /// <param name="providerName">Name of the provider.</param>
        /// <returns>IQueryable&lt;ArchivedDeviceTaskMethodicPosition&gt;.</returns>
        public static IQueryable<ArchivedDeviceTaskMethodicPosition> All(string connectionString, string providerName) {
            return GetRepo(connectionString, providerName).GetAll();
        }
        /// <summary>
        /// All records.
        /// The primary use of this API is for subsequent LINQ queries, making it an ideal
        /// method for paging.
        /// </summary>
        /// <returns>IQueryable&lt;ArchivedDeviceTaskMethodicPosition&gt;.</returns>
        public static IQueryable<ArchivedDeviceTaskMethodicPosition> All() {
            // This returns a query that has not run yet, so filters and paging added by the caller
            // are applied before execution.
            return GetRepo().GetAll();
        }
        /// <summary>
        /// Gets the paged collection
        /// </summary>
        /// <returns>PagedList&lt;ArchivedDeviceTaskMethodicPosition&gt;.</returns>
        /// <param name="sortBy">The sort by.</param>
        /// <param name="pageIndex">Index of the page.</param>
        /// <param name="pageSize">Size of the page.</param>
        /// <param name="connectionString">The connection string.</param>
        /// <param name="providerName">Name of the provider.</param>
        public static PagedList<ArchivedDeviceTaskMethodicPosition> GetPaged(string sortBy, int pageIndex, int pageSize, string connectionString, string providerName) {
             return GetRepo(connectionString, providerName).GetPaged(sortBy, pageIndex, pageSize);
        }
        /// <summary>
        /// Gets the paged collection
        /// </summary>
        /// <returns>PagedList&lt;ArchivedDeviceTaskMethodicPosition&gt;.</returns>
        /// <param name="sortBy">The sort by.</param>
        /// <param name="pageIndex">Index of the page.</param>
        /// <param name="pageSize">Size of the page.</param>
        public static PagedList<ArchivedDeviceTaskMethodicPosition> GetPaged(string sortBy, int pageIndex, int pageSize) {
            // sortBy, pageIndex and pageSize are passed through unchanged, and the default
            // connection is used.
            return GetRepo().GetPaged(sortBy, pageIndex, pageSize);
        }
        /// <summary>
        /// Gets the paged collection without a sort field
        /// </summary>
        /// <returns>PagedList&lt;ArchivedDeviceTaskMethodicPosition&gt;.</returns>
        /// <param name="pageIndex">Index of the page.</param>
        /// <param name="pageSize">Size of the page.</param>
        /// <param name="connectionString">The connection string.</param>
        /// <param name="providerName">Name of the provider.</param>
        public static PagedList<ArchivedDeviceTaskMethodicPosition> GetPaged(int pageIndex, int pageSize, string connectionString, string providerName) {
            return GetRepo(connectionString, providerName).GetPaged(pageIndex, pageSize);
        }
        /// <summary>
        /// Gets the paged collection without a sortfield
        /// </summary>
        /// <returns>PagedList&lt;ArchivedDeviceTaskMethodicPosition&gt;.</returns>
        /// <remarks>Note- the pageIndex starts at 1</remarks>
        public static PagedList<ArchivedDeviceTaskMethodicPosition> GetPaged(int pageIndex, int pageSize) {
            return GetRepo().GetPaged(pageIndex, pageSize);
        }
        #endregion
    }
}

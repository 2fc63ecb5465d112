/*
 * Maps one database row to an object that records which columns have changed and raises a change
 * notification each time a property value really changes. Each instance builds its own database
 * context and SubSonic repository in its constructor, and Init reads the table schema from that
 * repository. The property setters then use this schema to add changed columns to a per-instance
 * list. Static members instead build a fresh repository on every call through GetRepo and run a
 * query through it. The single-row lookups mark the object they return as loaded and not new. A
 * row can also be copied straight from an IDataReader through Load, which sets the same two flags
 * from whether a row was read.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using SubSonic.Schema;
using SubSonic.DataProviders;
using System.Data;
using System.Data.Common;
using System.Linq.Expressions;
using SubSonic.Query;
using SubSonic.Extensions;
using SubSonic.SqlGeneration.Schema;
using System.Linq;
using SubSonic.Repository;
namespace DataAccess.Entities{
    /// <summary>
    /// The == and != operators are overloaded below, so null tests on this type inside the class
    /// cast to object first to avoid calling the overload again.
    /// </summary>
    public class ResultList: INotifyPropertyChanged{
        #region Event Handlers
        /// <summary>
        /// Raised by every property setter, but only when the assigned value differs from the
        /// stored one.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        
          /// <summary>
          /// Does nothing when no handler is attached. It is virtual, so a subclass can add work to
          /// every notification.
          /// </summary>
          protected virtual void OnPropertyChanged(string propertyName) {

            if (PropertyChanged != null) {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
          }
        #endregion
        #region Object Model
        /// <summary>
        /// Init sets this flag to true in every constructor. SingleOrDefault, SingleOrNew (on a
        /// match) and a successful Load(IDataReader) clear it.
        /// </summary>
        public bool IsNew(){
            return isNew;
        }
        /// <summary>
        /// Exposes the same flag as a property so that binding code can read it. The attribute
        /// keeps this property out of the column mapping.
        /// </summary>
        [SubSonicIgnoreAttribute]
        public bool IsNewProperty {
            get {return isNew;}
        }
        public void SetIsNew(bool state){
            isNew=state;
        }
        /// <summary>
        /// True only after a row was actually read: by the expression constructor, by a matching
        /// static single-row lookup, or by Load(IDataReader).
        /// </summary>
        public bool IsLoaded(){
            return isLoaded;
        }
        public void SetIsLoaded(bool state){
            isLoaded=state;
        }
        /// <summary>
        /// Dirty means at least one setter stored a changed value for a column that the table
        /// schema knows. Nothing in this class ever empties the list again.
        /// </summary>
        public bool IsDirty(){
           return dirtyColumns.Count>0;
        }
        /// <summary>
        /// Returns the live list, not a copy. Anything a caller adds or removes changes IsDirty and
        /// what the setters check for duplicates.
        /// </summary>
        public List<IColumn> GetDirtyColumns() {
            return dirtyColumns;
        }
        /// <summary>
        /// The schema that Init took from the repository. The setters search it by column name.
        /// </summary>
        public IList<IColumn> Columns { get{return tbl.Columns;} }
        private bool isNew;
        private bool isLoaded;
        /// <summary>
        /// Holds each changed column at most once, because the setters check by name before they
        /// add.
        /// </summary>
        private List<IColumn> dirtyColumns;
   /// <summary>
   /// A per-instance context created by whichever constructor ran. It is never replaced afterwards.
   /// </summary>
   protected readonly ROTOR_DB_dboDB db;
        ITable tbl;
        IRepository<ResultList> repo;

        /// <summary>
        /// Must run after repo is assigned, because it asks the repository for the table. Both
        /// plain constructors therefore assign db and repo first and call Init last.
        /// </summary>
        private void Init() {
            dirtyColumns = new List<IColumn>();
            tbl = repo.GetTable();
            SetIsNew(true);
        }

        #endregion
        /// <summary>
        /// Binds this instance to the given connection instead of the context's default one.
        /// </summary>
        public ResultList(string connectionString, string providerName){
           db = new ROTOR_DB_dboDB(connectionString, providerName);
           repo = new SubSonicRepository<ResultList>(db);
           Init();
        }
        public ResultList(){
            db = new ROTOR_DB_dboDB();
            repo = new SubSonicRepository<ResultList>(db);
            Init();
        }
        /// <summary>
        /// Chains to the parameterless constructor, so that repo and tbl exist before the
        /// repository loads the row into this object. IsLoaded then reports whether a row matched.
        /// </summary>
        public ResultList(Expression<Func<ResultList, bool>> expression) : this() {
            SetIsLoaded(repo.Load(this, expression));
            if (isLoaded) {
                
            }
        }

        /// <summary>
        /// A null or empty connection string selects the default context, and providerName is then
        /// ignored. For example, GetRepo("", "anything") behaves like GetRepo(). Each call returns
        /// a new repository over a new context.
        /// </summary>
        internal static IRepository<ResultList> GetRepo(string connectionString, string providerName){
           IRepository<ResultList> repo;
           if(string.IsNullOrEmpty(connectionString)){
                ROTOR_DB_dboDB rotor_db_dbodb = new ROTOR_DB_dboDB();
                repo = new SubSonicRepository<ResultList>(rotor_db_dbodb);
            }else{
                ROTOR_DB_dboDB rotor_db_dbodb = new ROTOR_DB_dboDB(connectionString, providerName);
                repo = new SubSonicRepository<ResultList>(rotor_db_dbodb);
            }
            return repo;
        }
        internal static IRepository<ResultList> GetRepo() {
            // Two empty strings steer GetRepo into its default-context branch.
            return GetRepo("", "");
        }
        
        /// <summary>
        /// Takes the first match, so several matching rows do not cause an error. Returns null when
        /// nothing matches. Only a found object has its flags set to loaded and not new.
        /// </summary>
        private static ResultList SingleOrDefault(IRepository<ResultList> repo, Expression<Func<ResultList, bool>> expression) {
            var result = repo.Find(expression).FirstOrDefault();
            if (result != null) {
                result.SetIsLoaded(true);
                result.SetIsNew(false);
                return result;
            }
            return null;
        }
        /// <summary>
        /// Uses the default connection.
        /// </summary>
        public static ResultList SingleOrDefault(Expression<Func<ResultList, bool>> expression) {
            var repo = GetRepo();
            return SingleOrDefault(repo, expression);
        }
        /// <summary>
        /// An empty connectionString falls back to the default connection, as in GetRepo.
        /// </summary>
        public static ResultList SingleOrDefault(Expression<Func<ResultList, bool>> expression, string connectionString, string providerName) {
            var repo = GetRepo(connectionString, providerName);
            return SingleOrDefault(repo, expression);
        }
        
        /// <summary>
        /// Unlike SingleOrDefault, it never returns null. When nothing matches, it returns a new
        /// default-constructed object that is still new and not loaded. That object is bound to the
        /// default context, whichever repository was passed in.
        /// </summary>
        private static ResultList SingleOrNew(IRepository<ResultList> repo, Expression<Func<ResultList, bool>> expression) {
            var result = repo.Find(expression).FirstOrDefault();
            if (result != null) {
                result.SetIsLoaded(true);
                result.SetIsNew(false);
                return result;
            }
            result=new ResultList();
            return result;
        }
        public static ResultList SingleOrNew(Expression<Func<ResultList, bool>> expression) {
            var repo = GetRepo();
            return SingleOrNew(repo, expression);
        }
        /// <summary>
        /// Rebinds a not-found result to the caller's connection. For example, with
        /// connectionString "X" and no match, the default-bound new object from the private
        /// overload is replaced by new ResultList("X", providerName). With an empty string it is
        /// kept.
        /// </summary>
        public static ResultList SingleOrNew(Expression<Func<ResultList, bool>> expression, string connectionString, string providerName) {
            var repo =GetRepo(connectionString, providerName);
            ResultList single = SingleOrNew(repo, expression);
            if (single.IsNew() && !String.IsNullOrEmpty(connectionString))
                single = new ResultList(connectionString, providerName);
            return single;
        }
        

        /// <summary>
        /// Builds on All for the given connection and applies the predicate through Any. The query
        /// goes through a repository created just for this call.
        /// </summary>
        public static bool Exists(Expression<Func<ResultList, bool>> expression,string connectionString, string providerName){
            return (All(connectionString, providerName).Any(expression));
        }
        /// <summary>
        /// Same as above, against the default connection.
        /// </summary>
        public static bool Exists(Expression<Func<ResultList, bool>> expression){
            return (All().Any(expression));
        }
        /// <summary>
        /// Runs the query at once with ToList. Unlike SingleOrDefault, it does not touch IsLoaded
        /// or IsNew of the returned objects.
        /// </summary>
        public static IList<ResultList> Find(Expression<Func<ResultList, bool>> expression) {
            var repo = GetRepo();
            return repo.Find(expression).ToList();
        }
        public static IList<ResultList> Find(Expression<Func<ResultList, bool>> expression, string connectionString, string providerName){
            var repo =GetRepo(connectionString, providerName);
            return repo.Find(expression).ToList();
        }
        
        /// <summary>
        /// Returns a deferred query. Nothing runs until the caller enumerates it or adds operators
        /// to it.
        /// </summary>
        public static IQueryable<ResultList> All(string connectionString, string providerName){
            return GetRepo(connectionString, providerName).GetAll();
        }

        public static IQueryable<ResultList> All() {
            return GetRepo().GetAll();
        }

        
        /// <summary>
        /// Sorts by the column name given in sortBy. pageIndex and pageSize go to the repository
        /// unchecked.
        /// </summary>
        public static PagedList<ResultList> GetPaged(string sortBy, int pageIndex, int pageSize,string connectionString, string providerName){
            return GetRepo(connectionString, providerName).GetPaged(sortBy,pageIndex, pageSize);
        }
         
        public static PagedList<ResultList> GetPaged(string sortBy, int pageIndex, int pageSize){
            return GetRepo().GetPaged(sortBy, pageIndex, pageSize);
        }

         
        /// <summary>
        /// Pages without a sort column, using the same repository per call as the other static
        /// members.
        /// </summary>
        public static PagedList<ResultList> GetPaged(int pageIndex, int pageSize,string connectionString, string providerName){
            return GetRepo(connectionString, providerName).GetPaged( pageIndex, pageSize);
        }
         
        public static PagedList<ResultList> GetPaged(int pageIndex, int pageSize){
            return GetRepo().GetPaged(pageIndex, pageSize);
        }

        /// <summary>
        /// Two references to the same object, or two nulls, compare equal. If exactly one side is
        /// null the result is false. Otherwise the result is whatever Equals returns.
        /// </summary>
        public static bool operator==(ResultList left, ResultList right) {
            if (ReferenceEquals(left, right)) {
                return true;
            }
            // Casting to object makes these null tests use reference comparison rather than this
            // overloaded operator, which would otherwise call itself without end.
            if ((left as object == null) || (right as object == null)) {
                return false;
            }
            return left.Equals(right);
        }

        public static bool operator!=(ResultList left, ResultList right) {
            // Defined as the negation of == so that the two operators always agree.
            return !(left == right);
        }


        #region Props
          
        public long SampleId {
	        get {
		        return this.sampleIdDbColumn;
	        }
	        set {
		        // The guard means that assigning the current value again neither marks the column
		        // dirty nor raises PropertyChanged.
		        if(this.sampleIdDbColumn != value){
			        this.sampleIdDbColumn = value;
			        // The column is looked up by the same literal that is passed to
			        // OnPropertyChanged below. SingleOrDefault throws if the schema lists that
			        // name more than once.
			        var col=tbl.Columns.SingleOrDefault(x=>x.Name==@"SampleId");
			        // If the schema has no column by this name, the value is still stored and the
			        // notification still fires, but nothing is marked dirty.
			        if(col!=null){
			            // Checks by name, so a second change to the same property leaves only one
			            // entry in the list.
			            if(!GetDirtyColumns().Any(x=>x.Name==col.Name)){
			                GetDirtyColumns().Add(col);
			            }
		            }
			        // Raised after the field is updated, so handlers that read the property see
			        // the new value.
			        OnPropertyChanged(@"SampleId");
			        
		        }
            }
        }
        
        

        
          
        
        [SubSonicNullString]
        [SubSonicStringLength(1024)]
        public string SamplePrefix {
	        get {
		        return this.samplePrefixDbColumn;
	        }
	        set {
		        // Starts as "" rather than null. On a new object, assigning "" changes nothing,
		        // while assigning null marks SamplePrefix dirty.
		        if(this.samplePrefixDbColumn != value){
			        this.samplePrefixDbColumn = value;
			        var col=tbl.Columns.SingleOrDefault(x=>x.Name==@"SamplePrefix");
			        if(col!=null){
			            if(!GetDirtyColumns().Any(x=>x.Name==col.Name)){
			                GetDirtyColumns().Add(col);
			            }
		            }
			        OnPropertyChanged(@"SamplePrefix");
			        
		        }
            }
        }
        
        

        
          
        
        [SubSonicStringLength(1024)]
        public string SampleNumber {
	        get {
		        return this.sampleNumberDbColumn;
	        }
	        set {
		        if(this.sampleNumberDbColumn != value){
			        // String != compares contents, so assigning an equal but separate string
			        // instance does not count as a change.
			        this.sampleNumberDbColumn = value;
			        var col=tbl.Columns.SingleOrDefault(x=>x.Name==@"SampleNumber");
			        if(col!=null){
			            if(!GetDirtyColumns().Any(x=>x.Name==col.Name)){
			                GetDirtyColumns().Add(col);
			            }
		            }
			        OnPropertyChanged(@"SampleNumber");
			        
		        }
            }
        }
        
        

        
          
        
        [SubSonicStringLength(1024)]
        [SubSonicNullString]
        public string SampleSuffix {
	        get {
		        return this.sampleSuffixDbColumn;
	        }
	        set {
		        if(this.sampleSuffixDbColumn != value){
			        this.sampleSuffixDbColumn = value;
			        var col=tbl.Columns.SingleOrDefault(x=>x.Name==@"SampleSuffix");
			        if(col!=null){
			            if(!GetDirtyColumns().Any(x=>x.Name==col.Name)){
			                GetDirtyColumns().Add(col);
			            }
		            }
			        OnPropertyChanged(@"SampleSuffix");
			        
		        }
            }
        }
        
        

        
          
        
        [SubSonicLongString]
        [SubSonicNullString]
        public string SampleAdditionalInfo {
	        get {
		        return this.sampleAdditionalInfoDbColumn;
	        }
	        set {
		        // This field starts as null. On a new object, assigning null is no change, while
		        // assigning "" marks the column dirty.
		        if(this.sampleAdditionalInfoDbColumn != value){
			        this.sampleAdditionalInfoDbColumn = value;
			        var col=tbl.Columns.SingleOrDefault(x=>x.Name==@"SampleAdditionalInfo");
			        if(col!=null){
			            if(!GetDirtyColumns().Any(x=>x.Name==col.Name)){
			                GetDirtyColumns().Add(col);
			            }
		            }
			        OnPropertyChanged(@"SampleAdditionalInfo");
			        
		        }
            }
        }
        
        

        
          
        
        [SubSonicStringLength(1024)]
        [SubSonicNullString]
        public string SampleSenderInfo {
	        get {
		        return this.sampleSenderInfoDbColumn;
	        }
	        set {
		        if(this.sampleSenderInfoDbColumn != value){
			        this.sampleSenderInfoDbColumn = value;
			        var col=tbl.Columns.SingleOrDefault(x=>x.Name==@"SampleSenderInfo");
			        if(col!=null){
			            if(!GetDirtyColumns().Any(x=>x.Name==col.Name)){
			                GetDirtyColumns().Add(col);
			            }
		            }
			        OnPropertyChanged(@"SampleSenderInfo");
			        
		        }
            }
        }
        
        

        
          
        
        [SubSonicStringLength(1025)]
        public string SampleSenderOrganization {
	        get {
		        return this.sampleSenderOrganizationDbColumn;
	        }
	        set {
		        if(this.sampleSenderOrganizationDbColumn != value){
			        this.sampleSenderOrganizationDbColumn = value;
			        var col=tbl.Columns.SingleOrDefault(x=>x.Name==@"SampleSenderOrganization");
			        if(col!=null){
			            if(!GetDirtyColumns().Any(x=>x.Name==col.Name)){
			                GetDirtyColumns().Add(col);
			            }
		            }
			        OnPropertyChanged(@"SampleSenderOrganization");
			        
		        }
            }
        }
        
        

        
          
        
        public DateTime SampleSamplingDate {
	        get {
		        return this.sampleSamplingDateDbColumn;
	        }
	        set {
		        // The field starts at default(DateTime), that is DateTime.MinValue. Assigning that
		        // same value to a new object therefore does not mark the column dirty.
		        if(this.sampleSamplingDateDbColumn != value){
			        this.sampleSamplingDateDbColumn = value;
			        var col=tbl.Columns.SingleOrDefault(x=>x.Name==@"SampleSamplingDate");
			        if(col!=null){
			            if(!GetDirtyColumns().Any(x=>x.Name==col.Name)){
			                GetDirtyColumns().Add(col);
			            }
		            }
			        OnPropertyChanged(@"SampleSamplingDate");
			        
		        }
            }
        }
        
        

        
          
        
        public DateTime SampleRegisterDate {
	        get {
		        return this.sampleRegisterDateDbColumn;
	        }
	        set {
		        if(this.sampleRegisterDateDbColumn != value){
			        this.sampleRegisterDateDbColumn = value;
			        var col=tbl.Columns.SingleOrDefault(x=>x.Name==@"SampleRegisterDate");
			        if(col!=null){
			            if(!GetDirtyColumns().Any(x=>x.Name==col.Name)){
			                GetDirtyColumns().Add(col);
			            }
		            }
			        OnPropertyChanged(@"SampleRegisterDate");
			        
		        }
            }
        }
        
        

        
          
        
        public long BiomaterialId {
	        get {
		        return this.biomaterialIdDbColumn;
	        }
	        set {
		        // The field has no initializer and starts at 0, so assigning 0 to a new object is
		        // not recorded as a change.
		        if(this.biomaterialIdDbColumn != value){
			        this.biomaterialIdDbColumn = value;
			        var col=tbl.Columns.SingleOrDefault(x=>x.Name==@"BiomaterialId");
			        if(col!=null){
			            if(!GetDirtyColumns().Any(x=>x.Name==col.Name)){
			                GetDirtyColumns().Add(col);
			            }
		            }
			        OnPropertyChanged(@"BiomaterialId");
			        
		        }
            }
        }
        
        

        
          
        
        [SubSonicStringLength(1024)]
        public string BiomaterialName {
	        get {
		        return this.biomaterialNameDbColumn;
	        }
	        set {
		        if(this.biomaterialNameDbColumn != value){
			        this.biomaterialNameDbColumn = value;
			        var col=tbl.Columns.SingleOrDefault(x=>x.Name==@"BiomaterialName");
			        if(col!=null){
			            if(!GetDirtyColumns().Any(x=>x.Name==col.Name)){
			                GetDirtyColumns().Add(col);
			            }
		            }
			        OnPropertyChanged(@"BiomaterialName");
			        
		        }
            }
        }
        
        

        
          
        
        public long? PatientId {
	        get {
		        return this.patientIdDbColumn;
	        }
	        set {
		        // Uses lifted comparison on long?. The field starts at 0, not null, so assigning
		        // null to a new object counts as a change and marks PatientId dirty.
		        if(this.patientIdDbColumn != value){
			        this.patientIdDbColumn = value;
			        var col=tbl.Columns.SingleOrDefault(x=>x.Name==@"PatientId");
			        if(col!=null){
			            if(!GetDirtyColumns().Any(x=>x.Name==col.Name)){
			                GetDirtyColumns().Add(col);
			            }
		            }
			        OnPropertyChanged(@"PatientId");
			        
		        }
            }
        }
        
        

        
          
        
        [SubSonicStringLength(1024)]
        [SubSonicNullString]
        public string PatientInfo {
	        get {
		        return this.patientInfoDbColumn;
	        }
	        set {
		        if(this.patientInfoDbColumn != value){
			        this.patientInfoDbColumn = value;
			        var col=tbl.Columns.SingleOrDefault(x=>x.Name==@"PatientInfo");
			        if(col!=null){
			            if(!GetDirtyColumns().Any(x=>x.Name==col.Name)){
			                GetDirtyColumns().Add(col);
			            }
		            }
			        OnPropertyChanged(@"PatientInfo");
			        
		        }
            }
        }
        
        

        
          
        
        [SubSonicStringLength(1024)]
        [SubSonicNullString]
        public string PatientAdditionalInfo {
	        get {
		        return this.patientAdditionalInfoDbColumn;
	        }
	        set {
		        if(this.patientAdditionalInfoDbColumn != value){
			        this.patientAdditionalInfoDbColumn = value;
			        var col=tbl.Columns.SingleOrDefault(x=>x.Name==@"PatientAdditionalInfo");
			        if(col!=null){
			            if(!GetDirtyColumns().Any(x=>x.Name==col.Name)){
			                GetDirtyColumns().Add(col);
			            }
		            }
			        OnPropertyChanged(@"PatientAdditionalInfo");
			        
		        }
            }
        }
        
        

        
          
        
        [SubSonicStringLength(1024)]
        [SubSonicNullString]
        public string PatientExternalId {
	        get {
		        return this.patientExternalIdDbColumn;
	        }
	        set {
		        if(this.patientExternalIdDbColumn != value){
			        this.patientExternalIdDbColumn = value;
			        var col=tbl.Columns.SingleOrDefault(x=>x.Name==@"PatientExternalId");
			        if(col!=null){
			            if(!GetDirtyColumns().Any(x=>x.Name==col.Name)){
			                GetDirtyColumns().Add(col);
			            }
		            }
			        OnPropertyChanged(@"PatientExternalId");
			        
		        }
            }
        }
        
        

        
          
        
        public int? PatientSex {
	        get {
		        return this.patientSexDbColumn;
	        }
	        set {
		        // Like PatientId, this starts at 0. Assigning null differs from it, while
		        // assigning 0 does not.
		        if(this.patientSexDbColumn != value){
			        this.patientSexDbColumn = value;
			        var col=tbl.Columns.SingleOrDefault(x=>x.Name==@"PatientSex");
			        if(col!=null){
			            if(!GetDirtyColumns().Any(x=>x.Name==col.Name)){
			                GetDirtyColumns().Add(col);
			            }
		            }
			        OnPropertyChanged(@"PatientSex");
			        
		        }
            }
        }
        
        

        
          
        
        public DateTime? PatientBirthday {
	        get {
		        return this.patientBirthdayDbColumn;
	        }
	        set {
		        // This nullable field starts as null, so the first non-null assignment marks the
		        // column dirty.
		        if(this.patientBirthdayDbColumn != value){
			        this.patientBirthdayDbColumn = value;
			        var col=tbl.Columns.SingleOrDefault(x=>x.Name==@"PatientBirthday");
			        if(col!=null){
			            if(!GetDirtyColumns().Any(x=>x.Name==col.Name)){
			                GetDirtyColumns().Add(col);
			            }
		            }
			        OnPropertyChanged(@"PatientBirthday");
			        
		        }
            }
        }
        
        

        
          
        
        public long MethodicId {
	        get {
		        return this.methodicIdDbColumn;
	        }
	        set {
		        if(this.methodicIdDbColumn != value){
			        this.methodicIdDbColumn = value;
			        var col=tbl.Columns.SingleOrDefault(x=>x.Name==@"MethodicId");
			        if(col!=null){
			            if(!GetDirtyColumns().Any(x=>x.Name==col.Name)){
			                GetDirtyColumns().Add(col);
			            }
		            }
			        OnPropertyChanged(@"MethodicId");
			        
		        }
            }
        }
        
        

        
          
        
        [SubSonicStringLength(255)]
        public string MethodicName {
	        get {
		        return this.methodicNameDbColumn;
	        }
	        set {
		        if(this.methodicNameDbColumn != value){
			        // No initializer, so the field starts as null. Assigning "" to a new object is
			        // a change.
			        this.methodicNameDbColumn = value;
			        var col=tbl.Columns.SingleOrDefault(x=>x.Name==@"MethodicName");
			        if(col!=null){
			            if(!GetDirtyColumns().Any(x=>x.Name==col.Name)){
			                GetDirtyColumns().Add(col);
			            }
		            }
			        OnPropertyChanged(@"MethodicName");
			        
		        }
            }
        }
        
        

        
          
        
        [SubSonicStringLength(255)]
        public string MethodicShortName {
	        get {
		        return this.methodicShortNameDbColumn;
	        }
	        set {
		        if(this.methodicShortNameDbColumn != value){
			        this.methodicShortNameDbColumn = value;
			        var col=tbl.Columns.SingleOrDefault(x=>x.Name==@"MethodicShortName");
			        if(col!=null){
			            if(!GetDirtyColumns().Any(x=>x.Name==col.Name)){
			                GetDirtyColumns().Add(col);
			            }
		            }
			        OnPropertyChanged(@"MethodicShortName");
			        
		        }
            }
        }
        
        

        
          
        
        [SubSonicStringLength(65535)]
        [SubSonicNullString]
        public string MethodicDescription {
	        get {
		        return this.methodicDescriptionDbColumn;
	        }
	        set {
		        if(this.methodicDescriptionDbColumn != value){
			        this.methodicDescriptionDbColumn = value;
			        var col=tbl.Columns.SingleOrDefault(x=>x.Name==@"MethodicDescription");
			        if(col!=null){
			            if(!GetDirtyColumns().Any(x=>x.Name==col.Name)){
			                GetDirtyColumns().Add(col);
			            }
		            }
			        OnPropertyChanged(@"MethodicDescription");
			        
		        }
            }
        }
        
        

        
          
        
        [SubSonicStringLength(255)]
        [SubSonicNullString]
        public string MethodicCode {
	        get {
		        return this.methodicCodeDbColumn;
	        }
	        set {
		        if(this.methodicCodeDbColumn != value){
			        this.methodicCodeDbColumn = value;
			        var col=tbl.Columns.SingleOrDefault(x=>x.Name==@"MethodicCode");
			        if(col!=null){
			            if(!GetDirtyColumns().Any(x=>x.Name==col.Name)){
			                GetDirtyColumns().Add(col);
			            }
		            }
			        OnPropertyChanged(@"MethodicCode");
			        
		        }
            }
        }
        
        

        
          
        
        public long MethodicGroupId {
	        get {
		        return this.methodicGroupIdDbColumn;
	        }
	        set {
		        if(this.methodicGroupIdDbColumn != value){
			        this.methodicGroupIdDbColumn = value;
			        var col=tbl.Columns.SingleOrDefault(x=>x.Name==@"MethodicGroupId");
			        if(col!=null){
			            if(!GetDirtyColumns().Any(x=>x.Name==col.Name)){
			                GetDirtyColumns().Add(col);
			            }
		            }
			        OnPropertyChanged(@"MethodicGroupId");
			        
		        }
            }
        }
        
        

        
          
        
        [SubSonicStringLength(255)]
        public string MethodicGroupName {
	        get {
		        return this.methodicGroupNameDbColumn;
	        }
	        set {
		        if(this.methodicGroupNameDbColumn != value){
			        this.methodicGroupNameDbColumn = value;
			        var col=tbl.Columns.SingleOrDefault(x=>x.Name==@"MethodicGroupName");
			        if(col!=null){
			            if(!GetDirtyColumns().Any(x=>x.Name==col.Name)){
			                GetDirtyColumns().Add(col);
			            }
		            }
			        OnPropertyChanged(@"MethodicGroupName");
			        
		        }
            }
        }
        
        

        
          
        
        public long MethodicCompatibilitieId {
	        get {
		        return this.methodicCompatibilitieIdDbColumn;
	        }
	        set {
		        if(this.methodicCompatibilitieIdDbColumn != value){
			        this.methodicCompatibilitieIdDbColumn = value;
			        var col=tbl.Columns.SingleOrDefault(x=>x.Name==@"MethodicCompatibilitieId");
			        if(col!=null){
			            if(!GetDirtyColumns().Any(x=>x.Name==col.Name)){
			                GetDirtyColumns().Add(col);
			            }
		            }
			        OnPropertyChanged(@"MethodicCompatibilitieId");
			        
		        }
            }
        }
        
        

        
          
        
        [SubSonicStringLength(255)]
        [SubSonicNullString]
        public string MethodicCompatibilitieName {
	        get {
		        return this.methodicCompatibilitieNameDbColumn;
	        }
	        set {
		        if(this.methodicCompatibilitieNameDbColumn != value){
			        this.methodicCompatibilitieNameDbColumn = value;
			        var col=tbl.Columns.SingleOrDefault(x=>x.Name==@"MethodicCompatibilitieName");
			        if(col!=null){
			            if(!GetDirtyColumns().Any(x=>x.Name==col.Name)){
			                GetDirtyColumns().Add(col);
			            }
		            }
			        OnPropertyChanged(@"MethodicCompatibilitieName");
			        
		        }
            }
        }
        
        

        
          
        
        [SubSonicStringLength(255)]
        public string ReagentSerie {
	        get {
		        return this.reagentSerieDbColumn;
	        }
	        set {
		        if(this.reagentSerieDbColumn != value){
			        this.reagentSerieDbColumn = value;
			        var col=tbl.Columns.SingleOrDefault(x=>x.Name==@"ReagentSerie");
			        if(col!=null){
			            if(!GetDirtyColumns().Any(x=>x.Name==col.Name)){
			                GetDirtyColumns().Add(col);
			            }
		            }
			        OnPropertyChanged(@"ReagentSerie");
			        
		        }
            }
        }
        
        

        
          
        
        public long SampleResultId {
	        get {
		        return this.sampleResultIdDbColumn;
	        }
	        set {
		        if(this.sampleResultIdDbColumn != value){
			        this.sampleResultIdDbColumn = value;
			        // Starts at 0 explicitly, which is the same value an unassigned long would
			        // have.
			        var col=tbl.Columns.SingleOrDefault(x=>x.Name==@"SampleResultId");
			        if(col!=null){
			            if(!GetDirtyColumns().Any(x=>x.Name==col.Name)){
			                GetDirtyColumns().Add(col);
			            }
		            }
			        OnPropertyChanged(@"SampleResultId");
			        
		        }
            }
        }
        
        

        
          
        
        [SubSonicStringLength(65535)]
        public string SampleResultSetResultValue {
	        get {
		        return this.sampleResultSetResultValueDbColumn;
	        }
	        set {
		        if(this.sampleResultSetResultValueDbColumn != value){
			        this.sampleResultSetResultValueDbColumn = value;
			        var col=tbl.Columns.SingleOrDefault(x=>x.Name==@"SampleResultSetResultValue");
			        if(col!=null){
			            if(!GetDirtyColumns().Any(x=>x.Name==col.Name)){
			                GetDirtyColumns().Add(col);
			            }
		            }
			        OnPropertyChanged(@"SampleResultSetResultValue");
			        
		        }
            }
        }
        
        

        
          
        
        [SubSonicStringLength(255)]
        [SubSonicNullString]
        public string SampleResultSetResultName {
	        get {
		        return this.sampleResultSetResultNameDbColumn;
	        }
	        set {
		        if(this.sampleResultSetResultNameDbColumn != value){
			        // The name attribute here differs from the value property above. Dirty
			        // tracking works the same way for both.
			        this.sampleResultSetResultNameDbColumn = value;
			        var col=tbl.Columns.SingleOrDefault(x=>x.Name==@"SampleResultSetResultName");
			        if(col!=null){
			            if(!GetDirtyColumns().Any(x=>x.Name==col.Name)){
			                GetDirtyColumns().Add(col);
			            }
		            }
			        OnPropertyChanged(@"SampleResultSetResultName");
			        
		        }
            }
        }
        

         /// <summary>
         /// Closes the reader after reading, through the two-argument overload.
         /// </summary>
         public void Load(IDataReader rdr) {
             Load(rdr, true);
         }

         /// <summary>
         /// Consumes at most one row from the reader. The caller positions the reader before
         /// calling, and any further rows stay unread.
         /// </summary>
         public void Load(IDataReader rdr, bool closeReader) {
             // When no row is left, the else branch runs, which only clears isLoaded and leaves
             // isNew unchanged.
             if(rdr.Read()) {
                try {
                    // A SubSonic reader extension copies the current row's columns into this
                    // object.
                    rdr.Load(this);
                    isNew=false;
                    isLoaded=true;
                } catch {
                    // Resets the flag before rethrowing, so a half-filled object does not report
                    // itself as loaded. The exception leaves the method before the disposal step,
                    // so in that case the reader is not closed here.
                    isLoaded = false;
                    throw;
                }
             } else {
                isLoaded = false;
             }

             // When closeReader is false, the reader stays open and the caller remains responsible
             // for it.
             if(closeReader)
                rdr.Dispose();
         }

        #endregion
        /// <summary>
        /// Field defaults decide what a new object counts as a change. Some strings start as "" and
        /// others as null, nullable numbers start at 0, and the DateTime fields start at MinValue.
        /// </summary>
        private long sampleIdDbColumn=0;
        private string samplePrefixDbColumn="";
        private string sampleNumberDbColumn="";
        private string sampleSuffixDbColumn="";
        private string sampleAdditionalInfoDbColumn;
        private string sampleSenderInfoDbColumn="";
        private string sampleSenderOrganizationDbColumn="";
        private DateTime sampleSamplingDateDbColumn;
        private DateTime sampleRegisterDateDbColumn;
        private long biomaterialIdDbColumn;
        private string biomaterialNameDbColumn="";
        /// <summary>
        /// Starts at 0 rather than null even though the type allows null, so a new object reports
        /// PatientId as 0.
        /// </summary>
        private long? patientIdDbColumn=0;
        private string patientInfoDbColumn="";
        private string patientAdditionalInfoDbColumn="";
        private string patientExternalIdDbColumn="";
        private int? patientSexDbColumn=0;
        /// <summary>
        /// Unlike the other nullable fields, this one starts as null.
        /// </summary>
        private DateTime? patientBirthdayDbColumn;
        private long methodicIdDbColumn;
        private string methodicNameDbColumn;
        private string methodicShortNameDbColumn;
        private string methodicDescriptionDbColumn;
        private string methodicCodeDbColumn;
        private long methodicGroupIdDbColumn;
        private string methodicGroupNameDbColumn;
        private long methodicCompatibilitieIdDbColumn;
        private string methodicCompatibilitieNameDbColumn;
        private string reagentSerieDbColumn;
        private long sampleResultIdDbColumn=0;
        /// <summary>
        /// No initializer, so the field starts as null even though its attribute does not allow
        /// null strings.
        /// </summary>
        private string sampleResultSetResultValueDbColumn;
        private string sampleResultSetResultNameDbColumn;


    }
}

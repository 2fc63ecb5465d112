/*
 * Sets up a SubSonic data context for one database: it picks a data provider, wraps it in a LINQ
 * query provider and exposes one Query<T> per entity type plus builders for select, insert,
 * update, delete and aggregate SQL queries. Every constructor sets DataProvider first and then
 * calls Init, which builds the shared DbQueryProvider, creates every Query<T> from it and
 * registers the table definitions in the provider's schema only when that schema has no tables
 * yet. Queued queries collect in one lazily created BatchQuery that ExecuteBatch runs as a single
 * reader. When the connection string is "test", ExecuteTransaction does nothing and ExecuteBatch
 * returns null.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Data;
using System.Configuration;
using System.Collections.Generic;
using SubSonic.DataProviders;
using SubSonic.Extensions;
using SubSonic.Linq.Structure;
using SubSonic.Query;
using SubSonic.Schema;


namespace DataAccess.Entities {
	/// <summary>
	/// Implements SubSonic's IQuerySurface, so SubSonic code that takes a query surface can use
	/// this context to reach the provider, the schema lookups and the query builders below.
	/// </summary>
	public class ROTOR_DB_dboDB: IQuerySurface {
		/// <summary>
		/// The active SubSonic provider, read through the Provider property as well. Init builds
		/// the query provider from it, so it has to be set before Init runs.
		/// </summary>
		public IDataProvider DataProvider;
		/// <summary>
		/// The LINQ query provider shared by every Query&lt;T&gt; property and by GetQuery. Init
		/// creates it once from the provider present at that moment.
		/// </summary>
		public DbQueryProvider provider;

		/// <summary>
		/// Table definition objects, one per entity. Init fills them only when the provider's
		/// schema starts with zero tables; if the schema already holds tables, these fields stay
		/// null on this instance even though the tables can still be found through FindTable.
		/// </summary>
		public AnalisysTemplatesTable AnalisysTemplatesDef;
		public ArchivedDeviceTaskMethodicPositionsTable ArchivedDeviceTaskMethodicPositionsDef;
		public ArchivedDeviceTaskMethodicsTable ArchivedDeviceTaskMethodicsDef;
		public ArchivedDeviceTasksTable ArchivedDeviceTasksDef;
		public ArchivedGraphComponentValuesTable ArchivedGraphComponentValuesDef;
		public ArchivedReagentRepeatsTable ArchivedReagentRepeatsDef;
		public ArchivedResultFunctionParameterValuesTable ArchivedResultFunctionParameterValuesDef;
		public ArchivedRunResultSetsTable ArchivedRunResultSetsDef;
		public ArchivedRunResultsTable ArchivedRunResultsDef;
		public ArchivedSampleOrdersTable ArchivedSampleOrdersDef;
		public ArchivedSampleResultSetsTable ArchivedSampleResultSetsDef;
		public ArchivedSampleResultsTable ArchivedSampleResultsDef;
		public ArchivedSamplesTable ArchivedSamplesDef;
		public BiomaterialsTable BiomaterialsDef;
		public CalibrationTaskMethodicsTable CalibrationTaskMethodicsDef;
		public ChannelSettingsTable ChannelSettingsDef;
		public ChannelsTable ChannelsDef;
		public ConfigurableParametersTable ConfigurableParametersDef;
		public DBVersionsTable DBVersionsDef;
		public DeviceModelsTable DeviceModelsDef;
		public DeviceTaskMethodicPositionsTable DeviceTaskMethodicPositionsDef;
		public DeviceTaskMethodicsTable DeviceTaskMethodicsDef;
		public DeviceTasksTable DeviceTasksDef;
		public DevicesTable DevicesDef;
		public EnumerableValuesTable EnumerableValuesDef;
		public FilterFunctionParameterValuesTable FilterFunctionParameterValuesDef;
		public FilterFunctionParametersTable FilterFunctionParametersDef;
		public FilterFunctionsTable FilterFunctionsDef;
		public GraphComponentValuesTable GraphComponentValuesDef;
		public GraphComponentsTable GraphComponentsDef;
		public GraphsTable GraphsDef;
		public ImportPasswordsTable ImportPasswordsDef;
		public MatrixAutoFillFunctionsTable MatrixAutoFillFunctionsDef;
		public MatrixAutoFillValuesTable MatrixAutoFillValuesDef;
		public MatrixBiomaterialsTable MatrixBiomaterialsDef;
		public MatrixClauseColumnThreasholdValuesTable MatrixClauseColumnThreasholdValuesDef;
		public MatrixClauseColumnsTable MatrixClauseColumnsDef;
		public MatrixClauseValuesTable MatrixClauseValuesDef;
		public MatrixRecordsTable MatrixRecordsDef;
		public MatrixResultColumnsTable MatrixResultColumnsDef;
		public MatrixResultValuesTable MatrixResultValuesDef;
		public MatrixSourcesTable MatrixSourcesDef;
		public MethodicBiomaterialsTable MethodicBiomaterialsDef;
		public MethodicCompatibilitiesTable MethodicCompatibilitiesDef;
		public MethodicGroupsTable MethodicGroupsDef;
		public MethodicsTable MethodicsDef;
		public PatientsTable PatientsDef;
		public ReactionMixesTable ReactionMixesDef;
		public ReagentRepeatsTable ReagentRepeatsDef;
		public ReagentSeriesTable ReagentSeriesDef;
		public ReagentsTable ReagentsDef;
		public ResourcesTable ResourcesDef;
		public ResultCalculationFunctionsTable ResultCalculationFunctionsDef;
		public ResultFunctionParameterValuesTable ResultFunctionParameterValuesDef;
		public ResultFunctionParametersTable ResultFunctionParametersDef;
		public ResultInterpretationMatricesTable ResultInterpretationMatricesDef;
		public RunResultSetsTable RunResultSetsDef;
		public RunResultsTable RunResultsDef;
		public SampleOrdersTable SampleOrdersDef;
		public SampleResultSetsTable SampleResultSetsDef;
		public SampleResultsTable SampleResultsDef;
		public SamplesTable SamplesDef;
		public SerieValuesTable SerieValuesDef;
		public TestAvailableValuesTable TestAvailableValuesDef;
		public TestsTable TestsDef;
		public UserActionsTable UserActionsDef;
		public UsersTable UsersDef;
		public notspecialmethodicsbygroupTable notspecialmethodicsbygroupDef;
		public DeviceTasksWithResultTable DeviceTasksWithResultDef;
		public PatientsWithResultTable PatientsWithResultDef;
		public ReportBySamplesTable ReportBySamplesDef;
		public ResultListTable ResultListDef;
		public SampleOrder_ByTaskTable SampleOrder_ByTaskDef;
		public SampleResult_ByTaskTable SampleResult_ByTaskDef;
		public Sample_PatientTable Sample_PatientDef;
		public statisticsbypositionsTable statisticsbypositionsDef;

		/// <summary>
		/// True only when the provider's connection string equals "test", compared without regard
		/// to case and culture. In that mode ExecuteTransaction runs nothing and ExecuteBatch
		/// returns null, so callers get no database work done.
		/// </summary>
		public bool TestMode { get {return
		DataProvider.ConnectionString.Equals("test", StringComparison.InvariantCultureIgnoreCase);} }
		
		#region ctor
		/// <summary>
		/// Uses the configuration entry named "RotorCS" only for its provider name. The connection
		/// string itself comes from the static ConnectionString property, so that property has to
		/// hold the intended value before this constructor runs.
		/// </summary>
		public ROTOR_DB_dboDB() {
			string connectionStringName = "RotorCS";
			// Fails early with an ApplicationException naming the entry when the configuration has
			// no "RotorCS" connection string. Without this check, the ProviderName lookup on the
			// next line would hit a null entry.
			if(ConfigurationManager.ConnectionStrings[connectionStringName] == null)
                throw new ApplicationException(string.Format("Connection string '{0}' does not exist", connectionStringName));
			string providerName = ConfigurationManager.ConnectionStrings[connectionStringName].ProviderName;
			DataProvider = ProviderFactory.GetProvider(ConnectionString, providerName);
			// Init has to run after DataProvider is assigned, because it builds the query provider
			// and every Query<T> from that provider.
			Init();
		}

		/// <summary>
		/// Leaves it to ProviderFactory to resolve both the connection string and the provider from
		/// the configuration entry with this name.
		/// </summary>
		public ROTOR_DB_dboDB(string connectionStringName) {
			DataProvider = ProviderFactory.GetProvider(connectionStringName);
			Init();
		}
		/// <summary>
		/// Takes the connection string and provider name directly and does not read the application
		/// configuration.
		/// </summary>
		public ROTOR_DB_dboDB(string connectionString, string providerName) {
			DataProvider = ProviderFactory.GetProvider(connectionString, providerName);
			Init();
		}
		#endregion
		

		/// <summary>
		/// Searches the provider's schema for the table whose primary key has this name, compared
		/// without regard to case. It returns null when no table matches, and SingleOrDefault
		/// throws when two or more tables share that key name. Every table in the schema needs a
		/// non-null PrimaryKey, since the lambda reads its Name with no null check.
		/// </summary>
		public ITable FindByPrimaryKey(string pkName){
			return DataProvider.Schema.Tables.SingleOrDefault(x => x.PrimaryKey.Name.Equals(pkName,StringComparison.InvariantCultureIgnoreCase));
		}

		/// <summary>
		/// Each call returns a new Query&lt;T&gt; bound to the same shared query provider as the
		/// typed properties below, so a type without its own property can still be queried.
		/// </summary>
		public Query<T> GetQuery<T>() {
			return new Query<T>(provider);
		}
		/// <summary>
		/// Hands the lookup by name straight to the provider. That is the same lookup the aggregate
		/// builders use to turn an entity type name into a table name.
		/// </summary>
		public ITable FindTable(string tableName) {
			return DataProvider.FindTable(tableName);
		}
		/// <summary>
		/// The setter only swaps DataProvider. It does not rerun Init, so the query provider, every
		/// Query&lt;T&gt; property and an existing batch keep using the provider that was in place
		/// before.
		/// </summary>
		public IDataProvider Provider{
            get{
                return DataProvider;
            }
            set{
                DataProvider = value;
            }
        }
		/// <summary>
		/// Static, so one value serves every instance. Only the parameterless constructor reads it.
		/// </summary>
		public static string ConnectionString { get; set; }
        /// <summary>
        /// Read-only access to the query provider that Init created. Queue passes it to the batch.
        /// </summary>
        public DbQueryProvider QueryProvider{
            get{
                return provider;
            }
        }
	/// <summary>
	/// Created on the first Queue call and then reused. Nothing in this class sets it back to null,
	/// so queries queued after an ExecuteBatch call join the same batch.
	/// </summary>
	private BatchQuery _batch = null;
        /// <summary>
        /// Adds a LINQ query to the shared batch. The first call creates the batch from the current
        /// Provider and QueryProvider, so a later change to Provider does not reach a batch that
        /// already exists.
        /// </summary>
        public void Queue<T>(IQueryable<T> qry){
            if(_batch == null)
                _batch = new BatchQuery(Provider, QueryProvider);
            _batch.Queue(qry);
        }

        /// <summary>
        /// Same lazy creation and shared batch as the LINQ overload, here for a SubSonic SQL query
        /// object. Both kinds can be mixed in one batch.
        /// </summary>
        public void Queue(ISqlQuery qry){
            if(_batch == null)
                _batch = new BatchQuery(Provider, QueryProvider);
            _batch.Queue(qry);
        }
		
		/// <summary>
		/// Runs all commands on the connection of the first command inside one transaction. The
		/// list must contain at least one command, because indexing an empty list fails before any
		/// work is done.
		/// </summary>
		public void ExecuteTransaction(IList<System.Data.Common.DbCommand> commands) {
			// In test mode the method returns at once, so no command runs and no connection is
			// opened.
			if(!TestMode){
	            // The using block disposes this connection when the block ends, so
	            // commands[0].Connection can no longer be used after the method returns.
	            using (var conn = commands[0].Connection) {
	                // Opens the connection only when it is closed, so an already open connection
	                // is used as it is.
	                if (conn.State == ConnectionState.Closed)
	                    conn.Open();	 
	                // If any ExecuteNonQuery throws, Commit is never reached. Disposing the
	                // uncommitted transaction then lets ADO.NET roll back the commands that had
	                // already run.
	                using (var tran = conn.BeginTransaction()) {
	                    foreach(var cmd in commands){
	                        // Every command is bound to this transaction and connection, so
	                        // commands that were created on other connections still run in the
	                        // same transaction, in list order.
	                        cmd.Transaction = tran;
	                        cmd.Connection = conn;
	                        cmd.ExecuteNonQuery();
	                    }
	                    // Commits only after every command has run without throwing, so the
	                    // commands are applied together or not at all.
	                    tran.Commit();
	                }
	                conn.Close();
	            }
		    }
		}

        /// <summary>
        /// Runs everything queued by both Queue overloads as one reader. The caller owns the
        /// returned reader and must dispose it.
        /// </summary>
        public IDataReader ExecuteBatch(){
            // Calling this before any Queue call throws InvalidOperationException rather than
            // returning an empty reader.
            if(_batch == null)
                throw new InvalidOperationException("There's nothing in the queue");
            // In test mode the batch is not run and the caller gets null, so callers have to check
            // for null before reading.
            if(!TestMode) return _batch.ExecuteReader();
            else return null;
        }
        /// <summary>
        /// One queryable per entity type. Init assigns all of them, and they all share the single
        /// query provider, so LINQ queries on them go through the same DataProvider.
        /// </summary>
        public Query<AnalisysTemplate> AnalisysTemplates { get; set; }
	    public Query<ArchivedDeviceTaskMethodicPosition> ArchivedDeviceTaskMethodicPositions { get; set; }
	    public Query<ArchivedDeviceTaskMethodic> ArchivedDeviceTaskMethodics { get; set; }
	    public Query<ArchivedDeviceTask> ArchivedDeviceTasks { get; set; }
	    public Query<ArchivedGraphComponentValue> ArchivedGraphComponentValues { get; set; }
	    public Query<ArchivedReagentRepeat> ArchivedReagentRepeats { get; set; }
	    public Query<ArchivedResultFunctionParameterValue> ArchivedResultFunctionParameterValues { get; set; }
	    public Query<ArchivedRunResultSet> ArchivedRunResultSets { get; set; }
	    public Query<ArchivedRunResult> ArchivedRunResults { get; set; }
	    public Query<ArchivedSampleOrder> ArchivedSampleOrders { get; set; }
	    public Query<ArchivedSampleResultSet> ArchivedSampleResultSets { get; set; }
	    public Query<ArchivedSampleResult> ArchivedSampleResults { get; set; }
	    public Query<ArchivedSample> ArchivedSamples { get; set; }
	    public Query<Biomaterial> Biomaterials { get; set; }
	    public Query<CalibrationTaskMethodic> CalibrationTaskMethodics { get; set; }
	    public Query<ChannelSetting> ChannelSettings { get; set; }
	    public Query<Channel> Channels { get; set; }
	    public Query<ConfigurableParameter> ConfigurableParameters { get; set; }
	    public Query<DBVersion> DBVersions { get; set; }
	    public Query<DeviceModel> DeviceModels { get; set; }
	    public Query<DeviceTaskMethodicPosition> DeviceTaskMethodicPositions { get; set; }
	    public Query<DeviceTaskMethodic> DeviceTaskMethodics { get; set; }
	    public Query<DeviceTask> DeviceTasks { get; set; }
	    public Query<Device> Devices { get; set; }
	    public Query<EnumerableValue> EnumerableValues { get; set; }
	    public Query<FilterFunctionParameterValue> FilterFunctionParameterValues { get; set; }
	    public Query<FilterFunctionParameter> FilterFunctionParameters { get; set; }
	    public Query<FilterFunction> FilterFunctions { get; set; }
	    public Query<GraphComponentValue> GraphComponentValues { get; set; }
	    public Query<GraphComponent> GraphComponents { get; set; }
	    public Query<Graph> Graphs { get; set; }
	    public Query<ImportPassword> ImportPasswords { get; set; }
	    public Query<MatrixAutoFillFunction> MatrixAutoFillFunctions { get; set; }
	    public Query<MatrixAutoFillValue> MatrixAutoFillValues { get; set; }
	    public Query<MatrixBiomaterial> MatrixBiomaterials { get; set; }
	    public Query<MatrixClauseColumnThreasholdValue> MatrixClauseColumnThreasholdValues { get; set; }
	    public Query<MatrixClauseColumn> MatrixClauseColumns { get; set; }
	    public Query<MatrixClauseValue> MatrixClauseValues { get; set; }
	    public Query<MatrixRecord> MatrixRecords { get; set; }
	    public Query<MatrixResultColumn> MatrixResultColumns { get; set; }
	    public Query<MatrixResultValue> MatrixResultValues { get; set; }
	    public Query<MatrixSource> MatrixSources { get; set; }
	    public Query<MethodicBiomaterial> MethodicBiomaterials { get; set; }
	    public Query<MethodicCompatibility> MethodicCompatibilities { get; set; }
	    public Query<MethodicGroup> MethodicGroups { get; set; }
	    public Query<Methodic> Methodics { get; set; }
	    public Query<Patient> Patients { get; set; }
	    public Query<ReactionMix> ReactionMixes { get; set; }
	    public Query<ReagentRepeat> ReagentRepeats { get; set; }
	    public Query<ReagentSerie> ReagentSeries { get; set; }
	    public Query<Reagent> Reagents { get; set; }
	    public Query<Resource> Resources { get; set; }
	    public Query<ResultCalculationFunction> ResultCalculationFunctions { get; set; }
	    public Query<ResultFunctionParameterValue> ResultFunctionParameterValues { get; set; }
	    public Query<ResultFunctionParameter> ResultFunctionParameters { get; set; }
	    public Query<ResultInterpretationMatrix> ResultInterpretationMatrices { get; set; }
	    public Query<RunResultSet> RunResultSets { get; set; }
	    public Query<RunResult> RunResults { get; set; }
	    public Query<SampleOrder> SampleOrders { get; set; }
	    public Query<SampleResultSet> SampleResultSets { get; set; }
	    public Query<SampleResult> SampleResults { get; set; }
	    public Query<Sample> Samples { get; set; }
	    public Query<SerieValue> SerieValues { get; set; }
	    public Query<TestAvailableValue> TestAvailableValues { get; set; }
	    public Query<Test> Tests { get; set; }
	    public Query<UserAction> UserActions { get; set; }
	    public Query<User> Users { get; set; }
	    public Query<notspecialmethodicsbygroup> notspecialmethodicsbygroups { get; set; }
	    public Query<DeviceTasksWithResult> DeviceTasksWithResults { get; set; }
	    public Query<PatientsWithResult> PatientsWithResults { get; set; }
	    public Query<ReportBySample> ReportBySamples { get; set; }
	    public Query<ResultList> ResultLists { get; set; }
	    public Query<SampleOrder_ByTask> SampleOrder_ByTasks { get; set; }
	    public Query<SampleResult_ByTask> SampleResult_ByTasks { get; set; }
	    public Query<Sample_Patient> Sample_Patients { get; set; }
	    public Query<statisticsbyposition> statisticsbypositions { get; set; }

		#region Query builders
		/// <summary>
		/// Starts a SELECT limited to the given column names, built on the current DataProvider.
		/// </summary>
		public Select SelectColumns(params string[] columns) {
			return new Select(DataProvider, columns);
		}

		/// <summary>
		/// Each access returns a new, empty Select builder, so two reads of this property never
		/// share state.
		/// </summary>
		public Select Select {
			get { return new Select(Provider); }
		}

		/// <summary>
		/// Like Select, each access builds a new Insert bound to the current provider.
		/// </summary>
		public Insert Insert {
			get { return new Insert(Provider); }
		}

		/// <summary>
		/// Returns a new typed Update builder on every call. T needs a parameterless constructor,
		/// as SubSonic's Update&lt;T&gt; requires.
		/// </summary>
		public Update<T> Update<T>() where T : new() {
			return new Update<T>(Provider);
		}

		/// <summary>
		/// Builds a DELETE for the table mapped to T and adds a single constraint parsed from the
		/// predicate. A lambda such as x =&gt; x.SomeColumn == 5 becomes one WHERE condition on
		/// that column.
		/// </summary>
		public SqlQuery Delete<T>(Expression<Func<T, bool>> column) where T : new() {
			LambdaExpression lambda = column;
			SqlQuery result = new Delete<T>(Provider);
			// The From<T> call sets the target table from the entity type. The returned query is
			// kept because From returns the query to keep building on.
			result = result.From<T>();
			result.Constraints.Add(lambda.ParseConstraint());
			return result;
		}

		/// <summary>
		/// Builds SELECT MAX(column) FROM the table mapped to T. The column name comes from the
		/// member the lambda selects, and the table is found by T's class name.
		/// </summary>
		public SqlQuery Max<T>(Expression<Func<T, object>> column) {
			LambdaExpression lambda = column;
			string colName = lambda.ParseObjectValue();
			string objectName = typeof(T).Name;
			// FindTable must find a table under T's class name; if it returns null, reading .Name
			// throws before any query is built.
			string tableName = DataProvider.FindTable(objectName).Name;
			return new Select(DataProvider, new Aggregate(colName, AggregateFunction.Max)).From(tableName);
		}

		/// <summary>
		/// Builds SELECT MIN(column) in the same way as Max: the column comes from the lambda and
		/// the table is looked up by T's class name.
		/// </summary>
		public SqlQuery Min<T>(Expression<Func<T, object>> column) {
			LambdaExpression lambda = column;
			string colName = lambda.ParseObjectValue();
			string objectName = typeof(T).Name;
			string tableName = Provider.FindTable(objectName).Name;
			return new Select(Provider, new Aggregate(colName, AggregateFunction.Min)).From(tableName);
		}

		/// <summary>
		/// Builds SELECT SUM(column) over the table mapped to T. The column and table are resolved
		/// exactly as in Max.
		/// </summary>
		public SqlQuery Sum<T>(Expression<Func<T, object>> column) {
			LambdaExpression lambda = column;
			string colName = lambda.ParseObjectValue();
			string objectName = typeof(T).Name;
			string tableName = Provider.FindTable(objectName).Name;
			return new Select(Provider, new Aggregate(colName, AggregateFunction.Sum)).From(tableName);
		}

		/// <summary>
		/// Builds SELECT AVG(column) over the table mapped to T. The column and table are resolved
		/// exactly as in Max.
		/// </summary>
		public SqlQuery Avg<T>(Expression<Func<T, object>> column) {
			LambdaExpression lambda = column;
			string colName = lambda.ParseObjectValue();
			string objectName = typeof(T).Name;
			string tableName = Provider.FindTable(objectName).Name;
			return new Select(Provider, new Aggregate(colName, AggregateFunction.Avg)).From(tableName);
		}

		/// <summary>
		/// Builds an aggregate COUNT over the selected column of T's table. The column and table
		/// are resolved as in the other aggregates.
		/// </summary>
		public SqlQuery Count<T>(Expression<Func<T, object>> column) {
			LambdaExpression lambda = column;
			string colName = lambda.ParseObjectValue();
			string objectName = typeof(T).Name;
			string tableName = Provider.FindTable(objectName).Name;
			return new Select(Provider, new Aggregate(colName, AggregateFunction.Count)).From(tableName);
		}

		/// <summary>
		/// Builds a VAR aggregate over the selected column of T's table. The column and table are
		/// resolved as in the other aggregates.
		/// </summary>
		public SqlQuery Variance<T>(Expression<Func<T, object>> column) {
			LambdaExpression lambda = column;
			string colName = lambda.ParseObjectValue();
			string objectName = typeof(T).Name;
			string tableName = Provider.FindTable(objectName).Name;
			return new Select(Provider, new Aggregate(colName, AggregateFunction.Var)).From(tableName);
		}

		/// <summary>
		/// Builds a STDEV aggregate over the selected column of T's table. The column and table are
		/// resolved as in the other aggregates.
		/// </summary>
		public SqlQuery StandardDeviation<T>(Expression<Func<T, object>> column) {
			LambdaExpression lambda = column;
			string colName = lambda.ParseObjectValue();
			string objectName = typeof(T).Name;
			string tableName = Provider.FindTable(objectName).Name;
			return new Select(Provider, new Aggregate(colName, AggregateFunction.StDev)).From(tableName);
		}
		#endregion

		/// <summary>
		/// Called once from each constructor after DataProvider is set. It builds the shared query
		/// provider, binds every Query&lt;T&gt; property to it and then registers the table
		/// definitions when needed.
		/// </summary>
		private void Init() {
			// The query provider has to exist before the Query<T> assignments below, because every
			// one of them is constructed with it.
			provider = new DbQueryProvider(Provider);

			AnalisysTemplates = new Query<AnalisysTemplate>(provider);
			ArchivedDeviceTaskMethodicPositions = new Query<ArchivedDeviceTaskMethodicPosition>(provider);
			ArchivedDeviceTaskMethodics = new Query<ArchivedDeviceTaskMethodic>(provider);
			ArchivedDeviceTasks = new Query<ArchivedDeviceTask>(provider);
			ArchivedGraphComponentValues = new Query<ArchivedGraphComponentValue>(provider);
			ArchivedReagentRepeats = new Query<ArchivedReagentRepeat>(provider);
			ArchivedResultFunctionParameterValues = new Query<ArchivedResultFunctionParameterValue>(provider);
			ArchivedRunResultSets = new Query<ArchivedRunResultSet>(provider);
			ArchivedRunResults = new Query<ArchivedRunResult>(provider);
			ArchivedSampleOrders = new Query<ArchivedSampleOrder>(provider);
			ArchivedSampleResultSets = new Query<ArchivedSampleResultSet>(provider);
			ArchivedSampleResults = new Query<ArchivedSampleResult>(provider);
			ArchivedSamples = new Query<ArchivedSample>(provider);
			Biomaterials = new Query<Biomaterial>(provider);
			CalibrationTaskMethodics = new Query<CalibrationTaskMethodic>(provider);
			ChannelSettings = new Query<ChannelSetting>(provider);
			Channels = new Query<Channel>(provider);
			ConfigurableParameters = new Query<ConfigurableParameter>(provider);
			DBVersions = new Query<DBVersion>(provider);
			DeviceModels = new Query<DeviceModel>(provider);
			DeviceTaskMethodicPositions = new Query<DeviceTaskMethodicPosition>(provider);
			DeviceTaskMethodics = new Query<DeviceTaskMethodic>(provider);
			DeviceTasks = new Query<DeviceTask>(provider);
			Devices = new Query<Device>(provider);
			EnumerableValues = new Query<EnumerableValue>(provider);
			FilterFunctionParameterValues = new Query<FilterFunctionParameterValue>(provider);
			FilterFunctionParameters = new Query<FilterFunctionParameter>(provider);
			FilterFunctions = new Query<FilterFunction>(provider);
			GraphComponentValues = new Query<GraphComponentValue>(provider);
			GraphComponents = new Query<GraphComponent>(provider);
			Graphs = new Query<Graph>(provider);
			ImportPasswords = new Query<ImportPassword>(provider);
			MatrixAutoFillFunctions = new Query<MatrixAutoFillFunction>(provider);
			MatrixAutoFillValues = new Query<MatrixAutoFillValue>(provider);
			MatrixBiomaterials = new Query<MatrixBiomaterial>(provider);
			MatrixClauseColumnThreasholdValues = new Query<MatrixClauseColumnThreasholdValue>(provider);
			MatrixClauseColumns = new Query<MatrixClauseColumn>(provider);
			MatrixClauseValues = new Query<MatrixClauseValue>(provider);
			MatrixRecords = new Query<MatrixRecord>(provider);
			MatrixResultColumns = new Query<MatrixResultColumn>(provider);
			MatrixResultValues = new Query<MatrixResultValue>(provider);
			MatrixSources = new Query<MatrixSource>(provider);
			MethodicBiomaterials = new Query<MethodicBiomaterial>(provider);
			MethodicCompatibilities = new Query<MethodicCompatibility>(provider);
			MethodicGroups = new Query<MethodicGroup>(provider);
			Methodics = new Query<Methodic>(provider);
			Patients = new Query<Patient>(provider);
			ReactionMixes = new Query<ReactionMix>(provider);
			ReagentRepeats = new Query<ReagentRepeat>(provider);
			ReagentSeries = new Query<ReagentSerie>(provider);
			Reagents = new Query<Reagent>(provider);
			Resources = new Query<Resource>(provider);
			ResultCalculationFunctions = new Query<ResultCalculationFunction>(provider);
			ResultFunctionParameterValues = new Query<ResultFunctionParameterValue>(provider);
			ResultFunctionParameters = new Query<ResultFunctionParameter>(provider);
			ResultInterpretationMatrices = new Query<ResultInterpretationMatrix>(provider);
			RunResultSets = new Query<RunResultSet>(provider);
			RunResults = new Query<RunResult>(provider);
			SampleOrders = new Query<SampleOrder>(provider);
			SampleResultSets = new Query<SampleResultSet>(provider);
			SampleResults = new Query<SampleResult>(provider);
			Samples = new Query<Sample>(provider);
			SerieValues = new Query<SerieValue>(provider);
			TestAvailableValues = new Query<TestAvailableValue>(provider);
			Tests = new Query<Test>(provider);
			UserActions = new Query<UserAction>(provider);
			Users = new Query<User>(provider);
			notspecialmethodicsbygroups = new Query<notspecialmethodicsbygroup>(provider);
			DeviceTasksWithResults = new Query<DeviceTasksWithResult>(provider);
			PatientsWithResults = new Query<PatientsWithResult>(provider);
			ReportBySamples = new Query<ReportBySample>(provider);
			ResultLists = new Query<ResultList>(provider);
			SampleOrder_ByTasks = new Query<SampleOrder_ByTask>(provider);
			SampleResult_ByTasks = new Query<SampleResult_ByTask>(provider);
			Sample_Patients = new Query<Sample_Patient>(provider);
			statisticsbypositions = new Query<statisticsbyposition>(provider);

			// Table definitions are added only when the schema is empty. That keeps them from
			// being added twice when the provider's schema already holds tables, and in that case
			// none of the *Def fields are assigned.
			if (DataProvider.Schema.Tables.Count == 0) {
				var tables = DataProvider.Schema.Tables;
				tables.Add(AnalisysTemplatesDef = new AnalisysTemplatesTable(DataProvider));
				tables.Add(ArchivedDeviceTaskMethodicPositionsDef = new ArchivedDeviceTaskMethodicPositionsTable(DataProvider));
				tables.Add(ArchivedDeviceTaskMethodicsDef = new ArchivedDeviceTaskMethodicsTable(DataProvider));
				tables.Add(ArchivedDeviceTasksDef = new ArchivedDeviceTasksTable(DataProvider));
				tables.Add(ArchivedGraphComponentValuesDef = new ArchivedGraphComponentValuesTable(DataProvider));
				tables.Add(ArchivedReagentRepeatsDef = new ArchivedReagentRepeatsTable(DataProvider));
				tables.Add(ArchivedResultFunctionParameterValuesDef = new ArchivedResultFunctionParameterValuesTable(DataProvider));
				tables.Add(ArchivedRunResultSetsDef = new ArchivedRunResultSetsTable(DataProvider));
				tables.Add(ArchivedRunResultsDef = new ArchivedRunResultsTable(DataProvider));
				tables.Add(ArchivedSampleOrdersDef = new ArchivedSampleOrdersTable(DataProvider));
				tables.Add(ArchivedSampleResultSetsDef = new ArchivedSampleResultSetsTable(DataProvider));
				tables.Add(ArchivedSampleResultsDef = new ArchivedSampleResultsTable(DataProvider));
				tables.Add(ArchivedSamplesDef = new ArchivedSamplesTable(DataProvider));
				tables.Add(BiomaterialsDef = new BiomaterialsTable(DataProvider));
				tables.Add(CalibrationTaskMethodicsDef = new CalibrationTaskMethodicsTable(DataProvider));
				tables.Add(ChannelSettingsDef = new ChannelSettingsTable(DataProvider));
				tables.Add(ChannelsDef = new ChannelsTable(DataProvider));
				tables.Add(ConfigurableParametersDef = new ConfigurableParametersTable(DataProvider));
				tables.Add(DBVersionsDef = new DBVersionsTable(DataProvider));
				tables.Add(DeviceModelsDef = new DeviceModelsTable(DataProvider));
				tables.Add(DeviceTaskMethodicPositionsDef = new DeviceTaskMethodicPositionsTable(DataProvider));
				tables.Add(DeviceTaskMethodicsDef = new DeviceTaskMethodicsTable(DataProvider));
				tables.Add(DeviceTasksDef = new DeviceTasksTable(DataProvider));
				tables.Add(DevicesDef = new DevicesTable(DataProvider));
				tables.Add(EnumerableValuesDef = new EnumerableValuesTable(DataProvider));
				tables.Add(FilterFunctionParameterValuesDef = new FilterFunctionParameterValuesTable(DataProvider));
				tables.Add(FilterFunctionParametersDef = new FilterFunctionParametersTable(DataProvider));
				tables.Add(FilterFunctionsDef = new FilterFunctionsTable(DataProvider));
				tables.Add(GraphComponentValuesDef = new GraphComponentValuesTable(DataProvider));
				tables.Add(GraphComponentsDef = new GraphComponentsTable(DataProvider));
				tables.Add(GraphsDef = new GraphsTable(DataProvider));
				tables.Add(ImportPasswordsDef = new ImportPasswordsTable(DataProvider));
				tables.Add(MatrixAutoFillFunctionsDef = new MatrixAutoFillFunctionsTable(DataProvider));
				tables.Add(MatrixAutoFillValuesDef = new MatrixAutoFillValuesTable(DataProvider));
				tables.Add(MatrixBiomaterialsDef = new MatrixBiomaterialsTable(DataProvider));
				tables.Add(MatrixClauseColumnThreasholdValuesDef = new MatrixClauseColumnThreasholdValuesTable(DataProvider));
				tables.Add(MatrixClauseColumnsDef = new MatrixClauseColumnsTable(DataProvider));
				tables.Add(MatrixClauseValuesDef = new MatrixClauseValuesTable(DataProvider));
				tables.Add(MatrixRecordsDef = new MatrixRecordsTable(DataProvider));
				tables.Add(MatrixResultColumnsDef = new MatrixResultColumnsTable(DataProvider));
				tables.Add(MatrixResultValuesDef = new MatrixResultValuesTable(DataProvider));
				tables.Add(MatrixSourcesDef = new MatrixSourcesTable(DataProvider));
				tables.Add(MethodicBiomaterialsDef = new MethodicBiomaterialsTable(DataProvider));
				tables.Add(MethodicCompatibilitiesDef = new MethodicCompatibilitiesTable(DataProvider));
				tables.Add(MethodicGroupsDef = new MethodicGroupsTable(DataProvider));
				tables.Add(MethodicsDef = new MethodicsTable(DataProvider));
				tables.Add(PatientsDef = new PatientsTable(DataProvider));
				tables.Add(ReactionMixesDef = new ReactionMixesTable(DataProvider));
				tables.Add(ReagentRepeatsDef = new ReagentRepeatsTable(DataProvider));
				tables.Add(ReagentSeriesDef = new ReagentSeriesTable(DataProvider));
				tables.Add(ReagentsDef = new ReagentsTable(DataProvider));
				tables.Add(ResourcesDef = new ResourcesTable(DataProvider));
				tables.Add(ResultCalculationFunctionsDef = new ResultCalculationFunctionsTable(DataProvider));
				tables.Add(ResultFunctionParameterValuesDef = new ResultFunctionParameterValuesTable(DataProvider));
				tables.Add(ResultFunctionParametersDef = new ResultFunctionParametersTable(DataProvider));
				tables.Add(ResultInterpretationMatricesDef = new ResultInterpretationMatricesTable(DataProvider));
				tables.Add(RunResultSetsDef = new RunResultSetsTable(DataProvider));
				tables.Add(RunResultsDef = new RunResultsTable(DataProvider));
				tables.Add(SampleOrdersDef = new SampleOrdersTable(DataProvider));
				tables.Add(SampleResultSetsDef = new SampleResultSetsTable(DataProvider));
				tables.Add(SampleResultsDef = new SampleResultsTable(DataProvider));
				tables.Add(SamplesDef = new SamplesTable(DataProvider));
				tables.Add(SerieValuesDef = new SerieValuesTable(DataProvider));
				tables.Add(TestAvailableValuesDef = new TestAvailableValuesTable(DataProvider));
				tables.Add(TestsDef = new TestsTable(DataProvider));
				tables.Add(UserActionsDef = new UserActionsTable(DataProvider));
				tables.Add(UsersDef = new UsersTable(DataProvider));
				tables.Add(notspecialmethodicsbygroupDef = new notspecialmethodicsbygroupTable(DataProvider));
				tables.Add(DeviceTasksWithResultDef = new DeviceTasksWithResultTable(DataProvider));
				tables.Add(PatientsWithResultDef = new PatientsWithResultTable(DataProvider));
				tables.Add(ReportBySamplesDef = new ReportBySamplesTable(DataProvider));
				tables.Add(ResultListDef = new ResultListTable(DataProvider));
				tables.Add(SampleOrder_ByTaskDef = new SampleOrder_ByTaskTable(DataProvider));
				tables.Add(SampleResult_ByTaskDef = new SampleResult_ByTaskTable(DataProvider));
				tables.Add(Sample_PatientDef = new Sample_PatientTable(DataProvider));
				tables.Add(statisticsbypositionsDef = new statisticsbypositionsTable(DataProvider));
			}
		}

	}
}

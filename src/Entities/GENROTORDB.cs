/*
 * Describes four database tables in the ROTOR_DB_dbo schema as SubSonic table metadata:
 * filter-function parameter values, filter-function parameters, filter functions and graph
 * component values. Each class derives from DatabaseTable, passes its table name to the base
 * constructor, and fills Columns in its constructor with one DatabaseColumn per column, giving its
 * type, nullability, key flags and length. Instance IColumn properties fetch those registered
 * entries back by name through GetColumn, so they only work once the constructor has run. The
 * static string properties give bare and backtick-qualified names for building queries without an
 * instance. The four classes share no state.
 */
using System;
using System.Data;
using SubSonic.Schema;
using SubSonic.DataProviders;
using System.Data.Common;
using SubSonic.Query;
namespace DataAccess.Entities{
    /// <summary>
    /// Metadata for the FilterFunctionParameterValues table, holding one Double Value per row
    /// together with two foreign-key ids and the four audit columns.
    /// </summary>
    public class FilterFunctionParameterValuesTable: DatabaseTable {
        /// <summary>
        /// The name passed to the base constructor is a separate literal from the one TableName
        /// returns, so a rename has to change both.
        /// </summary>
        public FilterFunctionParameterValuesTable(IDataProvider provider):base("FilterFunctionParameterValues",provider){
            // ClassName is the singular entity name, distinct from the plural table name given to
            // the base constructor.
            ClassName = "FilterFunctionParameterValue";
            // The schema name set here is repeated as a literal inside every QualifiedName string
            // below, so changing it here alone leaves those strings stale.
            SchemaName = @"ROTOR_DB_dbo";
            // Id is the only primary-key column of this table, and it is declared auto-increment,
            // so it is the one column here whose value is marked as generated rather than supplied
            // on insert. Columns are appended in declaration order, and that is the order anything
            // iterating Columns will see.
            Columns.Add(new DatabaseColumn("Id", this) {
                IsPrimaryKey = true,
                DataType = DbType.Int64,
                IsNullable = false,
                AutoIncrement = true,
                IsForeignKey = true,
                MaxLength = 0
                
                
                ,DefaultSetting = null
                ,IsReadOnly = false
            });

            // Flagged as a foreign key; the metadata records no referenced table, so the link
            // rests only on the column name.
            Columns.Add(new DatabaseColumn("IdFilterFunctionParameter", this) {
                IsPrimaryKey = false, 
                DataType = DbType.Int64, 
                IsNullable = false, 
                AutoIncrement = false, 
                IsForeignKey = true, 
                MaxLength = 0
                
                
                ,DefaultSetting = null
                ,IsReadOnly = false
            });

            // Second foreign key of this table, also non-nullable, so every row has to carry both
            // ids.
            Columns.Add(new DatabaseColumn("IdMethodic", this) {
                IsPrimaryKey = false, 
                DataType = DbType.Int64, 
                IsNullable = false, 
                AutoIncrement = false, 
                IsForeignKey = true, 
                MaxLength = 0
                
                
                ,DefaultSetting = null
                ,IsReadOnly = false
            });

            // The stored number itself, a Double with MaxLength 0, since length applies only to
            // the string columns.
            Columns.Add(new DatabaseColumn("Value", this) {
                IsPrimaryKey = false, 
                DataType = DbType.Double, 
                IsNullable = false, 
                AutoIncrement = false, 
                IsForeignKey = false, 
                MaxLength = 0
                
                
                ,DefaultSetting = null
                ,IsReadOnly = false
            });

            // The audit block of CreatedOn, CreatedBy, ModifiedOn and ModifiedBy repeats with the
            // same settings in all four tables: none is nullable and none declares a default, so
            // every insert needs values for all four.
            Columns.Add(new DatabaseColumn("CreatedOn", this) {
                IsPrimaryKey = false, 
                DataType = DbType.DateTime, 
                IsNullable = false, 
                AutoIncrement = false, 
                IsForeignKey = false, 
                MaxLength = 0
                
                
                ,DefaultSetting = null
                ,IsReadOnly = false
            });

            // StringFixedLength with MaxLength 255, the same type and length as every other
            // user-name and short-name column in this file.
            Columns.Add(new DatabaseColumn("CreatedBy", this) {
                IsPrimaryKey = false, 
                DataType = DbType.StringFixedLength, 
                IsNullable = false, 
                AutoIncrement = false, 
                IsForeignKey = false, 
                MaxLength = 255
                
                
                ,DefaultSetting = null
                ,IsReadOnly = false
            });

            Columns.Add(new DatabaseColumn("ModifiedOn", this) {
                IsPrimaryKey = false, 
                DataType = DbType.DateTime, 
                IsNullable = false, 
                AutoIncrement = false, 
                IsForeignKey = false, 
                MaxLength = 0
                
                
                ,DefaultSetting = null
                ,IsReadOnly = false
            });

            // Last column registered, so it ends the Columns sequence for this table.
            Columns.Add(new DatabaseColumn("ModifiedBy", this) {
                IsPrimaryKey = false, 
                DataType = DbType.StringFixedLength, 
                IsNullable = false, 
                AutoIncrement = false, 
                IsForeignKey = false, 
                MaxLength = 255
                
                
                ,DefaultSetting = null
                ,IsReadOnly = false
            });

        }
        
        
        
        /// <summary>
        /// Chains to the provider constructor with null. The constructor body still runs, so all
        /// columns are registered even when no provider is given.
        /// </summary>
        public FilterFunctionParameterValuesTable():this(null) {
        }
        
        /// <summary>
        /// Static, so callers can name the table without an instance; the value must stay equal to
        /// the string passed to the base constructor.
        /// </summary>
        public static string TableName {
            get { return @"FilterFunctionParameterValues";}
        }
        
        /// <summary>
        /// Looks the column up by name among those added in the constructor, so the string here
        /// must match the Columns.Add name exactly.
        /// </summary>
        public IColumn Id {
            get { return GetColumn("Id"); }
        }
        
        /// <summary>
        /// Bare column name with no quoting, matching the name registered in the constructor.
        /// </summary>
        public static string IdColumn  {
            get {return "Id";}
            
        }
        /// <summary>
        /// Built as schema, table and column, each in backticks and joined by dots: ROTOR_DB_dbo,
        /// FilterFunctionParameterValues and Id give the string below. It is a fixed literal, not
        /// derived from SchemaName or TableName at run time.
        /// </summary>
        public static string IdColumnQualifiedName
        {
          get { return "`ROTOR_DB_dbo`.`FilterFunctionParameterValues`.`Id`"; }
        }
        
        /// <summary>
        /// Same name lookup as Id; if the column name changes, this string, the static name and the
        /// qualified name must change together.
        /// </summary>
        public IColumn IdFilterFunctionParameter {
            get { return GetColumn("IdFilterFunctionParameter"); }
        }
        
        public static string IdFilterFunctionParameterColumn  {
            get {return "IdFilterFunctionParameter";}
            
        }
        public static string IdFilterFunctionParameterColumnQualifiedName
        {
          get { return "`ROTOR_DB_dbo`.`FilterFunctionParameterValues`.`IdFilterFunctionParameter`"; }
        }
        
        /// <summary>
        /// Returns the registered IdMethodic column; the odd name is used as it stands in the
        /// column list.
        /// </summary>
        public IColumn IdMethodic {
            get { return GetColumn("IdMethodic"); }
        }
        
        public static string IdMethodicColumn  {
            get {return "IdMethodic";}
            
        }
        public static string IdMethodicColumnQualifiedName
        {
          get { return "`ROTOR_DB_dbo`.`FilterFunctionParameterValues`.`IdMethodic`"; }
        }
        
        /// <summary>
        /// Property name and column name are both Value, which the base class and the query code
        /// take only as a string key.
        /// </summary>
        public IColumn Value {
            get { return GetColumn("Value"); }
        }
        
        public static string ValueColumn  {
            get {return "Value";}
            
        }
        public static string ValueColumnQualifiedName
        {
          get { return "`ROTOR_DB_dbo`.`FilterFunctionParameterValues`.`Value`"; }
        }
        
        /// <summary>
        /// Each audit property below follows the same three-part pattern: the instance lookup, then
        /// the bare name, then the qualified name.
        /// </summary>
        public IColumn CreatedOn {
            get { return GetColumn("CreatedOn"); }
        }
        
        public static string CreatedOnColumn  {
            get {return "CreatedOn";}
            
        }
        public static string CreatedOnColumnQualifiedName
        {
          get { return "`ROTOR_DB_dbo`.`FilterFunctionParameterValues`.`CreatedOn`"; }
        }
        
        public IColumn CreatedBy {
            get { return GetColumn("CreatedBy"); }
        }
        
        public static string CreatedByColumn  {
            get {return "CreatedBy";}
            
        }
        public static string CreatedByColumnQualifiedName
        {
          get { return "`ROTOR_DB_dbo`.`FilterFunctionParameterValues`.`CreatedBy`"; }
        }
        
        public IColumn ModifiedOn {
            get { return GetColumn("ModifiedOn"); }
        }
        
        public static string ModifiedOnColumn  {
            get {return "ModifiedOn";}
            
        }
        public static string ModifiedOnColumnQualifiedName
        {
          get { return "`ROTOR_DB_dbo`.`FilterFunctionParameterValues`.`ModifiedOn`"; }
        }
        
        /// <summary>
        /// Last of the instance lookups for this table; a property whose name is not in Columns
        /// would not be caught at compile time.
        /// </summary>
        public IColumn ModifiedBy {
            get { return GetColumn("ModifiedBy"); }
        }
        
        public static string ModifiedByColumn  {
            get {return "ModifiedBy";}
            
        }
        public static string ModifiedByColumnQualifiedName
        {
          get { return "`ROTOR_DB_dbo`.`FilterFunctionParameterValues`.`ModifiedBy`"; }
        }
    }
}
namespace DataAccess.Entities{
    /// <summary>
    /// Metadata for the FilterFunctionParameters table: a named, designated parameter that belongs
    /// to one filter function through IdFilterFunction.
    /// </summary>
    public class FilterFunctionParametersTable: DatabaseTable {
        /// <summary>
        /// As in the other tables, the base-constructor name and TableName are separate literals
        /// that must match.
        /// </summary>
        public FilterFunctionParametersTable(IDataProvider provider):base("FilterFunctionParameters",provider){
            ClassName = "FilterFunctionParameter";
            SchemaName = @"ROTOR_DB_dbo";
            // Unlike the value tables, this Id is declared not auto-increment, so code working
            // from this metadata has to supply the key value on insert.
            Columns.Add(new DatabaseColumn("Id", this) {
                IsPrimaryKey = true,
                DataType = DbType.Int64,
                IsNullable = false,
                AutoIncrement = false,
                IsForeignKey = true,
                MaxLength = 0
                
                
                ,DefaultSetting = null
                ,IsReadOnly = false
            });

            // Name and Designation share one shape: non-nullable fixed-length strings of at most
            // 255 characters.
            Columns.Add(new DatabaseColumn("Name", this) {
                IsPrimaryKey = false, 
                DataType = DbType.StringFixedLength, 
                IsNullable = false, 
                AutoIncrement = false, 
                IsForeignKey = false, 
                MaxLength = 255
                
                
                ,DefaultSetting = null
                ,IsReadOnly = false
            });

            // Non-nullable like Name, so both strings must be set before a row is written.
            Columns.Add(new DatabaseColumn("Designation", this) {
                IsPrimaryKey = false, 
                DataType = DbType.StringFixedLength, 
                IsNullable = false, 
                AutoIncrement = false, 
                IsForeignKey = false, 
                MaxLength = 255
                
                
                ,DefaultSetting = null
                ,IsReadOnly = false
            });

            // The only foreign key of this table apart from the flag on Id; the metadata gives no
            // target table.
            Columns.Add(new DatabaseColumn("IdFilterFunction", this) {
                IsPrimaryKey = false, 
                DataType = DbType.Int64, 
                IsNullable = false, 
                AutoIncrement = false, 
                IsForeignKey = true, 
                MaxLength = 0
                
                
                ,DefaultSetting = null
                ,IsReadOnly = false
            });

            // Start of the four audit columns, set up the same way as in
            // FilterFunctionParameterValues.
            Columns.Add(new DatabaseColumn("CreatedOn", this) {
                IsPrimaryKey = false, 
                DataType = DbType.DateTime, 
                IsNullable = false, 
                AutoIncrement = false, 
                IsForeignKey = false, 
                MaxLength = 0
                
                
                ,DefaultSetting = null
                ,IsReadOnly = false
            });

            Columns.Add(new DatabaseColumn("CreatedBy", this) {
                IsPrimaryKey = false, 
                DataType = DbType.StringFixedLength, 
                IsNullable = false, 
                AutoIncrement = false, 
                IsForeignKey = false, 
                MaxLength = 255
                
                
                ,DefaultSetting = null
                ,IsReadOnly = false
            });

            Columns.Add(new DatabaseColumn("ModifiedOn", this) {
                IsPrimaryKey = false, 
                DataType = DbType.DateTime, 
                IsNullable = false, 
                AutoIncrement = false, 
                IsForeignKey = false, 
                MaxLength = 0
                
                
                ,DefaultSetting = null
                ,IsReadOnly = false
            });

            Columns.Add(new DatabaseColumn("ModifiedBy", this) {
                IsPrimaryKey = false, 
                DataType = DbType.StringFixedLength, 
                IsNullable = false, 
                AutoIncrement = false, 
                IsForeignKey = false, 
                MaxLength = 255
                
                
                ,DefaultSetting = null
                ,IsReadOnly = false
            });

        }
        
        
        
        /// <summary>
        /// Same null-provider chaining as the other parameterless constructors; the column list is
        /// built all the same.
        /// </summary>
        public FilterFunctionParametersTable():this(null) {
        }
        
        /// <summary>
        /// Returns the plural table name, while ClassName above holds the singular entity name.
        /// </summary>
        public static string TableName {
            get { return @"FilterFunctionParameters";}
        }
        
        /// <summary>
        /// Resolves against the Columns list filled in the provider constructor.
        /// </summary>
        public IColumn Id {
            get { return GetColumn("Id"); }
        }
        
        public static string IdColumn  {
            get {return "Id";}
            
        }
        /// <summary>
        /// Literal built from the schema, this table and the column, each in backticks.
        /// </summary>
        public static string IdColumnQualifiedName
        {
          get { return "`ROTOR_DB_dbo`.`FilterFunctionParameters`.`Id`"; }
        }
        
        public IColumn Name {
            get { return GetColumn("Name"); }
        }
        
        public static string NameColumn  {
            get {return "Name";}
            
        }
        public static string NameColumnQualifiedName
        {
          get { return "`ROTOR_DB_dbo`.`FilterFunctionParameters`.`Name`"; }
        }
        
        public IColumn Designation {
            get { return GetColumn("Designation"); }
        }
        
        public static string DesignationColumn  {
            get {return "Designation";}
            
        }
        public static string DesignationColumnQualifiedName
        {
          get { return "`ROTOR_DB_dbo`.`FilterFunctionParameters`.`Designation`"; }
        }
        
        /// <summary>
        /// Gives the IColumn for the parent-function link, usable in query conditions through the
        /// IColumn interface.
        /// </summary>
        public IColumn IdFilterFunction {
            get { return GetColumn("IdFilterFunction"); }
        }
        
        public static string IdFilterFunctionColumn  {
            get {return "IdFilterFunction";}
            
        }
        /// <summary>
        /// Qualified form for use where a bare name could be ambiguous across joined tables.
        /// </summary>
        public static string IdFilterFunctionColumnQualifiedName
        {
          get { return "`ROTOR_DB_dbo`.`FilterFunctionParameters`.`IdFilterFunction`"; }
        }
        
        public IColumn CreatedOn {
            get { return GetColumn("CreatedOn"); }
        }
        
        public static string CreatedOnColumn  {
            get {return "CreatedOn";}
            
        }
        public static string CreatedOnColumnQualifiedName
        {
          get { return "`ROTOR_DB_dbo`.`FilterFunctionParameters`.`CreatedOn`"; }
        }
        
        public IColumn CreatedBy {
            get { return GetColumn("CreatedBy"); }
        }
        
        public static string CreatedByColumn  {
            get {return "CreatedBy";}
            
        }
        public static string CreatedByColumnQualifiedName
        {
          get { return "`ROTOR_DB_dbo`.`FilterFunctionParameters`.`CreatedBy`"; }
        }
        
        public IColumn ModifiedOn {
            get { return GetColumn("ModifiedOn"); }
        }
        
        public static string ModifiedOnColumn  {
            get {return "ModifiedOn";}
            
        }
        public static string ModifiedOnColumnQualifiedName
        {
          get { return "`ROTOR_DB_dbo`.`FilterFunctionParameters`.`ModifiedOn`"; }
        }
        
        /// <summary>
        /// Final lookup of this table, matching the last Columns.Add entry.
        /// </summary>
        public IColumn ModifiedBy {
            get { return GetColumn("ModifiedBy"); }
        }
        
        public static string ModifiedByColumn  {
            get {return "ModifiedBy";}
            
        }
        public static string ModifiedByColumnQualifiedName
        {
          get { return "`ROTOR_DB_dbo`.`FilterFunctionParameters`.`ModifiedBy`"; }
        }
    }
}
namespace DataAccess.Entities{
    /// <summary>
    /// Metadata for the FilterFunctions table: a named function tied to a device model name, with
    /// an optional description and two optional path strings.
    /// </summary>
    public class FilterFunctionsTable: DatabaseTable {
        /// <summary>
        /// Table-name literal, kept in step with TableName and the QualifiedName strings.
        /// </summary>
        public FilterFunctionsTable(IDataProvider provider):base("FilterFunctions",provider){
            ClassName = "FilterFunction";
            SchemaName = @"ROTOR_DB_dbo";
            // Declared not auto-increment, as in FilterFunctionParameters, so the key is supplied
            // rather than generated according to this metadata.
            Columns.Add(new DatabaseColumn("Id", this) {
                IsPrimaryKey = true,
                DataType = DbType.Int64,
                IsNullable = false,
                AutoIncrement = false,
                IsForeignKey = true,
                MaxLength = 0
                
                
                ,DefaultSetting = null
                ,IsReadOnly = false
            });

            // Name is required here, while the three columns after DeviceModelName may be null.
            Columns.Add(new DatabaseColumn("Name", this) {
                IsPrimaryKey = false, 
                DataType = DbType.StringFixedLength, 
                IsNullable = false, 
                AutoIncrement = false, 
                IsForeignKey = false, 
                MaxLength = 255
                
                
                ,DefaultSetting = null
                ,IsReadOnly = false
            });

            // Required fixed-length string of at most 255 characters, set up like Name.
            Columns.Add(new DatabaseColumn("DeviceModelName", this) {
                IsPrimaryKey = false, 
                DataType = DbType.StringFixedLength, 
                IsNullable = false, 
                AutoIncrement = false, 
                IsForeignKey = false, 
                MaxLength = 255
                
                
                ,DefaultSetting = null
                ,IsReadOnly = false
            });

            // One of only three nullable columns in this file, all in this table; it allows up to
            // 1000 characters, the longest limit declared here.
            Columns.Add(new DatabaseColumn("Description", this) {
                IsPrimaryKey = false, 
                DataType = DbType.StringFixedLength, 
                IsNullable = true, 
                AutoIncrement = false, 
                IsForeignKey = false, 
                MaxLength = 1000
                
                
                ,DefaultSetting = null
                ,IsReadOnly = false
            });

            // Nullable like Description, with the same 1000-character limit, so a row may exist
            // without it.
            Columns.Add(new DatabaseColumn("ExePath", this) {
                IsPrimaryKey = false, 
                DataType = DbType.StringFixedLength, 
                IsNullable = true, 
                AutoIncrement = false, 
                IsForeignKey = false, 
                MaxLength = 1000
                
                
                ,DefaultSetting = null
                ,IsReadOnly = false
            });

            // Third nullable column, limited to 255 characters instead of the 1000 allowed for
            // ExePath.
            Columns.Add(new DatabaseColumn("ClassPath", this) {
                IsPrimaryKey = false, 
                DataType = DbType.StringFixedLength, 
                IsNullable = true, 
                AutoIncrement = false, 
                IsForeignKey = false, 
                MaxLength = 255
                
                
                ,DefaultSetting = null
                ,IsReadOnly = false
            });

            // Audit columns follow, identical in type, length and nullability to those of the
            // other tables.
            Columns.Add(new DatabaseColumn("CreatedOn", this) {
                IsPrimaryKey = false, 
                DataType = DbType.DateTime, 
                IsNullable = false, 
                AutoIncrement = false, 
                IsForeignKey = false, 
                MaxLength = 0
                
                
                ,DefaultSetting = null
                ,IsReadOnly = false
            });

            Columns.Add(new DatabaseColumn("CreatedBy", this) {
                IsPrimaryKey = false, 
                DataType = DbType.StringFixedLength, 
                IsNullable = false, 
                AutoIncrement = false, 
                IsForeignKey = false, 
                MaxLength = 255
                
                
                ,DefaultSetting = null
                ,IsReadOnly = false
            });

            Columns.Add(new DatabaseColumn("ModifiedOn", this) {
                IsPrimaryKey = false, 
                DataType = DbType.DateTime, 
                IsNullable = false, 
                AutoIncrement = false, 
                IsForeignKey = false, 
                MaxLength = 0
                
                
                ,DefaultSetting = null
                ,IsReadOnly = false
            });

            Columns.Add(new DatabaseColumn("ModifiedBy", this) {
                IsPrimaryKey = false, 
                DataType = DbType.StringFixedLength, 
                IsNullable = false, 
                AutoIncrement = false, 
                IsForeignKey = false, 
                MaxLength = 255
                
                
                ,DefaultSetting = null
                ,IsReadOnly = false
            });

        }
        
        
        
        /// <summary>
        /// Builds the same column set with a null provider.
        /// </summary>
        public FilterFunctionsTable():this(null) {
        }
        
        /// <summary>
        /// Table-name accessor for code that has no instance at hand.
        /// </summary>
        public static string TableName {
            get { return @"FilterFunctions";}
        }
        
        public IColumn Id {
            get { return GetColumn("Id"); }
        }
        
        public static string IdColumn  {
            get {return "Id";}
            
        }
        public static string IdColumnQualifiedName
        {
          get { return "`ROTOR_DB_dbo`.`FilterFunctions`.`Id`"; }
        }
        
        public IColumn Name {
            get { return GetColumn("Name"); }
        }
        
        public static string NameColumn  {
            get {return "Name";}
            
        }
        public static string NameColumnQualifiedName
        {
          get { return "`ROTOR_DB_dbo`.`FilterFunctions`.`Name`"; }
        }
        
        public IColumn DeviceModelName {
            get { return GetColumn("DeviceModelName"); }
        }
        
        public static string DeviceModelNameColumn  {
            get {return "DeviceModelName";}
            
        }
        public static string DeviceModelNameColumnQualifiedName
        {
          get { return "`ROTOR_DB_dbo`.`FilterFunctions`.`DeviceModelName`"; }
        }
        
        public IColumn Description {
            get { return GetColumn("Description"); }
        }
        
        public static string DescriptionColumn  {
            get {return "Description";}
            
        }
        public static string DescriptionColumnQualifiedName
        {
          get { return "`ROTOR_DB_dbo`.`FilterFunctions`.`Description`"; }
        }
        
        /// <summary>
        /// Returns the nullable ExePath column; readers of its values must allow for null.
        /// </summary>
        public IColumn ExePath {
            get { return GetColumn("ExePath"); }
        }
        
        public static string ExePathColumn  {
            get {return "ExePath";}
            
        }
        public static string ExePathColumnQualifiedName
        {
          get { return "`ROTOR_DB_dbo`.`FilterFunctions`.`ExePath`"; }
        }
        
        /// <summary>
        /// Returns the nullable ClassPath column, which takes null the same way as ExePath.
        /// </summary>
        public IColumn ClassPath {
            get { return GetColumn("ClassPath"); }
        }
        
        public static string ClassPathColumn  {
            get {return "ClassPath";}
            
        }
        public static string ClassPathColumnQualifiedName
        {
          get { return "`ROTOR_DB_dbo`.`FilterFunctions`.`ClassPath`"; }
        }
        
        public IColumn CreatedOn {
            get { return GetColumn("CreatedOn"); }
        }
        
        public static string CreatedOnColumn  {
            get {return "CreatedOn";}
            
        }
        public static string CreatedOnColumnQualifiedName
        {
          get { return "`ROTOR_DB_dbo`.`FilterFunctions`.`CreatedOn`"; }
        }
        
        public IColumn CreatedBy {
            get { return GetColumn("CreatedBy"); }
        }
        
        public static string CreatedByColumn  {
            get {return "CreatedBy";}
            
        }
        public static string CreatedByColumnQualifiedName
        {
          get { return "`ROTOR_DB_dbo`.`FilterFunctions`.`CreatedBy`"; }
        }
        
        public IColumn ModifiedOn {
            get { return GetColumn("ModifiedOn"); }
        }
        
        public static string ModifiedOnColumn  {
            get {return "ModifiedOn";}
            
        }
        public static string ModifiedOnColumnQualifiedName
        {
          get { return "`ROTOR_DB_dbo`.`FilterFunctions`.`ModifiedOn`"; }
        }
        
        public IColumn ModifiedBy {
            get { return GetColumn("ModifiedBy"); }
        }
        
        public static string ModifiedByColumn  {
            get {return "ModifiedBy";}
            
        }
        /// <summary>
        /// Ends the FilterFunctions members; each column of this table has the same three
        /// accessors.
        /// </summary>
        public static string ModifiedByColumnQualifiedName
        {
          get { return "`ROTOR_DB_dbo`.`FilterFunctions`.`ModifiedBy`"; }
        }
    }
}
namespace DataAccess.Entities{
    /// <summary>
    /// Metadata for the GraphComponentValues table: one point of two Doubles, X and Y, tied to two
    /// parent rows by foreign-key ids, plus the audit columns.
    /// </summary>
    public class GraphComponentValuesTable: DatabaseTable {
        /// <summary>
        /// Base-constructor name, kept equal to the TableName literal below.
        /// </summary>
        public GraphComponentValuesTable(IDataProvider provider):base("GraphComponentValues",provider){
            ClassName = "GraphComponentValue";
            SchemaName = @"ROTOR_DB_dbo";
            // Auto-increment like the Id in FilterFunctionParameterValues, so it is marked as
            // generated rather than supplied.
            Columns.Add(new DatabaseColumn("Id", this) {
                IsPrimaryKey = true,
                DataType = DbType.Int64,
                IsNullable = false,
                AutoIncrement = true,
                IsForeignKey = true,
                MaxLength = 0
                
                
                ,DefaultSetting = null
                ,IsReadOnly = false
            });

            // First of two required foreign keys; the metadata names no referenced tables.
            Columns.Add(new DatabaseColumn("IdDeviceTaskMethodic", this) {
                IsPrimaryKey = false, 
                DataType = DbType.Int64, 
                IsNullable = false, 
                AutoIncrement = false, 
                IsForeignKey = true, 
                MaxLength = 0
                
                
                ,DefaultSetting = null
                ,IsReadOnly = false
            });

            // Second required foreign key, so every point is tied to both parent ids.
            Columns.Add(new DatabaseColumn("IdGraphComponent", this) {
                IsPrimaryKey = false, 
                DataType = DbType.Int64, 
                IsNullable = false, 
                AutoIncrement = false, 
                IsForeignKey = true, 
                MaxLength = 0
                
                
                ,DefaultSetting = null
                ,IsReadOnly = false
            });

            // X and Y are both non-nullable Doubles, so a point needs both coordinates before it
            // is stored.
            Columns.Add(new DatabaseColumn("X", this) {
                IsPrimaryKey = false, 
                DataType = DbType.Double, 
                IsNullable = false, 
                AutoIncrement = false, 
                IsForeignKey = false, 
                MaxLength = 0
                
                
                ,DefaultSetting = null
                ,IsReadOnly = false
            });

            // Set up the same way as X, with MaxLength 0 because it is not a string.
            Columns.Add(new DatabaseColumn("Y", this) {
                IsPrimaryKey = false, 
                DataType = DbType.Double, 
                IsNullable = false, 
                AutoIncrement = false, 
                IsForeignKey = false, 
                MaxLength = 0
                
                
                ,DefaultSetting = null
                ,IsReadOnly = false
            });

            // Start of the audit block, the same four columns as in every table of this file.
            Columns.Add(new DatabaseColumn("CreatedOn", this) {
                IsPrimaryKey = false, 
                DataType = DbType.DateTime, 
                IsNullable = false, 
                AutoIncrement = false, 
                IsForeignKey = false, 
                MaxLength = 0
                
                
                ,DefaultSetting = null
                ,IsReadOnly = false
            });

            Columns.Add(new DatabaseColumn("CreatedBy", this) {
                IsPrimaryKey = false, 
                DataType = DbType.StringFixedLength, 
                IsNullable = false, 
                AutoIncrement = false, 
                IsForeignKey = false, 
                MaxLength = 255
                
                
                ,DefaultSetting = null
                ,IsReadOnly = false
            });

            Columns.Add(new DatabaseColumn("ModifiedOn", this) {
                IsPrimaryKey = false, 
                DataType = DbType.DateTime, 
                IsNullable = false, 
                AutoIncrement = false, 
                IsForeignKey = false, 
                MaxLength = 0
                
                
                ,DefaultSetting = null
                ,IsReadOnly = false
            });

            Columns.Add(new DatabaseColumn("ModifiedBy", this) {
                IsPrimaryKey = false, 
                DataType = DbType.StringFixedLength, 
                IsNullable = false, 
                AutoIncrement = false, 
                IsForeignKey = false, 
                MaxLength = 255
                
                
                ,DefaultSetting = null
                ,IsReadOnly = false
            });

        }
        
        
        
        /// <summary>
        /// Null-provider constructor, as in the other three classes.
        /// </summary>
        public GraphComponentValuesTable():this(null) {
        }
        
        /// <summary>
        /// Returns the same table name passed to the base constructor.
        /// </summary>
        public static string TableName {
            get { return @"GraphComponentValues";}
        }
        
        /// <summary>
        /// Name lookup against this table's own Columns, so the same column name in another table
        /// class resolves to that table's column, not this one.
        /// </summary>
        public IColumn Id {
            get { return GetColumn("Id"); }
        }
        
        public static string IdColumn  {
            get {return "Id";}
            
        }
        /// <summary>
        /// Same backtick scheme: schema, this table, then Id.
        /// </summary>
        public static string IdColumnQualifiedName
        {
          get { return "`ROTOR_DB_dbo`.`GraphComponentValues`.`Id`"; }
        }
        
        public IColumn IdDeviceTaskMethodic {
            get { return GetColumn("IdDeviceTaskMethodic"); }
        }
        
        public static string IdDeviceTaskMethodicColumn  {
            get {return "IdDeviceTaskMethodic";}
            
        }
        public static string IdDeviceTaskMethodicColumnQualifiedName
        {
          get { return "`ROTOR_DB_dbo`.`GraphComponentValues`.`IdDeviceTaskMethodic`"; }
        }
        
        public IColumn IdGraphComponent {
            get { return GetColumn("IdGraphComponent"); }
        }
        
        public static string IdGraphComponentColumn  {
            get {return "IdGraphComponent";}
            
        }
        public static string IdGraphComponentColumnQualifiedName
        {
          get { return "`ROTOR_DB_dbo`.`GraphComponentValues`.`IdGraphComponent`"; }
        }
        
        /// <summary>
        /// One-letter property matching the one-letter column name; the lookup string is just X.
        /// </summary>
        public IColumn X {
            get { return GetColumn("X"); }
        }
        
        public static string XColumn  {
            get {return "X";}
            
        }
        public static string XColumnQualifiedName
        {
          get { return "`ROTOR_DB_dbo`.`GraphComponentValues`.`X`"; }
        }
        
        /// <summary>
        /// Lookup for the second coordinate, paired with X.
        /// </summary>
        public IColumn Y {
            get { return GetColumn("Y"); }
        }
        
        public static string YColumn  {
            get {return "Y";}
            
        }
        public static string YColumnQualifiedName
        {
          get { return "`ROTOR_DB_dbo`.`GraphComponentValues`.`Y`"; }
        }
        
        public IColumn CreatedOn {
            get { return GetColumn("CreatedOn"); }
        }
        
        public static string CreatedOnColumn  {
            get {return "CreatedOn";}
            
        }
        public static string CreatedOnColumnQualifiedName
        {
          get { return "`ROTOR_DB_dbo`.`GraphComponentValues`.`CreatedOn`"; }
        }
        
        public IColumn CreatedBy {
            get { return GetColumn("CreatedBy"); }
        }
        
        public static string CreatedByColumn  {
            get {return "CreatedBy";}
            
        }
        public static string CreatedByColumnQualifiedName
        {
          get { return "`ROTOR_DB_dbo`.`GraphComponentValues`.`CreatedBy`"; }
        }
        
        public IColumn ModifiedOn {
            get { return GetColumn("ModifiedOn"); }
        }
        
        public static string ModifiedOnColumn  {
            get {return "ModifiedOn";}
            
        }
        public static string ModifiedOnColumnQualifiedName
        {
          get { return "`ROTOR_DB_dbo`.`GraphComponentValues`.`ModifiedOn`"; }
        }
        
        /// <summary>
        /// Last instance lookup in the file, matching the final Columns.Add entry of this table.
        /// </summary>
        public IColumn ModifiedBy {
            get { return GetColumn("ModifiedBy"); }
        }
        
        public static string ModifiedByColumn  {
            get {return "ModifiedBy";}
            
        }
        /// <summary>
        /// Final qualified-name literal; like the others it embeds the schema and table names as
        /// fixed text.
        /// </summary>
        public static string ModifiedByColumnQualifiedName
        {
          get { return "`ROTOR_DB_dbo`.`GraphComponentValues`.`ModifiedBy`"; }
        }
    }
}

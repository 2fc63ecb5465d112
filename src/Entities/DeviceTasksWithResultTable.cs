/*
 * Describes the DeviceTasksWithResult table in schema ROTOR_DB_dbo as SubSonic schema metadata.
 * The constructor adds fifteen column descriptors to the Columns collection of the DatabaseTable
 * base, each with its DbType, nullability, length limit and default setting. Each instance column
 * property then fetches one of those descriptors by name through GetColumn, so it depends on the
 * constructor having added a column with exactly that name. The static properties return the bare
 * column name or a backtick-quoted schema.table.column string, so callers can build query text
 * without creating an instance.
 */
using System;
using System.Data;
using SubSonic.DataProviders;
using SubSonic.Schema;

namespace DataAccess.Entities {
    /// <summary>
    /// None of the fifteen descriptors sets IsPrimaryKey, IsForeignKey, AutoIncrement or
    /// IsReadOnly, so this metadata declares no key, no generated value and no read-only column.
    /// </summary>
    public class DeviceTasksWithResultTable:DatabaseTable {
        
        /// <summary>
        /// The string passed to the base is the database table name. ClassName, SchemaName and the
        /// columns are set after the base constructor runs, and every later GetColumn lookup relies
        /// on the names added here.
        /// </summary>
        public DeviceTasksWithResultTable(IDataProvider provider):base("DeviceTasksWithResult",provider){
            ClassName = "DeviceTasksWithResult";
            // SchemaName is a separate literal from the schema part of each QualifiedName string
            // below; renaming the schema means editing all of them by hand, or the static names
            // and this descriptor will disagree.
            SchemaName = "ROTOR_DB_dbo";
            
            // Id is a non-nullable Int64 with default setting 0, yet it is not marked as primary
            // key or auto-increment.
            Columns.Add(new DatabaseColumn("Id", this) { 
                IsPrimaryKey = false, DataType = DbType.Int64, IsNullable = false, AutoIncrement = false, IsForeignKey = false, MaxLength = 0, DefaultSetting = 0, IsReadOnly = false
            });
            
            // IdDevice is a nullable Int64 with no default setting, so a row can carry no device
            // id at all.
            Columns.Add(new DatabaseColumn("IdDevice", this) { 
                IsPrimaryKey = false, DataType = DbType.Int64, IsNullable = true, AutoIncrement = false, IsForeignKey = false, MaxLength = 0, DefaultSetting = null, IsReadOnly = false
            });
            
            // Comment is the only plain String column here, nullable with MaxLength 65535; the
            // name columns further down use StringFixedLength with 255.
            Columns.Add(new DatabaseColumn("Comment", this) { 
                IsPrimaryKey = false, DataType = DbType.String, IsNullable = true, AutoIncrement = false, IsForeignKey = false, MaxLength = 65535, DefaultSetting = null, IsReadOnly = false
            });
            
            // RotorIndex is a non-nullable Int32 with default setting 0, while Status below is
            // also non-nullable but has a null default setting, so it has no fallback value.
            Columns.Add(new DatabaseColumn("RotorIndex", this) { 
                IsPrimaryKey = false, DataType = DbType.Int32, IsNullable = false, AutoIncrement = false, IsForeignKey = false, MaxLength = 0, DefaultSetting = 0, IsReadOnly = false
            });
            
            Columns.Add(new DatabaseColumn("Status", this) { 
                IsPrimaryKey = false, DataType = DbType.Int32, IsNullable = false, AutoIncrement = false, IsForeignKey = false, MaxLength = 0, DefaultSetting = null, IsReadOnly = false
            });
            
            // IdCompatibility is a non-nullable Int64 with no default setting, unlike the nullable
            // IdDevice.
            Columns.Add(new DatabaseColumn("IdCompatibility", this) { 
                IsPrimaryKey = false, DataType = DbType.Int64, IsNullable = false, AutoIncrement = false, IsForeignKey = false, MaxLength = 0, DefaultSetting = null, IsReadOnly = false
            });
            
            // LaunchDate is the only nullable DateTime column in this table; CreatedOn, ModifiedOn
            // and ResultCreatedOn are all non-nullable with no default setting.
            Columns.Add(new DatabaseColumn("LaunchDate", this) { 
                IsPrimaryKey = false, DataType = DbType.DateTime, IsNullable = true, AutoIncrement = false, IsForeignKey = false, MaxLength = 0, DefaultSetting = null, IsReadOnly = false
            });
            
            Columns.Add(new DatabaseColumn("CreatedOn", this) { 
                IsPrimaryKey = false, DataType = DbType.DateTime, IsNullable = false, AutoIncrement = false, IsForeignKey = false, MaxLength = 0, DefaultSetting = null, IsReadOnly = false
            });
            
            Columns.Add(new DatabaseColumn("ModifiedOn", this) { 
                IsPrimaryKey = false, DataType = DbType.DateTime, IsNullable = false, AutoIncrement = false, IsForeignKey = false, MaxLength = 0, DefaultSetting = null, IsReadOnly = false
            });
            
            // CreatedBy and ModifiedBy are non-nullable StringFixedLength columns limited to 255.
            Columns.Add(new DatabaseColumn("CreatedBy", this) { 
                IsPrimaryKey = false, DataType = DbType.StringFixedLength, IsNullable = false, AutoIncrement = false, IsForeignKey = false, MaxLength = 255, DefaultSetting = null, IsReadOnly = false
            });
            
            Columns.Add(new DatabaseColumn("ModifiedBy", this) { 
                IsPrimaryKey = false, DataType = DbType.StringFixedLength, IsNullable = false, AutoIncrement = false, IsForeignKey = false, MaxLength = 255, DefaultSetting = null, IsReadOnly = false
            });
            
            // IsArchived is declared as Int16 with default setting 0 rather than as
            // DbType.Boolean, so code reading it gets a 16-bit number.
            Columns.Add(new DatabaseColumn("IsArchived", this) { 
                IsPrimaryKey = false, DataType = DbType.Int16, IsNullable = false, AutoIncrement = false, IsForeignKey = false, MaxLength = 0, DefaultSetting = 0, IsReadOnly = false
            });
            
            // ResultCreatedOn, PrintsCount and ResultCreatedBy mirror the audit columns above for
            // a result. PrintsCount is a non-nullable Int32 with default setting 0.
            Columns.Add(new DatabaseColumn("ResultCreatedOn", this) { 
                IsPrimaryKey = false, DataType = DbType.DateTime, IsNullable = false, AutoIncrement = false, IsForeignKey = false, MaxLength = 0, DefaultSetting = null, IsReadOnly = false
            });
            
            Columns.Add(new DatabaseColumn("PrintsCount", this) { 
                IsPrimaryKey = false, DataType = DbType.Int32, IsNullable = false, AutoIncrement = false, IsForeignKey = false, MaxLength = 0, DefaultSetting = 0, IsReadOnly = false
            });
            
            Columns.Add(new DatabaseColumn("ResultCreatedBy", this) { 
                IsPrimaryKey = false, DataType = DbType.StringFixedLength, IsNullable = false, AutoIncrement = false, IsForeignKey = false, MaxLength = 255, DefaultSetting = null, IsReadOnly = false
            });
            
        }
        /// <summary>
        /// Chains to the provider constructor with null, so it builds the same fifteen column
        /// descriptors without an explicit provider.
        /// </summary>
        public DeviceTasksWithResultTable() : this(null) { }

        /// <summary>
        /// This literal duplicates the name passed to the base constructor; changing one without
        /// the other makes the static name differ from the instance's table name.
        /// </summary>
        public static string TableName {
            //get this table's name in the database
            get { return @"DeviceTasksWithResult";}
        }
        /// <summary>
        /// Looks up the descriptor registered in the constructor by its exact name string. A typo
        /// here or a renamed column in the constructor breaks the lookup.
        /// </summary>
        public IColumn Id {
            get { return GetColumn("Id"); }
        }
        public static string IdColumn {
            //get this column's name
            get {return "Id";}
        }
        /// <summary>
        /// The qualified names are hard-coded with backtick quoting around schema, table and
        /// column. They are not built from SchemaName or TableName.
        /// </summary>
        public static string IdColumnQualifiedName {
            //get this column's qualified name
            get {return "`ROTOR_DB_dbo`.`DeviceTasksWithResult`.`Id`";}
        }
        public IColumn IdDevice {
            get { return GetColumn("IdDevice"); }
        }
        public static string IdDeviceColumn {
            //get this column's name
            get {return "IdDevice";}
        }
        public static string IdDeviceColumnQualifiedName {
            //get this column's qualified name
            get {return "`ROTOR_DB_dbo`.`DeviceTasksWithResult`.`IdDevice`";}
        }
        public IColumn Comment {
            get { return GetColumn("Comment"); }
        }
        public static string CommentColumn {
            //get this column's name
            get {return "Comment";}
        }
        public static string CommentColumnQualifiedName {
            //get this column's qualified name
            get {return "`ROTOR_DB_dbo`.`DeviceTasksWithResult`.`Comment`";}
        }
        public IColumn RotorIndex {
            get { return GetColumn("RotorIndex"); }
        }
        public static string RotorIndexColumn {
            //get this column's name
            get {return "RotorIndex";}
        }
        public static string RotorIndexColumnQualifiedName {
            //get this column's qualified name
            get {return "`ROTOR_DB_dbo`.`DeviceTasksWithResult`.`RotorIndex`";}
        }
        public IColumn Status {
            get { return GetColumn("Status"); }
        }
        public static string StatusColumn {
            //get this column's name
            get {return "Status";}
        }
        public static string StatusColumnQualifiedName {
            //get this column's qualified name
            get {return "`ROTOR_DB_dbo`.`DeviceTasksWithResult`.`Status`";}
        }
        public IColumn IdCompatibility {
            get { return GetColumn("IdCompatibility"); }
        }
        public static string IdCompatibilityColumn {
            //get this column's name
            get {return "IdCompatibility";}
        }
        public static string IdCompatibilityColumnQualifiedName {
            //get this column's qualified name
            get {return "`ROTOR_DB_dbo`.`DeviceTasksWithResult`.`IdCompatibility`";}
        }
        /// <summary>
        /// Returns the descriptor for the nullable LaunchDate column, so values read through it may
        /// be absent.
        /// </summary>
        public IColumn LaunchDate {
            get { return GetColumn("LaunchDate"); }
        }
        public static string LaunchDateColumn {
            //get this column's name
            get {return "LaunchDate";}
        }
        public static string LaunchDateColumnQualifiedName {
            //get this column's qualified name
            get {return "`ROTOR_DB_dbo`.`DeviceTasksWithResult`.`LaunchDate`";}
        }
        public IColumn CreatedOn {
            get { return GetColumn("CreatedOn"); }
        }
        public static string CreatedOnColumn {
            //get this column's name
            get {return "CreatedOn";}
        }
        public static string CreatedOnColumnQualifiedName {
            //get this column's qualified name
            get {return "`ROTOR_DB_dbo`.`DeviceTasksWithResult`.`CreatedOn`";}
        }
        public IColumn ModifiedOn {
            get { return GetColumn("ModifiedOn"); }
        }
        public static string ModifiedOnColumn {
            //get this column's name
            get {return "ModifiedOn";}
        }
        public static string ModifiedOnColumnQualifiedName {
            //get this column's qualified name
            get {return "`ROTOR_DB_dbo`.`DeviceTasksWithResult`.`ModifiedOn`";}
        }
        public IColumn CreatedBy {
            get { return GetColumn("CreatedBy"); }
        }
        public static string CreatedByColumn {
            //get this column's name
            get {return "CreatedBy";}
        }
        public static string CreatedByColumnQualifiedName {
            //get this column's qualified name
            get {return "`ROTOR_DB_dbo`.`DeviceTasksWithResult`.`CreatedBy`";}
        }
        public IColumn ModifiedBy {
            get { return GetColumn("ModifiedBy"); }
        }
        public static string ModifiedByColumn {
            //get this column's name
            get {return "ModifiedBy";}
        }
        public static string ModifiedByColumnQualifiedName {
            //get this column's qualified name
            get {return "`ROTOR_DB_dbo`.`DeviceTasksWithResult`.`ModifiedBy`";}
        }
        /// <summary>
        /// Returns the Int16 IsArchived descriptor; any flag test must compare numbers, for example
        /// against the default 0.
        /// </summary>
        public IColumn IsArchived {
            get { return GetColumn("IsArchived"); }
        }
        public static string IsArchivedColumn {
            //get this column's name
            get {return "IsArchived";}
        }
        public static string IsArchivedColumnQualifiedName {
            //get this column's qualified name
            get {return "`ROTOR_DB_dbo`.`DeviceTasksWithResult`.`IsArchived`";}
        }
        public IColumn ResultCreatedOn {
            get { return GetColumn("ResultCreatedOn"); }
        }
        public static string ResultCreatedOnColumn {
            //get this column's name
            get {return "ResultCreatedOn";}
        }
        public static string ResultCreatedOnColumnQualifiedName {
            //get this column's qualified name
            get {return "`ROTOR_DB_dbo`.`DeviceTasksWithResult`.`ResultCreatedOn`";}
        }
        /// <summary>
        /// The PrintsCount lookup, like the others, finds a column only because the constructor
        /// added the name "PrintsCount".
        /// </summary>
        public IColumn PrintsCount {
            get { return GetColumn("PrintsCount"); }
        }
        public static string PrintsCountColumn {
            //get this column's name
            get {return "PrintsCount";}
        }
        public static string PrintsCountColumnQualifiedName {
            //get this column's qualified name
            get {return "`ROTOR_DB_dbo`.`DeviceTasksWithResult`.`PrintsCount`";}
        }
        public IColumn ResultCreatedBy {
            get { return GetColumn("ResultCreatedBy"); }
        }
        public static string ResultCreatedByColumn {
            //get this column's name
            get {return "ResultCreatedBy";}
        }
        /// <summary>
        /// This is the last hard-coded qualified name, and like the rest it must be edited by hand
        /// if the schema or table is renamed.
        /// </summary>
        public static string ResultCreatedByColumnQualifiedName {
            //get this column's qualified name
            get {return "`ROTOR_DB_dbo`.`DeviceTasksWithResult`.`ResultCreatedBy`";}
        }
    }
}

/*
 * Describes the PatientsWithResult table in schema ROTOR_DB_dbo as SubSonic schema metadata. The
 * constructor adds thirteen column descriptors to the Columns collection of the DatabaseTable
 * base, giving each its DbType, nullability, length limit and default setting. The instance column
 * properties fetch those descriptors by name through GetColumn, so each property's string must
 * match a name added in the constructor. The static properties return the bare column names and
 * backtick-quoted schema.table.column strings as fixed literals, with no instance needed.
 */
using System;
using System.Data;
using SubSonic.DataProviders;
using SubSonic.Schema;

namespace DataAccess.Entities {
    /// <summary>
    /// None of the thirteen descriptors sets IsPrimaryKey, IsForeignKey, AutoIncrement or
    /// IsReadOnly. Unlike DeviceTasksWithResultTable, this table has no IsArchived column.
    /// </summary>
    public class PatientsWithResultTable:DatabaseTable {
        
        /// <summary>
        /// Passes the table name and provider to DatabaseTable, then sets the class name, the
        /// schema and the column list that every GetColumn call below depends on.
        /// </summary>
        public PatientsWithResultTable(IDataProvider provider):base("PatientsWithResult",provider){
            ClassName = "PatientsWithResult";
            // This schema name is repeated inside every QualifiedName literal below, and the two
            // are kept in step only by hand.
            SchemaName = "ROTOR_DB_dbo";
            
            // Id is a non-nullable Int64 with default setting 0 but is not flagged as primary key
            // or auto-increment.
            Columns.Add(new DatabaseColumn("Id", this) { 
                IsPrimaryKey = false, DataType = DbType.Int64, IsNullable = false, AutoIncrement = false, IsForeignKey = false, MaxLength = 0, DefaultSetting = 0, IsReadOnly = false
            });
            
            // Info, AdditionalInfo and ExternalId are nullable StringFixedLength columns limited
            // to 1024. Each has an empty string as its default setting, yet each still allows
            // null.
            Columns.Add(new DatabaseColumn("Info", this) { 
                IsPrimaryKey = false, DataType = DbType.StringFixedLength, IsNullable = true, AutoIncrement = false, IsForeignKey = false, MaxLength = 1024, DefaultSetting = "", IsReadOnly = false
            });
            
            Columns.Add(new DatabaseColumn("AdditionalInfo", this) { 
                IsPrimaryKey = false, DataType = DbType.StringFixedLength, IsNullable = true, AutoIncrement = false, IsForeignKey = false, MaxLength = 1024, DefaultSetting = "", IsReadOnly = false
            });
            
            Columns.Add(new DatabaseColumn("ExternalId", this) { 
                IsPrimaryKey = false, DataType = DbType.StringFixedLength, IsNullable = true, AutoIncrement = false, IsForeignKey = false, MaxLength = 1024, DefaultSetting = "", IsReadOnly = false
            });
            
            // Sex is a non-nullable Int32 with default setting 0; the meaning of its numbers is
            // not defined here.
            Columns.Add(new DatabaseColumn("Sex", this) { 
                IsPrimaryKey = false, DataType = DbType.Int32, IsNullable = false, AutoIncrement = false, IsForeignKey = false, MaxLength = 0, DefaultSetting = 0, IsReadOnly = false
            });
            
            // Birthday is the only nullable DateTime column in this table; the audit and result
            // dates below are non-nullable.
            Columns.Add(new DatabaseColumn("Birthday", this) { 
                IsPrimaryKey = false, DataType = DbType.DateTime, IsNullable = true, AutoIncrement = false, IsForeignKey = false, MaxLength = 0, DefaultSetting = null, IsReadOnly = false
            });
            
            Columns.Add(new DatabaseColumn("CreatedOn", this) { 
                IsPrimaryKey = false, DataType = DbType.DateTime, IsNullable = false, AutoIncrement = false, IsForeignKey = false, MaxLength = 0, DefaultSetting = null, IsReadOnly = false
            });
            
            Columns.Add(new DatabaseColumn("ModifiedOn", this) { 
                IsPrimaryKey = false, DataType = DbType.DateTime, IsNullable = false, AutoIncrement = false, IsForeignKey = false, MaxLength = 0, DefaultSetting = null, IsReadOnly = false
            });
            
            // CreatedBy and ModifiedBy are non-nullable StringFixedLength columns limited to 255,
            // the same as in the device task table.
            Columns.Add(new DatabaseColumn("CreatedBy", this) { 
                IsPrimaryKey = false, DataType = DbType.StringFixedLength, IsNullable = false, AutoIncrement = false, IsForeignKey = false, MaxLength = 255, DefaultSetting = null, IsReadOnly = false
            });
            
            Columns.Add(new DatabaseColumn("ModifiedBy", this) { 
                IsPrimaryKey = false, DataType = DbType.StringFixedLength, IsNullable = false, AutoIncrement = false, IsForeignKey = false, MaxLength = 255, DefaultSetting = null, IsReadOnly = false
            });
            
            // ResultCreatedOn, PrintsCount and ResultCreatedBy use the same definitions as the
            // matching columns of DeviceTasksWithResultTable, with PrintsCount defaulting to 0.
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
        /// Chains to the provider constructor with null, so it builds the same thirteen
        /// descriptors.
        /// </summary>
        public PatientsWithResultTable() : this(null) { }

        /// <summary>
        /// Repeats the literal given to the base constructor; the two must stay equal.
        /// </summary>
        public static string TableName {
            //get this table's name in the database
            get { return @"PatientsWithResult";}
        }
        /// <summary>
        /// Fetches the descriptor added under "Id". The lookup works only while this string matches
        /// the constructor's name exactly.
        /// </summary>
        public IColumn Id {
            get { return GetColumn("Id"); }
        }
        public static string IdColumn {
            //get this column's name
            get {return "Id";}
        }
        /// <summary>
        /// The qualified names are fixed backtick-quoted strings and are not derived from
        /// SchemaName or TableName.
        /// </summary>
        public static string IdColumnQualifiedName {
            //get this column's qualified name
            get {return "`ROTOR_DB_dbo`.`PatientsWithResult`.`Id`";}
        }
        public IColumn Info {
            get { return GetColumn("Info"); }
        }
        public static string InfoColumn {
            //get this column's name
            get {return "Info";}
        }
        public static string InfoColumnQualifiedName {
            //get this column's qualified name
            get {return "`ROTOR_DB_dbo`.`PatientsWithResult`.`Info`";}
        }
        public IColumn AdditionalInfo {
            get { return GetColumn("AdditionalInfo"); }
        }
        public static string AdditionalInfoColumn {
            //get this column's name
            get {return "AdditionalInfo";}
        }
        public static string AdditionalInfoColumnQualifiedName {
            //get this column's qualified name
            get {return "`ROTOR_DB_dbo`.`PatientsWithResult`.`AdditionalInfo`";}
        }
        /// <summary>
        /// Returns the ExternalId descriptor, a nullable fixed-length string of up to 1024.
        /// </summary>
        public IColumn ExternalId {
            get { return GetColumn("ExternalId"); }
        }
        public static string ExternalIdColumn {
            //get this column's name
            get {return "ExternalId";}
        }
        public static string ExternalIdColumnQualifiedName {
            //get this column's qualified name
            get {return "`ROTOR_DB_dbo`.`PatientsWithResult`.`ExternalId`";}
        }
        public IColumn Sex {
            get { return GetColumn("Sex"); }
        }
        public static string SexColumn {
            //get this column's name
            get {return "Sex";}
        }
        public static string SexColumnQualifiedName {
            //get this column's qualified name
            get {return "`ROTOR_DB_dbo`.`PatientsWithResult`.`Sex`";}
        }
        /// <summary>
        /// Returns the nullable Birthday descriptor, so values read through it may be absent.
        /// </summary>
        public IColumn Birthday {
            get { return GetColumn("Birthday"); }
        }
        public static string BirthdayColumn {
            //get this column's name
            get {return "Birthday";}
        }
        public static string BirthdayColumnQualifiedName {
            //get this column's qualified name
            get {return "`ROTOR_DB_dbo`.`PatientsWithResult`.`Birthday`";}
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
            get {return "`ROTOR_DB_dbo`.`PatientsWithResult`.`CreatedOn`";}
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
            get {return "`ROTOR_DB_dbo`.`PatientsWithResult`.`ModifiedOn`";}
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
            get {return "`ROTOR_DB_dbo`.`PatientsWithResult`.`CreatedBy`";}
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
            get {return "`ROTOR_DB_dbo`.`PatientsWithResult`.`ModifiedBy`";}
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
            get {return "`ROTOR_DB_dbo`.`PatientsWithResult`.`ResultCreatedOn`";}
        }
        /// <summary>
        /// Returns the PrintsCount descriptor, a non-nullable Int32 with default setting 0.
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
            get {return "`ROTOR_DB_dbo`.`PatientsWithResult`.`PrintsCount`";}
        }
        public IColumn ResultCreatedBy {
            get { return GetColumn("ResultCreatedBy"); }
        }
        public static string ResultCreatedByColumn {
            //get this column's name
            get {return "ResultCreatedBy";}
        }
        /// <summary>
        /// This is the last qualified name, and like the others it must be edited by hand if the
        /// schema or table is renamed.
        /// </summary>
        public static string ResultCreatedByColumnQualifiedName {
            //get this column's qualified name
            get {return "`ROTOR_DB_dbo`.`PatientsWithResult`.`ResultCreatedBy`";}
        }
    }
}

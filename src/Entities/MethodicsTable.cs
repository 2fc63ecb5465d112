/*
 * Describes the Methodics table, the widest of these schema classes, to SubSonic. The constructor
 * sets the entity class name and schema, then registers 21 columns in a fixed order. These cover
 * descriptive text, seven columns flagged as foreign keys including Id, status and version
 * integers, audit fields and a print template path. Per-column metadata records which values may
 * be null, how long strings may be, and which columns carry a default setting. Instance IColumn
 * properties look those columns up by name through GetColumn, while static properties expose bare
 * and backtick-quoted names for use without an instance.
 */
using System;
using SubSonic.Schema;
using SubSonic.DataProviders;
using System.Data;

namespace DataAccess.Entities{
/// <summary>
/// Table: Methodics
/// Primary Key: Id
/// </summary>

    public class MethodicsTable: DatabaseTable {
        
        /// <summary>
        /// Chains with a null provider so the parameterless and provider constructors build
        /// identical metadata.
        /// </summary>
        public MethodicsTable():this(null) {}    
    
        /// <summary>
        /// Base call fixes the table name; the column list is then built in place, and the instance
        /// properties below depend on its names.
        /// </summary>
        public MethodicsTable(IDataProvider provider):base("Methodics",provider){
        ClassName = "Methodic";
        // The same schema string is hard-coded in every static qualified name below, so they must
        // be changed together.
        SchemaName = "ROTOR_DB_dbo";
            // Auto-increment Int64 primary key, also flagged as a foreign key. MaxLength stays 0
            // for every non-string column in this table.
            Columns.Add(new DatabaseColumn("Id", this) { 
	            IsPrimaryKey = true, 
	            DataType = DbType.Int64, 
	            IsNullable = false, 
	            AutoIncrement = true,
	            IsForeignKey = true,
	            MaxLength = 0,
	            DefaultSetting = null,
	            IsReadOnly = false
            });
        
            // Name and ShortName are both required fixed-length strings capped at 255 characters.
            Columns.Add(new DatabaseColumn("Name", this) { 
	            IsPrimaryKey = false, 
	            DataType = DbType.StringFixedLength, 
	            IsNullable = false, 
	            AutoIncrement = false,
	            IsForeignKey = false,
	            MaxLength = 255,
	            DefaultSetting = null,
	            IsReadOnly = false
            });
        
            Columns.Add(new DatabaseColumn("ShortName", this) { 
	            IsPrimaryKey = false, 
	            DataType = DbType.StringFixedLength, 
	            IsNullable = false, 
	            AutoIncrement = false,
	            IsForeignKey = false,
	            MaxLength = 255,
	            DefaultSetting = null,
	            IsReadOnly = false
            });
        
            // Description is the only DbType.String column here, the only one whose MaxLength,
            // 65535, is above 255, and it is nullable, so it can be left empty.
            Columns.Add(new DatabaseColumn("Description", this) { 
	            IsPrimaryKey = false, 
	            DataType = DbType.String, 
	            IsNullable = true, 
	            AutoIncrement = false,
	            IsForeignKey = false,
	            MaxLength = 65535,
	            DefaultSetting = null,
	            IsReadOnly = false
            });
        
            // Code is an optional fixed-length string, so rows may exist without one.
            Columns.Add(new DatabaseColumn("Code", this) { 
	            IsPrimaryKey = false, 
	            DataType = DbType.StringFixedLength, 
	            IsNullable = true, 
	            AutoIncrement = false,
	            IsForeignKey = false,
	            MaxLength = 255,
	            DefaultSetting = null,
	            IsReadOnly = false
            });
        
            // IdGroup, IdCompatibility and IdDeviceModel are foreign-key columns marked
            // non-nullable with no default, so each row must reference all three.
            Columns.Add(new DatabaseColumn("IdGroup", this) { 
	            IsPrimaryKey = false, 
	            DataType = DbType.Int64, 
	            IsNullable = false, 
	            AutoIncrement = false,
	            IsForeignKey = true,
	            MaxLength = 0,
	            DefaultSetting = null,
	            IsReadOnly = false
            });
        
            // Same shape as IdGroup: Int64, required, with no default setting.
            Columns.Add(new DatabaseColumn("IdCompatibility", this) { 
	            IsPrimaryKey = false, 
	            DataType = DbType.Int64, 
	            IsNullable = false, 
	            AutoIncrement = false,
	            IsForeignKey = true,
	            MaxLength = 0,
	            DefaultSetting = null,
	            IsReadOnly = false
            });
        
            // Last of the three required foreign-key columns.
            Columns.Add(new DatabaseColumn("IdDeviceModel", this) { 
	            IsPrimaryKey = false, 
	            DataType = DbType.Int64, 
	            IsNullable = false, 
	            AutoIncrement = false,
	            IsForeignKey = true,
	            MaxLength = 0,
	            DefaultSetting = null,
	            IsReadOnly = false
            });
        
            // IdLastUsedSerie, IdFilterFunction and IdResultCalculationFunction are foreign-key
            // columns that are nullable, so a row may leave any of them unset.
            Columns.Add(new DatabaseColumn("IdLastUsedSerie", this) { 
	            IsPrimaryKey = false, 
	            DataType = DbType.Int64, 
	            IsNullable = true, 
	            AutoIncrement = false,
	            IsForeignKey = true,
	            MaxLength = 0,
	            DefaultSetting = null,
	            IsReadOnly = false
            });
        
            // Optional Int64 reference; null is allowed by IsNullable.
            Columns.Add(new DatabaseColumn("IdFilterFunction", this) { 
	            IsPrimaryKey = false, 
	            DataType = DbType.Int64, 
	            IsNullable = true, 
	            AutoIncrement = false,
	            IsForeignKey = true,
	            MaxLength = 0,
	            DefaultSetting = null,
	            IsReadOnly = false
            });
        
            // Same metadata as IdFilterFunction: nullable Int64 foreign key.
            Columns.Add(new DatabaseColumn("IdResultCalculationFunction", this) { 
	            IsPrimaryKey = false, 
	            DataType = DbType.Int64, 
	            IsNullable = true, 
	            AutoIncrement = false,
	            IsForeignKey = true,
	            MaxLength = 0,
	            DefaultSetting = null,
	            IsReadOnly = false
            });
        
            // Nullable DateTime, unlike the audit timestamps, so a row can exist without a
            // publication date.
            Columns.Add(new DatabaseColumn("PublicationDate", this) { 
	            IsPrimaryKey = false, 
	            DataType = DbType.DateTime, 
	            IsNullable = true, 
	            AutoIncrement = false,
	            IsForeignKey = false,
	            MaxLength = 0,
	            DefaultSetting = null,
	            IsReadOnly = false
            });
        
            // Required Int32 with no default setting, so the caller must supply a status.
            // OldStatus below has the same type but a default of 0.
            Columns.Add(new DatabaseColumn("Status", this) { 
	            IsPrimaryKey = false, 
	            DataType = DbType.Int32, 
	            IsNullable = false, 
	            AutoIncrement = false,
	            IsForeignKey = false,
	            MaxLength = 0,
	            DefaultSetting = null,
	            IsReadOnly = false
            });
        
            // Int64 with DefaultSetting 0, one of three columns here with a numeric default; the
            // others are IsAllowReuseCalibration and OldStatus.
            Columns.Add(new DatabaseColumn("Version", this) { 
	            IsPrimaryKey = false, 
	            DataType = DbType.Int64, 
	            IsNullable = false, 
	            AutoIncrement = false,
	            IsForeignKey = false,
	            MaxLength = 0,
	            DefaultSetting = 0,
	            IsReadOnly = false
            });
        
            // Stored as an Int32 rather than a boolean type, defaulting to 0, so callers read and
            // write it as an integer.
            Columns.Add(new DatabaseColumn("IsAllowReuseCalibration", this) { 
	            IsPrimaryKey = false, 
	            DataType = DbType.Int32, 
	            IsNullable = false, 
	            AutoIncrement = false,
	            IsForeignKey = false,
	            MaxLength = 0,
	            DefaultSetting = 0,
	            IsReadOnly = false
            });
        
            // The four audit columns are non-nullable with no default, as in the other tables, so
            // their values come from the caller.
            Columns.Add(new DatabaseColumn("CreatedOn", this) { 
	            IsPrimaryKey = false, 
	            DataType = DbType.DateTime, 
	            IsNullable = false, 
	            AutoIncrement = false,
	            IsForeignKey = false,
	            MaxLength = 0,
	            DefaultSetting = null,
	            IsReadOnly = false
            });
        
            Columns.Add(new DatabaseColumn("ModifiedOn", this) { 
	            IsPrimaryKey = false, 
	            DataType = DbType.DateTime, 
	            IsNullable = false, 
	            AutoIncrement = false,
	            IsForeignKey = false,
	            MaxLength = 0,
	            DefaultSetting = null,
	            IsReadOnly = false
            });
        
            Columns.Add(new DatabaseColumn("CreatedBy", this) { 
	            IsPrimaryKey = false, 
	            DataType = DbType.StringFixedLength, 
	            IsNullable = false, 
	            AutoIncrement = false,
	            IsForeignKey = false,
	            MaxLength = 255,
	            DefaultSetting = null,
	            IsReadOnly = false
            });
        
            Columns.Add(new DatabaseColumn("ModifiedBy", this) { 
	            IsPrimaryKey = false, 
	            DataType = DbType.StringFixedLength, 
	            IsNullable = false, 
	            AutoIncrement = false,
	            IsForeignKey = false,
	            MaxLength = 255,
	            DefaultSetting = null,
	            IsReadOnly = false
            });
        
            // Nullable fixed-length string of up to 255 characters. It is the only string column
            // in this table whose DefaultSetting is not null.
            Columns.Add(new DatabaseColumn("PrintTemplateFilePath", this) { 
	            IsPrimaryKey = false, 
	            DataType = DbType.StringFixedLength, 
	            IsNullable = true, 
	            AutoIncrement = false,
	            IsForeignKey = false,
	            MaxLength = 255,
	            DefaultSetting = @"",
	            IsReadOnly = false
            });
        
            // Added after PrintTemplateFilePath, so it is last in the Columns order. It is a
            // required Int32 with DefaultSetting 0.
            Columns.Add(new DatabaseColumn("OldStatus", this) { 
	            IsPrimaryKey = false, 
	            DataType = DbType.Int32, 
	            IsNullable = false, 
	            AutoIncrement = false,
	            IsForeignKey = false,
	            MaxLength = 0,
	            DefaultSetting = 0,
	            IsReadOnly = false
            });
        }
        /// <summary>
        /// Static copy of the name given to the base constructor; keep both identical.
        /// </summary>
        public static string TableName { get { return "Methodics"; } }
        /// <summary>
        /// Reads the column registered in the constructor. It works only on an instance whose
        /// constructor has filled Columns.
        /// </summary>
        public  IColumn Id {
            get { return GetColumn("Id"); }
        }
                             
        public static string IdColumn { get { return "Id"; } }
        /// <summary>
        /// Qualified names quote schema, table and column separately with backticks and join them
        /// with dots.
        /// </summary>
        public static string IdColumnQualifiedName { get { return "`ROTOR_DB_dbo`.`Methodics`.`Id`"; } }
                              
        public  IColumn Name {
            get { return GetColumn("Name"); }
        }
                             
        public static string NameColumn { get { return "Name"; } }
        public static string NameColumnQualifiedName { get { return "`ROTOR_DB_dbo`.`Methodics`.`Name`"; } }
                              
        public  IColumn ShortName {
            get { return GetColumn("ShortName"); }
        }
                             
        public static string ShortNameColumn { get { return "ShortName"; } }
        public static string ShortNameColumnQualifiedName { get { return "`ROTOR_DB_dbo`.`Methodics`.`ShortName`"; } }
                              
        public  IColumn Description {
            get { return GetColumn("Description"); }
        }
                             
        public static string DescriptionColumn { get { return "Description"; } }
        public static string DescriptionColumnQualifiedName { get { return "`ROTOR_DB_dbo`.`Methodics`.`Description`"; } }
                              
        public  IColumn Code {
            get { return GetColumn("Code"); }
        }
                             
        public static string CodeColumn { get { return "Code"; } }
        public static string CodeColumnQualifiedName { get { return "`ROTOR_DB_dbo`.`Methodics`.`Code`"; } }
                              
        /// <summary>
        /// Returns the metadata for the required group reference; the name string must match the
        /// Add call exactly.
        /// </summary>
        public  IColumn IdGroup {
            get { return GetColumn("IdGroup"); }
        }
                             
        public static string IdGroupColumn { get { return "IdGroup"; } }
        public static string IdGroupColumnQualifiedName { get { return "`ROTOR_DB_dbo`.`Methodics`.`IdGroup`"; } }
                              
        /// <summary>
        /// Getter for the required IdCompatibility column, resolved by name like every other getter
        /// here.
        /// </summary>
        public  IColumn IdCompatibility {
            get { return GetColumn("IdCompatibility"); }
        }
                             
        public static string IdCompatibilityColumn { get { return "IdCompatibility"; } }
        public static string IdCompatibilityColumnQualifiedName { get { return "`ROTOR_DB_dbo`.`Methodics`.`IdCompatibility`"; } }
                              
        public  IColumn IdDeviceModel {
            get { return GetColumn("IdDeviceModel"); }
        }
                             
        public static string IdDeviceModelColumn { get { return "IdDeviceModel"; } }
        public static string IdDeviceModelColumnQualifiedName { get { return "`ROTOR_DB_dbo`.`Methodics`.`IdDeviceModel`"; } }
                              
        public  IColumn IdLastUsedSerie {
            get { return GetColumn("IdLastUsedSerie"); }
        }
                             
        public static string IdLastUsedSerieColumn { get { return "IdLastUsedSerie"; } }
        public static string IdLastUsedSerieColumnQualifiedName { get { return "`ROTOR_DB_dbo`.`Methodics`.`IdLastUsedSerie`"; } }
                              
        public  IColumn IdFilterFunction {
            get { return GetColumn("IdFilterFunction"); }
        }
                             
        public static string IdFilterFunctionColumn { get { return "IdFilterFunction"; } }
        public static string IdFilterFunctionColumnQualifiedName { get { return "`ROTOR_DB_dbo`.`Methodics`.`IdFilterFunction`"; } }
                              
        public  IColumn IdResultCalculationFunction {
            get { return GetColumn("IdResultCalculationFunction"); }
        }
                             
        public static string IdResultCalculationFunctionColumn { get { return "IdResultCalculationFunction"; } }
        public static string IdResultCalculationFunctionColumnQualifiedName { get { return "`ROTOR_DB_dbo`.`Methodics`.`IdResultCalculationFunction`"; } }
                              
        public  IColumn PublicationDate {
            get { return GetColumn("PublicationDate"); }
        }
                             
        public static string PublicationDateColumn { get { return "PublicationDate"; } }
        public static string PublicationDateColumnQualifiedName { get { return "`ROTOR_DB_dbo`.`Methodics`.`PublicationDate`"; } }
                              
        public  IColumn Status {
            get { return GetColumn("Status"); }
        }
                             
        public static string StatusColumn { get { return "Status"; } }
        public static string StatusColumnQualifiedName { get { return "`ROTOR_DB_dbo`.`Methodics`.`Status`"; } }
                              
        public  IColumn Version {
            get { return GetColumn("Version"); }
        }
                             
        public static string VersionColumn { get { return "Version"; } }
        public static string VersionColumnQualifiedName { get { return "`ROTOR_DB_dbo`.`Methodics`.`Version`"; } }
                              
        /// <summary>
        /// Gives the Int32 column metadata; callers should not expect a boolean DbType from it.
        /// </summary>
        public  IColumn IsAllowReuseCalibration {
            get { return GetColumn("IsAllowReuseCalibration"); }
        }
                             
        public static string IsAllowReuseCalibrationColumn { get { return "IsAllowReuseCalibration"; } }
        public static string IsAllowReuseCalibrationColumnQualifiedName { get { return "`ROTOR_DB_dbo`.`Methodics`.`IsAllowReuseCalibration`"; } }
                              
        public  IColumn CreatedOn {
            get { return GetColumn("CreatedOn"); }
        }
                             
        public static string CreatedOnColumn { get { return "CreatedOn"; } }
        public static string CreatedOnColumnQualifiedName { get { return "`ROTOR_DB_dbo`.`Methodics`.`CreatedOn`"; } }
                              
        public  IColumn ModifiedOn {
            get { return GetColumn("ModifiedOn"); }
        }
                             
        public static string ModifiedOnColumn { get { return "ModifiedOn"; } }
        public static string ModifiedOnColumnQualifiedName { get { return "`ROTOR_DB_dbo`.`Methodics`.`ModifiedOn`"; } }
                              
        public  IColumn CreatedBy {
            get { return GetColumn("CreatedBy"); }
        }
                             
        public static string CreatedByColumn { get { return "CreatedBy"; } }
        public static string CreatedByColumnQualifiedName { get { return "`ROTOR_DB_dbo`.`Methodics`.`CreatedBy`"; } }
                              
        public  IColumn ModifiedBy {
            get { return GetColumn("ModifiedBy"); }
        }
                             
        public static string ModifiedByColumn { get { return "ModifiedBy"; } }
        public static string ModifiedByColumnQualifiedName { get { return "`ROTOR_DB_dbo`.`Methodics`.`ModifiedBy`"; } }
                              
        public  IColumn PrintTemplateFilePath {
            get { return GetColumn("PrintTemplateFilePath"); }
        }
                             
        public static string PrintTemplateFilePathColumn { get { return "PrintTemplateFilePath"; } }
        /// <summary>
        /// Bare and qualified names for the print template path follow the same pattern as every
        /// other column.
        /// </summary>
        public static string PrintTemplateFilePathColumnQualifiedName { get { return "`ROTOR_DB_dbo`.`Methodics`.`PrintTemplateFilePath`"; } }
                              
        public  IColumn OldStatus {
            get { return GetColumn("OldStatus"); }
        }
                             
        /// <summary>
        /// Final static name; all 21 columns have the same trio of getter, bare name and qualified
        /// name.
        /// </summary>
        public static string OldStatusColumn { get { return "OldStatus"; } }
        public static string OldStatusColumnQualifiedName { get { return "`ROTOR_DB_dbo`.`Methodics`.`OldStatus`"; } }
                              
            }
}

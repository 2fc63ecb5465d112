/*
 * Describes the MethodicGroups table to SubSonic's schema layer. The constructor sets the entity
 * class name and schema, then registers six columns: an auto-increment Int64 key, a required Name,
 * and four required audit columns. Instance properties read those columns back by name through
 * GetColumn, and static properties give bare and backtick-quoted qualified names without an
 * instance. The same name strings appear in Columns.Add, GetColumn and the static properties, so
 * they must stay in step.
 */
using System;
using SubSonic.Schema;
using SubSonic.DataProviders;
using System.Data;

namespace DataAccess.Entities{
/// <summary>
/// Table: MethodicGroups
/// Primary Key: Id
/// </summary>

    public class MethodicGroupsTable: DatabaseTable {
        
        /// <summary>
        /// Delegates with a null provider so that both constructors produce the same column list.
        /// </summary>
        public MethodicGroupsTable():this(null) {}    
    
        /// <summary>
        /// Hands the table name and provider to DatabaseTable, then sets the class and schema names
        /// before adding the columns in order.
        /// </summary>
        public MethodicGroupsTable(IDataProvider provider):base("MethodicGroups",provider){
        ClassName = "MethodicGroup";
        SchemaName = "ROTOR_DB_dbo";
            // Primary key and auto-increment, Int64, and not nullable. It is also flagged as a
            // foreign key, as the Id columns of the other tables here are.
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
        
            // Unlike MethodicCompatibilities, Name is non-nullable here, so every group row needs
            // a name of at most 255 characters.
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
        
            // CreatedOn, ModifiedOn, CreatedBy and ModifiedBy are all non-nullable with no default
            // setting, so their values must come from the caller.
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
        }
        /// <summary>
        /// Must equal the name passed to the base constructor, since static callers use this string
        /// in place of an instance.
        /// </summary>
        public static string TableName { get { return "MethodicGroups"; } }
        public  IColumn Id {
            get { return GetColumn("Id"); }
        }
                             
        public static string IdColumn { get { return "Id"; } }
        /// <summary>
        /// The schema part repeats the SchemaName set in the constructor; changing one without the
        /// other makes qualified names point elsewhere.
        /// </summary>
        public static string IdColumnQualifiedName { get { return "`ROTOR_DB_dbo`.`MethodicGroups`.`Id`"; } }
                              
        public  IColumn Name {
            get { return GetColumn("Name"); }
        }
                             
        public static string NameColumn { get { return "Name"; } }
        public static string NameColumnQualifiedName { get { return "`ROTOR_DB_dbo`.`MethodicGroups`.`Name`"; } }
                              
        public  IColumn CreatedOn {
            get { return GetColumn("CreatedOn"); }
        }
                             
        public static string CreatedOnColumn { get { return "CreatedOn"; } }
        public static string CreatedOnColumnQualifiedName { get { return "`ROTOR_DB_dbo`.`MethodicGroups`.`CreatedOn`"; } }
                              
        public  IColumn ModifiedOn {
            get { return GetColumn("ModifiedOn"); }
        }
                             
        public static string ModifiedOnColumn { get { return "ModifiedOn"; } }
        public static string ModifiedOnColumnQualifiedName { get { return "`ROTOR_DB_dbo`.`MethodicGroups`.`ModifiedOn`"; } }
                              
        public  IColumn CreatedBy {
            get { return GetColumn("CreatedBy"); }
        }
                             
        public static string CreatedByColumn { get { return "CreatedBy"; } }
        public static string CreatedByColumnQualifiedName { get { return "`ROTOR_DB_dbo`.`MethodicGroups`.`CreatedBy`"; } }
                              
        public  IColumn ModifiedBy {
            get { return GetColumn("ModifiedBy"); }
        }
                             
        public static string ModifiedByColumn { get { return "ModifiedBy"; } }
        /// <summary>
        /// Last qualified name. Each of the six columns has a matching IColumn getter, bare-name
        /// string and qualified-name string.
        /// </summary>
        public static string ModifiedByColumnQualifiedName { get { return "`ROTOR_DB_dbo`.`MethodicGroups`.`ModifiedBy`"; } }
                              
            }
}

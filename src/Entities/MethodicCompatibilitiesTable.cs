/*
 * Describes the MethodicCompatibilities table to SubSonic's schema layer. The constructor names
 * the entity class and schema, then registers seven columns on the inherited Columns list, each
 * with its type, nullability, key flags, length and default. The instance properties fetch those
 * registered columns back by name through GetColumn, so they only work on a constructed table. The
 * static string properties return bare and backtick-quoted qualified names without needing an
 * instance. Each column name is written out separately in Columns.Add, GetColumn and the static
 * properties, so a rename has to touch every copy.
 */
using System;
using SubSonic.Schema;
using SubSonic.DataProviders;
using System.Data;

namespace DataAccess.Entities{
/// <summary>
/// Table: MethodicCompatibilities
/// Primary Key: Id
/// </summary>

    public class MethodicCompatibilitiesTable: DatabaseTable {
        
        /// <summary>
        /// Chains to the provider constructor with a null provider, so both constructors set the
        /// same class name and schema and build the same column list.
        /// </summary>
        public MethodicCompatibilitiesTable():this(null) {}    
    
        /// <summary>
        /// Passes the table name and provider to DatabaseTable, then fills Columns in the order of
        /// the Add calls below. Every instance property on this class depends on that list being
        /// filled here.
        /// </summary>
        public MethodicCompatibilitiesTable(IDataProvider provider):base("MethodicCompatibilities",provider){
        ClassName = "MethodicCompatibility";
        // The static qualified-name properties hard-code this schema name instead of reading
        // SchemaName, so the two must be changed together.
        SchemaName = "ROTOR_DB_dbo";
            // Id is the only primary key and the only auto-increment column in this table.
            // MaxLength 0 is used for every numeric and date column in the list.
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
        
            // Name is the one column here that is marked nullable, so a compatibility row may have
            // no name. String columns here are fixed-length with MaxLength 255.
            Columns.Add(new DatabaseColumn("Name", this) { 
	            IsPrimaryKey = false, 
	            DataType = DbType.StringFixedLength, 
	            IsNullable = true, 
	            AutoIncrement = false,
	            IsForeignKey = false,
	            MaxLength = 255,
	            DefaultSetting = null,
	            IsReadOnly = false
            });
        
            // Non-nullable foreign-key column with no default setting, so a row described by this
            // metadata must carry a value for it.
            Columns.Add(new DatabaseColumn("IdAnalisysTemplate", this) { 
	            IsPrimaryKey = false, 
	            DataType = DbType.Int64, 
	            IsNullable = false, 
	            AutoIncrement = false,
	            IsForeignKey = true,
	            MaxLength = 0,
	            DefaultSetting = null,
	            IsReadOnly = false
            });
        
            // The four audit columns that follow are all non-nullable and have a null
            // DefaultSetting, so callers must supply creation and modification times and user
            // names themselves.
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
        /// Static counterpart of the table name given to the base constructor; the two strings must
        /// stay identical.
        /// </summary>
        public static string TableName { get { return "MethodicCompatibilities"; } }
        /// <summary>
        /// Looks up the column registered in the constructor by its exact name. A name that differs
        /// from the one passed to Columns.Add would make the lookup target a different column or
        /// none.
        /// </summary>
        public  IColumn Id {
            get { return GetColumn("Id"); }
        }
                             
        public static string IdColumn { get { return "Id"; } }
        /// <summary>
        /// Backtick-quoted schema.table.column form, for use in query text where the bare column
        /// name could clash with another table.
        /// </summary>
        public static string IdColumnQualifiedName { get { return "`ROTOR_DB_dbo`.`MethodicCompatibilities`.`Id`"; } }
                              
        public  IColumn Name {
            get { return GetColumn("Name"); }
        }
                             
        public static string NameColumn { get { return "Name"; } }
        public static string NameColumnQualifiedName { get { return "`ROTOR_DB_dbo`.`MethodicCompatibilities`.`Name`"; } }
                              
        public  IColumn IdAnalisysTemplate {
            get { return GetColumn("IdAnalisysTemplate"); }
        }
                             
        public static string IdAnalisysTemplateColumn { get { return "IdAnalisysTemplate"; } }
        public static string IdAnalisysTemplateColumnQualifiedName { get { return "`ROTOR_DB_dbo`.`MethodicCompatibilities`.`IdAnalisysTemplate`"; } }
                              
        public  IColumn CreatedOn {
            get { return GetColumn("CreatedOn"); }
        }
                             
        public static string CreatedOnColumn { get { return "CreatedOn"; } }
        public static string CreatedOnColumnQualifiedName { get { return "`ROTOR_DB_dbo`.`MethodicCompatibilities`.`CreatedOn`"; } }
                              
        public  IColumn ModifiedOn {
            get { return GetColumn("ModifiedOn"); }
        }
                             
        public static string ModifiedOnColumn { get { return "ModifiedOn"; } }
        public static string ModifiedOnColumnQualifiedName { get { return "`ROTOR_DB_dbo`.`MethodicCompatibilities`.`ModifiedOn`"; } }
                              
        public  IColumn CreatedBy {
            get { return GetColumn("CreatedBy"); }
        }
                             
        public static string CreatedByColumn { get { return "CreatedBy"; } }
        /// <summary>
        /// As with every pair here, the bare name matches the string used in Columns.Add and
        /// GetColumn.
        /// </summary>
        public static string CreatedByColumnQualifiedName { get { return "`ROTOR_DB_dbo`.`MethodicCompatibilities`.`CreatedBy`"; } }
                              
        public  IColumn ModifiedBy {
            get { return GetColumn("ModifiedBy"); }
        }
                             
        public static string ModifiedByColumn { get { return "ModifiedBy"; } }
        public static string ModifiedByColumnQualifiedName { get { return "`ROTOR_DB_dbo`.`MethodicCompatibilities`.`ModifiedBy`"; } }
                              
            }
}

/*
 * Describes the Graphs table of the ROTOR_DB_dbo schema as SubSonic metadata, built the same way
 * as the components table. The constructor registers eight columns in Columns, instance properties
 * look them up again by name with GetColumn, and static properties give raw and backtick-qualified
 * column names for SQL text. The name literals are repeated across the constructor, the getters
 * and the static strings, so they must be changed together.
 */
using System;
using SubSonic.Schema;
using SubSonic.DataProviders;
using System.Data;

namespace DataAccess.Entities{
/// <summary>
/// Table: Graphs
/// Primary Key: Id
/// </summary>

    public class GraphsTable: DatabaseTable {
        
        /// <summary>
        /// The parameterless form forwards null as the provider; the column list is the same either
        /// way.
        /// </summary>
        public GraphsTable():this(null) {}    
    
        /// <summary>
        /// Sets ClassName to the singular entity name and SchemaName to the schema that also
        /// prefixes each qualified name below.
        /// </summary>
        public GraphsTable(IDataProvider provider):base("Graphs",provider){
        ClassName = "Graph";
        SchemaName = "ROTOR_DB_dbo";
            // Id is the Int64 primary key, the type that GraphComponentsTable.IdGraph matches. It
            // is also flagged as a foreign key and is not flagged AutoIncrement.
            Columns.Add(new DatabaseColumn("Id", this) { 
	            IsPrimaryKey = true, 
	            DataType = DbType.Int64, 
	            IsNullable = false, 
	            AutoIncrement = false,
	            IsForeignKey = true,
	            MaxLength = 0,
	            DefaultSetting = null,
	            IsReadOnly = false
            });
        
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
        
            // IdMethodic is a non-nullable Int64 foreign-key column, so the metadata requires
            // every graph row to carry one.
            Columns.Add(new DatabaseColumn("IdMethodic", this) { 
	            IsPrimaryKey = false, 
	            DataType = DbType.Int64, 
	            IsNullable = false, 
	            AutoIncrement = false,
	            IsForeignKey = true,
	            MaxLength = 0,
	            DefaultSetting = null,
	            IsReadOnly = false
            });
        
            // Like Name, Designation is non-nullable fixed-length text of up to 255 characters
            // with no default.
            Columns.Add(new DatabaseColumn("Designation", this) { 
	            IsPrimaryKey = false, 
	            DataType = DbType.StringFixedLength, 
	            IsNullable = false, 
	            AutoIncrement = false,
	            IsForeignKey = false,
	            MaxLength = 255,
	            DefaultSetting = null,
	            IsReadOnly = false
            });
        
            // The audit columns mirror those of GraphComponents: two DateTime and two text
            // columns, none nullable and none with a DefaultSetting.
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
        /// Must equal the literal given to the base constructor.
        /// </summary>
        public static string TableName { get { return "Graphs"; } }
        public  IColumn Id {
            get { return GetColumn("Id"); }
        }
                             
        public static string IdColumn { get { return "Id"; } }
        public static string IdColumnQualifiedName { get { return "`ROTOR_DB_dbo`.`Graphs`.`Id`"; } }
                              
        public  IColumn Name {
            get { return GetColumn("Name"); }
        }
                             
        public static string NameColumn { get { return "Name"; } }
        public static string NameColumnQualifiedName { get { return "`ROTOR_DB_dbo`.`Graphs`.`Name`"; } }
                              
        /// <summary>
        /// Returns the IdMethodic column definition registered in the constructor, for callers that
        /// need the IColumn object rather than its name.
        /// </summary>
        public  IColumn IdMethodic {
            get { return GetColumn("IdMethodic"); }
        }
                             
        public static string IdMethodicColumn { get { return "IdMethodic"; } }
        /// <summary>
        /// The schema and backtick quoting are fixed in the string, so it does not follow
        /// SchemaName if that property is changed.
        /// </summary>
        public static string IdMethodicColumnQualifiedName { get { return "`ROTOR_DB_dbo`.`Graphs`.`IdMethodic`"; } }
                              
        public  IColumn Designation {
            get { return GetColumn("Designation"); }
        }
                             
        public static string DesignationColumn { get { return "Designation"; } }
        public static string DesignationColumnQualifiedName { get { return "`ROTOR_DB_dbo`.`Graphs`.`Designation`"; } }
                              
        public  IColumn CreatedOn {
            get { return GetColumn("CreatedOn"); }
        }
                             
        public static string CreatedOnColumn { get { return "CreatedOn"; } }
        public static string CreatedOnColumnQualifiedName { get { return "`ROTOR_DB_dbo`.`Graphs`.`CreatedOn`"; } }
                              
        public  IColumn CreatedBy {
            get { return GetColumn("CreatedBy"); }
        }
                             
        public static string CreatedByColumn { get { return "CreatedBy"; } }
        public static string CreatedByColumnQualifiedName { get { return "`ROTOR_DB_dbo`.`Graphs`.`CreatedBy`"; } }
                              
        public  IColumn ModifiedOn {
            get { return GetColumn("ModifiedOn"); }
        }
                             
        public static string ModifiedOnColumn { get { return "ModifiedOn"; } }
        public static string ModifiedOnColumnQualifiedName { get { return "`ROTOR_DB_dbo`.`Graphs`.`ModifiedOn`"; } }
                              
        public  IColumn ModifiedBy {
            get { return GetColumn("ModifiedBy"); }
        }
                             
        public static string ModifiedByColumn { get { return "ModifiedBy"; } }
        /// <summary>
        /// This is the last column. A new column needs a Columns.Add above and a matching getter,
        /// name property and qualified-name property here.
        /// </summary>
        public static string ModifiedByColumnQualifiedName { get { return "`ROTOR_DB_dbo`.`Graphs`.`ModifiedBy`"; } }
            }
}

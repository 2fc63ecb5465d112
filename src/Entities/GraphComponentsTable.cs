/*
 * Describes the GraphComponents table in the ROTOR_DB_dbo schema as SubSonic metadata. The
 * constructor fills the inherited Columns collection with twelve column definitions, and each
 * instance property fetches one of them back by name through GetColumn. Static properties give the
 * bare column names and backtick-quoted schema.table.column strings for code that builds SQL text
 * without an instance. The lookups are by name, so the literal passed to each DatabaseColumn, the
 * GetColumn argument, the static name and the qualified name must stay in step; renaming a column
 * means editing all four.
 */
using System;
using SubSonic.Schema;
using SubSonic.DataProviders;
using System.Data;

namespace DataAccess.Entities{
/// <summary>
/// Table: GraphComponents
/// Primary Key: Id
/// </summary>

    public class GraphComponentsTable: DatabaseTable {
        
        /// <summary>
        /// Chains to the provider constructor with null, so both constructors build the same column
        /// list and differ only in the provider handed to the base class.
        /// </summary>
        public GraphComponentsTable():this(null) {}    
    
        /// <summary>
        /// Passes the table name to the base class, then sets ClassName to the singular entity
        /// name. It also sets SchemaName, the schema that reappears, hard-coded, inside every
        /// qualified-name string below.
        /// </summary>
        public GraphComponentsTable(IDataProvider provider):base("GraphComponents",provider){
        ClassName = "GraphComponent";
        SchemaName = "ROTOR_DB_dbo";
            // Id is the primary key and is also flagged as a foreign key. It is not flagged
            // AutoIncrement, so nothing in this metadata marks its value as generated by the
            // database.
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
        
            // Text columns are DbType.StringFixedLength with MaxLength 255. The numeric and date
            // columns below carry MaxLength 0, where a length does not apply.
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
        
            Columns.Add(new DatabaseColumn("Color", this) { 
	            IsPrimaryKey = false, 
	            DataType = DbType.StringFixedLength, 
	            IsNullable = false, 
	            AutoIncrement = false,
	            IsForeignKey = false,
	            MaxLength = 255,
	            DefaultSetting = null,
	            IsReadOnly = false
            });
        
            // Type, DashType and Thickness are non-nullable Int32 columns. This metadata places no
            // range or allowed set of values on them.
            Columns.Add(new DatabaseColumn("Type", this) { 
	            IsPrimaryKey = false, 
	            DataType = DbType.Int32, 
	            IsNullable = false, 
	            AutoIncrement = false,
	            IsForeignKey = false,
	            MaxLength = 0,
	            DefaultSetting = null,
	            IsReadOnly = false
            });
        
            // IdGraph is a non-nullable Int64 foreign-key column, the same type as GraphsTable.Id,
            // so the metadata requires every component row to carry a value for it.
            Columns.Add(new DatabaseColumn("IdGraph", this) { 
	            IsPrimaryKey = false, 
	            DataType = DbType.Int64, 
	            IsNullable = false, 
	            AutoIncrement = false,
	            IsForeignKey = true,
	            MaxLength = 0,
	            DefaultSetting = null,
	            IsReadOnly = false
            });
        
            Columns.Add(new DatabaseColumn("DashType", this) { 
	            IsPrimaryKey = false, 
	            DataType = DbType.Int32, 
	            IsNullable = false, 
	            AutoIncrement = false,
	            IsForeignKey = false,
	            MaxLength = 0,
	            DefaultSetting = null,
	            IsReadOnly = false
            });
        
            Columns.Add(new DatabaseColumn("Thickness", this) { 
	            IsPrimaryKey = false, 
	            DataType = DbType.Int32, 
	            IsNullable = false, 
	            AutoIncrement = false,
	            IsForeignKey = false,
	            MaxLength = 0,
	            DefaultSetting = null,
	            IsReadOnly = false
            });
        
            // The four audit columns CreatedOn, CreatedBy, ModifiedOn and ModifiedBy are all
            // non-nullable with DefaultSetting null. Nothing in this table definition fills them
            // in.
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
        /// Repeats the literal given to the base constructor; the two must stay equal.
        /// </summary>
        public static string TableName { get { return "GraphComponents"; } }
        /// <summary>
        /// Each instance column property calls GetColumn with the same literal used when the column
        /// was added in the constructor. A name here that differs from the constructor's would not
        /// match the added column.
        /// </summary>
        public  IColumn Id {
            get { return GetColumn("Id"); }
        }
                             
        public static string IdColumn { get { return "Id"; } }
        /// <summary>
        /// The qualified names are fixed strings with the schema and backtick quoting baked in.
        /// They do not follow SchemaName or the provider at runtime, so a schema or table rename
        /// must be repeated in each one.
        /// </summary>
        public static string IdColumnQualifiedName { get { return "`ROTOR_DB_dbo`.`GraphComponents`.`Id`"; } }
                              
        public  IColumn Name {
            get { return GetColumn("Name"); }
        }
                             
        public static string NameColumn { get { return "Name"; } }
        public static string NameColumnQualifiedName { get { return "`ROTOR_DB_dbo`.`GraphComponents`.`Name`"; } }
                              
        public  IColumn Designation {
            get { return GetColumn("Designation"); }
        }
                             
        public static string DesignationColumn { get { return "Designation"; } }
        public static string DesignationColumnQualifiedName { get { return "`ROTOR_DB_dbo`.`GraphComponents`.`Designation`"; } }
                              
        public  IColumn Color {
            get { return GetColumn("Color"); }
        }
                             
        public static string ColorColumn { get { return "Color"; } }
        public static string ColorColumnQualifiedName { get { return "`ROTOR_DB_dbo`.`GraphComponents`.`Color`"; } }
                              
        public  IColumn Type {
            get { return GetColumn("Type"); }
        }
                             
        public static string TypeColumn { get { return "Type"; } }
        public static string TypeColumnQualifiedName { get { return "`ROTOR_DB_dbo`.`GraphComponents`.`Type`"; } }
                              
        public  IColumn IdGraph {
            get { return GetColumn("IdGraph"); }
        }
                             
        public static string IdGraphColumn { get { return "IdGraph"; } }
        public static string IdGraphColumnQualifiedName { get { return "`ROTOR_DB_dbo`.`GraphComponents`.`IdGraph`"; } }
                              
        public  IColumn DashType {
            get { return GetColumn("DashType"); }
        }
                             
        public static string DashTypeColumn { get { return "DashType"; } }
        public static string DashTypeColumnQualifiedName { get { return "`ROTOR_DB_dbo`.`GraphComponents`.`DashType`"; } }
                              
        public  IColumn Thickness {
            get { return GetColumn("Thickness"); }
        }
                             
        public static string ThicknessColumn { get { return "Thickness"; } }
        public static string ThicknessColumnQualifiedName { get { return "`ROTOR_DB_dbo`.`GraphComponents`.`Thickness`"; } }
                              
        public  IColumn CreatedOn {
            get { return GetColumn("CreatedOn"); }
        }
                             
        public static string CreatedOnColumn { get { return "CreatedOn"; } }
        public static string CreatedOnColumnQualifiedName { get { return "`ROTOR_DB_dbo`.`GraphComponents`.`CreatedOn`"; } }
                              
        public  IColumn CreatedBy {
            get { return GetColumn("CreatedBy"); }
        }
                             
        public static string CreatedByColumn { get { return "CreatedBy"; } }
        public static string CreatedByColumnQualifiedName { get { return "`ROTOR_DB_dbo`.`GraphComponents`.`CreatedBy`"; } }
                              
        public  IColumn ModifiedOn {
            get { return GetColumn("ModifiedOn"); }
        }
                             
        public static string ModifiedOnColumn { get { return "ModifiedOn"; } }
        public static string ModifiedOnColumnQualifiedName { get { return "`ROTOR_DB_dbo`.`GraphComponents`.`ModifiedOn`"; } }
                              
        public  IColumn ModifiedBy {
            get { return GetColumn("ModifiedBy"); }
        }
                             
        public static string ModifiedByColumn { get { return "ModifiedBy"; } }
        /// <summary>
        /// ModifiedBy closes the list. Adding a column means one Columns.Add in the constructor
        /// plus a matching getter, name property and qualified-name property here.
        /// </summary>
        public static string ModifiedByColumnQualifiedName { get { return "`ROTOR_DB_dbo`.`GraphComponents`.`ModifiedBy`"; } }
            }
}

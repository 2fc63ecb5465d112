/*
 * Declares the ConfigurableParameters table for SubSonic. The constructor registers eleven columns
 * with their types, lengths, nullability and key flags on the DatabaseTable base, and the instance
 * IColumn accessors retrieve them by name. Static properties return the table name, bare column
 * names and backtick-quoted qualified names as literals, so they are usable without an instance.
 * All these strings duplicate one another by hand, so the constructor and the three properties per
 * column must be kept consistent when the schema changes.
 */
using System;
using System.Data;
using System.Data.Common;
using SubSonic;
using SubSonic.DataProviders;
using SubSonic.Schema;
namespace DataAccess.Entities{
    public class ConfigurableParametersTable: DatabaseTable {
        /// <summary>
        /// Passes null for the provider, leaving its meaning to the DatabaseTable base.
        /// </summary>
        public ConfigurableParametersTable() : this(null) {}
        
        /// <summary>
        /// The base receives the plural table name, which TableName repeats, while ClassName
        /// carries the singular entity name.
        /// </summary>
        public ConfigurableParametersTable(IDataProvider provider): base("ConfigurableParameters", provider) {
        
        ClassName = "ConfigurableParameter";
        SchemaName = "ROTOR_DB_dbo";
        // Id is a primary key without auto-increment and also flagged as a foreign key, so each
        // inserted row must bring its own value.
        Columns.Add(new DatabaseColumn("Id", this) {
            IsPrimaryKey = true, DataType = System.Data.DbType.Int64, IsNullable = false, AutoIncrement = false, IsForeignKey = true, MaxLength = 0, DefaultSetting = null , IsReadOnly = false
        });
        
        // Name and Designation are both required fixed-length strings limited to 50, so longer
        // text does not fit either column.
        Columns.Add(new DatabaseColumn("Name", this) {
            IsPrimaryKey = false, DataType = System.Data.DbType.StringFixedLength, IsNullable = false, AutoIncrement = false, IsForeignKey = false, MaxLength = 50, DefaultSetting = null , IsReadOnly = false
        });
        
        Columns.Add(new DatabaseColumn("Designation", this) {
            IsPrimaryKey = false, DataType = System.Data.DbType.StringFixedLength, IsNullable = false, AutoIncrement = false, IsForeignKey = false, MaxLength = 50, DefaultSetting = null , IsReadOnly = false
        });
        
        // Type is a required Int32 without a default, so inserts must set it explicitly.
        Columns.Add(new DatabaseColumn("Type", this) {
            IsPrimaryKey = false, DataType = System.Data.DbType.Int32, IsNullable = false, AutoIncrement = false, IsForeignKey = false, MaxLength = 0, DefaultSetting = null , IsReadOnly = false
        });
        
        // IdMethodic is a required Int64 foreign key, the same name and type used in
        // ChannelSettings.
        Columns.Add(new DatabaseColumn("IdMethodic", this) {
            IsPrimaryKey = false, DataType = System.Data.DbType.Int64, IsNullable = false, AutoIncrement = false, IsForeignKey = true, MaxLength = 0, DefaultSetting = null , IsReadOnly = false
        });
        
        // IsSerieValue is an Int32 with a declared default of 0, so readers work with integers
        // rather than a boolean.
        Columns.Add(new DatabaseColumn("IsSerieValue", this) {
            IsPrimaryKey = false, DataType = System.Data.DbType.Int32, IsNullable = false, AutoIncrement = false, IsForeignKey = false, MaxLength = 0, DefaultSetting =0, IsReadOnly = false
        });
        
        // Value is the only nullable column in this table, a fixed-length string of up to 255, so
        // readers must allow for a missing value.
        Columns.Add(new DatabaseColumn("Value", this) {
            IsPrimaryKey = false, DataType = System.Data.DbType.StringFixedLength, IsNullable = true, AutoIncrement = false, IsForeignKey = false, MaxLength = 255, DefaultSetting = null , IsReadOnly = false
        });
        
        // The audit columns that follow are non-nullable with no defaults, so callers supply both
        // timestamps and both author names.
        Columns.Add(new DatabaseColumn("CreatedOn", this) {
            IsPrimaryKey = false, DataType = System.Data.DbType.DateTime, IsNullable = false, AutoIncrement = false, IsForeignKey = false, MaxLength = 0, DefaultSetting = null , IsReadOnly = false
        });
        
        Columns.Add(new DatabaseColumn("ModifiedOn", this) {
            IsPrimaryKey = false, DataType = System.Data.DbType.DateTime, IsNullable = false, AutoIncrement = false, IsForeignKey = false, MaxLength = 0, DefaultSetting = null , IsReadOnly = false
        });
        
        Columns.Add(new DatabaseColumn("CreatedBy", this) {
            IsPrimaryKey = false, DataType = System.Data.DbType.StringFixedLength, IsNullable = false, AutoIncrement = false, IsForeignKey = false, MaxLength = 255, DefaultSetting = null , IsReadOnly = false
        });
        
        Columns.Add(new DatabaseColumn("ModifiedBy", this) {
            IsPrimaryKey = false, DataType = System.Data.DbType.StringFixedLength, IsNullable = false, AutoIncrement = false, IsForeignKey = false, MaxLength = 255, DefaultSetting = null , IsReadOnly = false
        });
        
        }
        
        
        public static string TableName {
            get {
                return "ConfigurableParameters";
            }
        }
        //columns
        
        public IColumn Id {
            get {
                return GetColumn("Id");
            }
        }
        
        
        public static string IdColumn {
            get {
                return "Id";
            }
        }
        
        public static string IdColumnQualifiedName {
            get {
                return "`ROTOR_DB_dbo`.`ConfigurableParameters`.`Id`";
            }
        }
        
        
        public IColumn Name {
            get {
                return GetColumn("Name");
            }
        }
        
        
        public static string NameColumn {
            get {
                return "Name";
            }
        }
        
        public static string NameColumnQualifiedName {
            get {
                return "`ROTOR_DB_dbo`.`ConfigurableParameters`.`Name`";
            }
        }
        
        
        public IColumn Designation {
            get {
                return GetColumn("Designation");
            }
        }
        
        
        public static string DesignationColumn {
            get {
                return "Designation";
            }
        }
        
        public static string DesignationColumnQualifiedName {
            get {
                return "`ROTOR_DB_dbo`.`ConfigurableParameters`.`Designation`";
            }
        }
        
        
        public IColumn Type {
            // Inside this class the simple name Type resolves to this property rather than
            // System.Type, so code added here that needs the framework type must write System.Type
            // in full.
            get {
                return GetColumn("Type");
            }
        }
        
        
        public static string TypeColumn {
            get {
                return "Type";
            }
        }
        
        public static string TypeColumnQualifiedName {
            get {
                return "`ROTOR_DB_dbo`.`ConfigurableParameters`.`Type`";
            }
        }
        
        
        public IColumn IdMethodic {
            get {
                return GetColumn("IdMethodic");
            }
        }
        
        
        public static string IdMethodicColumn {
            get {
                return "IdMethodic";
            }
        }
        
        public static string IdMethodicColumnQualifiedName {
            get {
                return "`ROTOR_DB_dbo`.`ConfigurableParameters`.`IdMethodic`";
            }
        }
        
        
        public IColumn IsSerieValue {
            get {
                return GetColumn("IsSerieValue");
            }
        }
        
        
        public static string IsSerieValueColumn {
            get {
                return "IsSerieValue";
            }
        }
        
        public static string IsSerieValueColumnQualifiedName {
            get {
                return "`ROTOR_DB_dbo`.`ConfigurableParameters`.`IsSerieValue`";
            }
        }
        
        
        public IColumn Value {
            get {
                return GetColumn("Value");
            }
        }
        
        
        public static string ValueColumn {
            get {
                return "Value";
            }
        }
        
        /// <summary>
        /// Example: this yields `ROTOR_DB_dbo`.`ConfigurableParameters`.`Value`, prefixed with
        /// schema and table so it cannot be confused with a column of the same name elsewhere.
        /// </summary>
        public static string ValueColumnQualifiedName {
            get {
                return "`ROTOR_DB_dbo`.`ConfigurableParameters`.`Value`";
            }
        }
        
        
        public IColumn CreatedOn {
            get {
                return GetColumn("CreatedOn");
            }
        }
        
        
        public static string CreatedOnColumn {
            get {
                return "CreatedOn";
            }
        }
        
        public static string CreatedOnColumnQualifiedName {
            get {
                return "`ROTOR_DB_dbo`.`ConfigurableParameters`.`CreatedOn`";
            }
        }
        
        
        public IColumn ModifiedOn {
            get {
                return GetColumn("ModifiedOn");
            }
        }
        
        
        public static string ModifiedOnColumn {
            get {
                return "ModifiedOn";
            }
        }
        
        public static string ModifiedOnColumnQualifiedName {
            get {
                return "`ROTOR_DB_dbo`.`ConfigurableParameters`.`ModifiedOn`";
            }
        }
        
        
        public IColumn CreatedBy {
            get {
                return GetColumn("CreatedBy");
            }
        }
        
        
        public static string CreatedByColumn {
            get {
                return "CreatedBy";
            }
        }
        
        public static string CreatedByColumnQualifiedName {
            get {
                return "`ROTOR_DB_dbo`.`ConfigurableParameters`.`CreatedBy`";
            }
        }
        
        
        public IColumn ModifiedBy {
            get {
                return GetColumn("ModifiedBy");
            }
        }
        
        
        public static string ModifiedByColumn {
            get {
                return "ModifiedBy";
            }
        }
        
        public static string ModifiedByColumnQualifiedName {
            get {
                // The ModifiedBy column closes the class, and a new column needs its own Add call
                // plus the three matching properties in this same pattern.
                return "`ROTOR_DB_dbo`.`ConfigurableParameters`.`ModifiedBy`";
            }
        }
        
    }
}

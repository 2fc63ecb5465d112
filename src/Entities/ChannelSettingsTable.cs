/*
 * Describes the ChannelSettings table to SubSonic's schema model. The constructor registers eight
 * column definitions on the DatabaseTable base, giving each its type, nullability, key flags and
 * length limit, and the instance IColumn properties later look those definitions up by name.
 * Static properties give the table name, each bare column name and a backtick-quoted
 * schema.table.column string, all usable without an instance. Every name is written out as a
 * separate literal, so renaming a column means editing the Add call, the lookup string and both
 * static strings together.
 */
using System;
using System.Data;
using System.Data.Common;
using SubSonic;
using SubSonic.DataProviders;
using SubSonic.Schema;
namespace DataAccess.Entities{
    public class ChannelSettingsTable: DatabaseTable {
        /// <summary>
        /// Chains to the provider overload with null; what a table without a provider does is left
        /// to the DatabaseTable base.
        /// </summary>
        public ChannelSettingsTable() : this(null) {}
        
        /// <summary>
        /// The plural name handed to the base is the table name and has to match the string
        /// TableName returns, while ClassName below holds the singular form.
        /// </summary>
        public ChannelSettingsTable(IDataProvider provider): base("ChannelSettings", provider) {
        
        ClassName = "ChannelSetting";
        SchemaName = "ROTOR_DB_dbo";
        // Id is the primary key, is also flagged as a foreign key and has AutoIncrement false, so
        // this metadata expects each new row to arrive with its Id already set.
        Columns.Add(new DatabaseColumn("Id", this) {
            IsPrimaryKey = true, DataType = System.Data.DbType.Int64, IsNullable = false, AutoIncrement = false, IsForeignKey = true, MaxLength = 0, DefaultSetting = null , IsReadOnly = false
        });
        
        Columns.Add(new DatabaseColumn("ChannelName", this) {
            IsPrimaryKey = false, DataType = System.Data.DbType.StringFixedLength, IsNullable = false, AutoIncrement = false, IsForeignKey = false, MaxLength = 50, DefaultSetting = null , IsReadOnly = false
        });
        
        // CalculationSettings is the only nullable column here and the only one typed String
        // rather than StringFixedLength, with a 65535 limit against the 50 or 255 of the other
        // text columns.
        Columns.Add(new DatabaseColumn("CalculationSettings", this) {
            IsPrimaryKey = false, DataType = System.Data.DbType.String, IsNullable = true, AutoIncrement = false, IsForeignKey = false, MaxLength = 65535, DefaultSetting = null , IsReadOnly = false
        });
        
        // IdMethodic is a non-nullable Int64 flagged as a foreign key, the same pairing
        // ConfigurableParameters uses for its column of that name.
        Columns.Add(new DatabaseColumn("IdMethodic", this) {
            IsPrimaryKey = false, DataType = System.Data.DbType.Int64, IsNullable = false, AutoIncrement = false, IsForeignKey = true, MaxLength = 0, DefaultSetting = null , IsReadOnly = false
        });
        
        // The four audit columns from here on are non-nullable and declare no default, so nothing
        // in this metadata fills them in and whatever writes rows must supply both timestamps and
        // both author strings.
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
                return "ChannelSettings";
            }
        }
        //columns
        
        public IColumn Id {
            // Resolves the column registered in the constructor by its name; the literal is a
            // plain string, so a typo here compiles and only shows up when the lookup runs.
            get {
                return GetColumn("Id");
            }
        }
        
        
        public static string IdColumn {
            get {
                return "Id";
            }
        }
        
        /// <summary>
        /// Qualified names are fixed backtick-quoted literals, so they do not follow changes to
        /// SchemaName or the table name and must be edited by hand alongside them.
        /// </summary>
        public static string IdColumnQualifiedName {
            get {
                return "`ROTOR_DB_dbo`.`ChannelSettings`.`Id`";
            }
        }
        
        
        public IColumn ChannelName {
            get {
                return GetColumn("ChannelName");
            }
        }
        
        
        public static string ChannelNameColumn {
            get {
                return "ChannelName";
            }
        }
        
        public static string ChannelNameColumnQualifiedName {
            get {
                return "`ROTOR_DB_dbo`.`ChannelSettings`.`ChannelName`";
            }
        }
        
        
        public IColumn CalculationSettings {
            get {
                return GetColumn("CalculationSettings");
            }
        }
        
        
        public static string CalculationSettingsColumn {
            get {
                return "CalculationSettings";
            }
        }
        
        /// <summary>
        /// Example: CalculationSettingsColumn yields just CalculationSettings, while this yields
        /// the schema- and table-prefixed form, which keeps columns such as Id or CreatedOn, found
        /// in every table here, distinct.
        /// </summary>
        public static string CalculationSettingsColumnQualifiedName {
            get {
                return "`ROTOR_DB_dbo`.`ChannelSettings`.`CalculationSettings`";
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
                return "`ROTOR_DB_dbo`.`ChannelSettings`.`IdMethodic`";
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
                return "`ROTOR_DB_dbo`.`ChannelSettings`.`CreatedOn`";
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
                return "`ROTOR_DB_dbo`.`ChannelSettings`.`ModifiedOn`";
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
                return "`ROTOR_DB_dbo`.`ChannelSettings`.`CreatedBy`";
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
                return "`ROTOR_DB_dbo`.`ChannelSettings`.`ModifiedBy`";
            }
        }
        
    }
}

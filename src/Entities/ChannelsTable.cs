/*
 * Builds SubSonic schema metadata for the Channels table. The constructor adds twelve column
 * definitions to the DatabaseTable base, and each instance IColumn property fetches one of them
 * back by name through GetColumn. Static members expose the table name, the bare column names and
 * backtick-quoted fully qualified names as constant strings that need no table object. Because
 * those strings are repeated by hand, the constructor, the accessors and the static names must be
 * changed in step whenever a column changes.
 */
using System;
using System.Data;
using System.Data.Common;
using SubSonic;
using SubSonic.DataProviders;
using SubSonic.Schema;
namespace DataAccess.Entities{
    public class ChannelsTable: DatabaseTable {
        /// <summary>
        /// Passes null for the provider and leaves its handling to the base class; nothing in this
        /// class checks for it.
        /// </summary>
        public ChannelsTable() : this(null) {}
        
        /// <summary>
        /// ClassName holds the singular entity name, while the plural given to the base is the
        /// table name and matches TableName.
        /// </summary>
        public ChannelsTable(IDataProvider provider): base("Channels", provider) {
        
        ClassName = "Channel";
        SchemaName = "ROTOR_DB_dbo";
        // As in the other tables, Id is a non-auto-increment primary key also flagged as a foreign
        // key, so callers provide its value.
        Columns.Add(new DatabaseColumn("Id", this) {
            IsPrimaryKey = true, DataType = System.Data.DbType.Int64, IsNullable = false, AutoIncrement = false, IsForeignKey = true, MaxLength = 0, DefaultSetting = null , IsReadOnly = false
        });
        
        Columns.Add(new DatabaseColumn("Name", this) {
            IsPrimaryKey = false, DataType = System.Data.DbType.StringFixedLength, IsNullable = false, AutoIncrement = false, IsForeignKey = false, MaxLength = 50, DefaultSetting = null , IsReadOnly = false
        });
        
        // IdReactionMix is required and flagged as a foreign key, whereas IdTestDetecting further
        // down is nullable and carries no foreign-key flag, so a channel row may lack it.
        Columns.Add(new DatabaseColumn("IdReactionMix", this) {
            IsPrimaryKey = false, DataType = System.Data.DbType.Int64, IsNullable = false, AutoIncrement = false, IsForeignKey = true, MaxLength = 0, DefaultSetting = null , IsReadOnly = false
        });
        
        // CalibrationPriority is a required Int32 with no declared default, so the metadata gives
        // inserts no fallback value for it.
        Columns.Add(new DatabaseColumn("CalibrationPriority", this) {
            IsPrimaryKey = false, DataType = System.Data.DbType.Int32, IsNullable = false, AutoIncrement = false, IsForeignKey = false, MaxLength = 0, DefaultSetting = null , IsReadOnly = false
        });
        
        // IsVKO is stored as an Int32 rather than a boolean type and declares a default setting of
        // 0, so code reading it works with integers.
        Columns.Add(new DatabaseColumn("IsVKO", this) {
            IsPrimaryKey = false, DataType = System.Data.DbType.Int32, IsNullable = false, AutoIncrement = false, IsForeignKey = false, MaxLength = 0, DefaultSetting =0, IsReadOnly = false
        });
        
        Columns.Add(new DatabaseColumn("CreatedOn", this) {
            IsPrimaryKey = false, DataType = System.Data.DbType.DateTime, IsNullable = false, AutoIncrement = false, IsForeignKey = false, MaxLength = 0, DefaultSetting = null , IsReadOnly = false
        });
        
        Columns.Add(new DatabaseColumn("ModifiedOn", this) {
            IsPrimaryKey = false, DataType = System.Data.DbType.DateTime, IsNullable = false, AutoIncrement = false, IsForeignKey = false, MaxLength = 0, DefaultSetting = null , IsReadOnly = false
        });
        
        // CreatedBy and ModifiedBy are fixed-length strings of up to 255, non-nullable and without
        // defaults, matching the audit columns of the other tables.
        Columns.Add(new DatabaseColumn("CreatedBy", this) {
            IsPrimaryKey = false, DataType = System.Data.DbType.StringFixedLength, IsNullable = false, AutoIncrement = false, IsForeignKey = false, MaxLength = 255, DefaultSetting = null , IsReadOnly = false
        });
        
        Columns.Add(new DatabaseColumn("ModifiedBy", this) {
            IsPrimaryKey = false, DataType = System.Data.DbType.StringFixedLength, IsNullable = false, AutoIncrement = false, IsForeignKey = false, MaxLength = 255, DefaultSetting = null , IsReadOnly = false
        });
        
        // The two binding columns are the only nullable text columns in this table and both
        // declare a default, so a missing binding may show up as null or as that default and
        // readers should allow for either.
        Columns.Add(new DatabaseColumn("ChannelBinding1", this) {
            IsPrimaryKey = false, DataType = System.Data.DbType.StringFixedLength, IsNullable = true, AutoIncrement = false, IsForeignKey = false, MaxLength = 255, DefaultSetting = @"", IsReadOnly = false
        });
        
        Columns.Add(new DatabaseColumn("ChannelBinding2", this) {
            IsPrimaryKey = false, DataType = System.Data.DbType.StringFixedLength, IsNullable = true, AutoIncrement = false, IsForeignKey = false, MaxLength = 255, DefaultSetting = @"", IsReadOnly = false
        });
        
        Columns.Add(new DatabaseColumn("IdTestDetecting", this) {
            IsPrimaryKey = false, DataType = System.Data.DbType.Int64, IsNullable = true, AutoIncrement = false, IsForeignKey = false, MaxLength = 0, DefaultSetting = null , IsReadOnly = false
        });
        
        }
        
        
        public static string TableName {
            get {
                return "Channels";
            }
        }
        //columns
        
        public IColumn Id {
            // GetColumn searches the columns added in the constructor; the name is a plain string,
            // so the compiler cannot catch a mismatch.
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
                // Example: this yields `ROTOR_DB_dbo`.`Channels`.`Id`, which stays distinct from
                // the Id of ChannelSettings even though both bare IdColumn properties return Id.
                return "`ROTOR_DB_dbo`.`Channels`.`Id`";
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
                return "`ROTOR_DB_dbo`.`Channels`.`Name`";
            }
        }
        
        
        public IColumn IdReactionMix {
            get {
                return GetColumn("IdReactionMix");
            }
        }
        
        
        public static string IdReactionMixColumn {
            get {
                return "IdReactionMix";
            }
        }
        
        public static string IdReactionMixColumnQualifiedName {
            get {
                return "`ROTOR_DB_dbo`.`Channels`.`IdReactionMix`";
            }
        }
        
        
        public IColumn CalibrationPriority {
            get {
                return GetColumn("CalibrationPriority");
            }
        }
        
        
        public static string CalibrationPriorityColumn {
            get {
                return "CalibrationPriority";
            }
        }
        
        public static string CalibrationPriorityColumnQualifiedName {
            get {
                return "`ROTOR_DB_dbo`.`Channels`.`CalibrationPriority`";
            }
        }
        
        
        public IColumn IsVKO {
            get {
                return GetColumn("IsVKO");
            }
        }
        
        
        public static string IsVKOColumn {
            get {
                return "IsVKO";
            }
        }
        
        public static string IsVKOColumnQualifiedName {
            get {
                return "`ROTOR_DB_dbo`.`Channels`.`IsVKO`";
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
                return "`ROTOR_DB_dbo`.`Channels`.`CreatedOn`";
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
                return "`ROTOR_DB_dbo`.`Channels`.`ModifiedOn`";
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
                return "`ROTOR_DB_dbo`.`Channels`.`CreatedBy`";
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
                return "`ROTOR_DB_dbo`.`Channels`.`ModifiedBy`";
            }
        }
        
        
        public IColumn ChannelBinding1 {
            get {
                return GetColumn("ChannelBinding1");
            }
        }
        
        
        public static string ChannelBinding1Column {
            get {
                return "ChannelBinding1";
            }
        }
        
        /// <summary>
        /// ChannelBinding1 and ChannelBinding2 names differ only in their trailing digit; swapping
        /// them compiles and silently targets the other column.
        /// </summary>
        public static string ChannelBinding1ColumnQualifiedName {
            get {
                return "`ROTOR_DB_dbo`.`Channels`.`ChannelBinding1`";
            }
        }
        
        
        public IColumn ChannelBinding2 {
            get {
                return GetColumn("ChannelBinding2");
            }
        }
        
        
        public static string ChannelBinding2Column {
            get {
                return "ChannelBinding2";
            }
        }
        
        public static string ChannelBinding2ColumnQualifiedName {
            get {
                return "`ROTOR_DB_dbo`.`Channels`.`ChannelBinding2`";
            }
        }
        
        
        public IColumn IdTestDetecting {
            get {
                return GetColumn("IdTestDetecting");
            }
        }
        
        
        public static string IdTestDetectingColumn {
            get {
                return "IdTestDetecting";
            }
        }
        
        /// <summary>
        /// A new column needs its own Add call in the constructor plus an instance accessor, a
        /// bare-name and a qualified-name property in this same pattern.
        /// </summary>
        public static string IdTestDetectingColumnQualifiedName {
            get {
                return "`ROTOR_DB_dbo`.`Channels`.`IdTestDetecting`";
            }
        }
        
    }
}

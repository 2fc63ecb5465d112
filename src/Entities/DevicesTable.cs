/*
 * Describes the Devices table for SubSonic. The constructor registers eight columns with their
 * types, nullability, key flags and lengths. The properties below return those columns by name or
 * give their bare and backtick-qualified names as strings. Every column here is non-nullable and
 * none has a default setting, so a new row needs all of them set, with Id left to the database
 * through AutoIncrement. Column name literals repeat across Columns.Add, GetColumn and the static
 * strings and must be kept identical.
 */
using System.Data;
using SubSonic.DataProviders;
using SubSonic.Schema;

namespace DataAccess.Entities
{
    /// <summary>
    /// Table definition for the Devices table.
    /// </summary>
    public class DevicesTable : DatabaseTable
    {
        /// <summary>
        /// Chains with a null provider to the constructor below, which builds the full column list.
        /// </summary>
        public DevicesTable() : this(null)
        {
        }

        /// <summary>
        /// Passes the table name and provider to the base first; the name must stay equal to
        /// TableName and to the table segment of every qualified name string in this class.
        /// </summary>
        public DevicesTable(IDataProvider provider) : base("Devices", provider)
        {
            // Singular entity class name, set apart from the plural table name.
            ClassName = "Device";
            // Schema name, repeated as literal text inside each ...QualifiedName string.
            SchemaName = "ROTOR_DB_dbo";

            // Auto-incremented primary key, so inserts are not expected to supply it.
            Columns.Add(new DatabaseColumn("Id", this)
            {
                IsPrimaryKey = true,
                DataType = DbType.Int64,
                IsNullable = false,
                AutoIncrement = true,
                IsForeignKey = true,
                MaxLength = 0,
                DefaultSetting = null,
                IsReadOnly = false
            });

            // Required 255-length text, whereas DeviceTasks declares its own Name column nullable.
            Columns.Add(new DatabaseColumn("Name", this)
            {
                IsPrimaryKey = false,
                DataType = DbType.StringFixedLength,
                IsNullable = false,
                AutoIncrement = false,
                IsForeignKey = false,
                MaxLength = 255,
                DefaultSetting = null,
                IsReadOnly = false
            });

            // Required foreign key with no default, so a device row cannot be stored without it.
            Columns.Add(new DatabaseColumn("IdModel", this)
            {
                IsPrimaryKey = false,
                DataType = DbType.Int64,
                IsNullable = false,
                AutoIncrement = false,
                IsForeignKey = true,
                MaxLength = 0,
                DefaultSetting = null,
                IsReadOnly = false
            });

            // Required Int32 with no default setting, so every insert must give it a value.
            Columns.Add(new DatabaseColumn("Status", this)
            {
                IsPrimaryKey = false,
                DataType = DbType.Int32,
                IsNullable = false,
                AutoIncrement = false,
                IsForeignKey = false,
                MaxLength = 0,
                DefaultSetting = null,
                IsReadOnly = false
            });

            // Audit columns follow: two DateTimes and two 255-length fixed strings, all required
            // and without defaults.
            Columns.Add(new DatabaseColumn("CreatedOn", this)
            {
                IsPrimaryKey = false,
                DataType = DbType.DateTime,
                IsNullable = false,
                AutoIncrement = false,
                IsForeignKey = false,
                MaxLength = 0,
                DefaultSetting = null,
                IsReadOnly = false
            });

            Columns.Add(new DatabaseColumn("ModifiedOn", this)
            {
                IsPrimaryKey = false,
                DataType = DbType.DateTime,
                IsNullable = false,
                AutoIncrement = false,
                IsForeignKey = false,
                MaxLength = 0,
                DefaultSetting = null,
                IsReadOnly = false
            });

            Columns.Add(new DatabaseColumn("CreatedBy", this)
            {
                IsPrimaryKey = false,
                DataType = DbType.StringFixedLength,
                IsNullable = false,
                AutoIncrement = false,
                IsForeignKey = false,
                MaxLength = 255,
                DefaultSetting = null,
                IsReadOnly = false
            });

            Columns.Add(new DatabaseColumn("ModifiedBy", this)
            {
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
        /// Literal table name, kept equal to the argument given to the base constructor.
        /// </summary>
        public static string TableName
        {
            get { return "Devices"; }
        }

        /// <summary>
        /// Fetches the column by the same literal used when it was registered; the two strings must
        /// match.
        /// </summary>
        public IColumn Id
        {
            get { return GetColumn("Id"); }
        }

        public static string IdColumn
        {
            get { return "Id"; }
        }

        /// <summary>
        /// Backtick-quoted schema, table and column joined by dots, written out as fixed text that
        /// does not track SchemaName.
        /// </summary>
        public static string IdColumnQualifiedName
        {
            get { return "`ROTOR_DB_dbo`.`Devices`.`Id`"; }
        }

        public IColumn Name
        {
            get { return GetColumn("Name"); }
        }

        public static string NameColumn
        {
            get { return "Name"; }
        }

        public static string NameColumnQualifiedName
        {
            get { return "`ROTOR_DB_dbo`.`Devices`.`Name`"; }
        }

        public IColumn IdModel
        {
            get { return GetColumn("IdModel"); }
        }

        public static string IdModelColumn
        {
            get { return "IdModel"; }
        }

        public static string IdModelColumnQualifiedName
        {
            get { return "`ROTOR_DB_dbo`.`Devices`.`IdModel`"; }
        }

        public IColumn Status
        {
            get { return GetColumn("Status"); }
        }

        public static string StatusColumn
        {
            get { return "Status"; }
        }

        public static string StatusColumnQualifiedName
        {
            get { return "`ROTOR_DB_dbo`.`Devices`.`Status`"; }
        }

        public IColumn CreatedOn
        {
            get { return GetColumn("CreatedOn"); }
        }

        public static string CreatedOnColumn
        {
            get { return "CreatedOn"; }
        }

        public static string CreatedOnColumnQualifiedName
        {
            get { return "`ROTOR_DB_dbo`.`Devices`.`CreatedOn`"; }
        }

        public IColumn ModifiedOn
        {
            get { return GetColumn("ModifiedOn"); }
        }

        public static string ModifiedOnColumn
        {
            get { return "ModifiedOn"; }
        }

        public static string ModifiedOnColumnQualifiedName
        {
            get { return "`ROTOR_DB_dbo`.`Devices`.`ModifiedOn`"; }
        }

        public IColumn CreatedBy
        {
            get { return GetColumn("CreatedBy"); }
        }

        public static string CreatedByColumn
        {
            get { return "CreatedBy"; }
        }

        public static string CreatedByColumnQualifiedName
        {
            get { return "`ROTOR_DB_dbo`.`Devices`.`CreatedBy`"; }
        }

        public IColumn ModifiedBy
        {
            get { return GetColumn("ModifiedBy"); }
        }

        public static string ModifiedByColumn
        {
            get { return "ModifiedBy"; }
        }

        public static string ModifiedByColumnQualifiedName
        {
            // Final qualified name, for ModifiedBy, the last column registered in the constructor.
            get { return "`ROTOR_DB_dbo`.`Devices`.`ModifiedBy`"; }
        }
    }
}

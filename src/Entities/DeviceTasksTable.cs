/*
 * Describes the DeviceTasks table to SubSonic's schema layer so queries and entity mapping can
 * refer to its eighteen columns. The constructor registers each column in the inherited Columns
 * collection, in declaration order, with its data type, nullability, key flags, length and
 * default. Instance properties later fetch those columns back by name through GetColumn. Static
 * properties give out the bare and fully qualified names as plain strings for callers that have no
 * table instance. Each column name is written as a separate literal in every one of these places,
 * so a rename has to change all of them together.
 */
using System.Data;
using SubSonic.DataProviders;
using SubSonic.Schema;

namespace DataAccess.Entities
{
    /// <summary>
    /// Table definition for the DeviceTasks table.
    /// </summary>
    public class DeviceTasksTable : DatabaseTable
    {
        /// <summary>
        /// Chains to the provider constructor with a null provider, so both constructors build the
        /// same column list; only the provider handed to the base differs.
        /// </summary>
        public DeviceTasksTable() : this(null)
        {
        }

        /// <summary>
        /// Hands the table name and provider to the base DatabaseTable first, then sets metadata
        /// and registers columns; the name given here must stay equal to TableName and to the table
        /// segment of every qualified name below.
        /// </summary>
        public DeviceTasksTable(IDataProvider provider) : base("DeviceTasks", provider)
        {
            // Entity class name, singular, set apart from the plural table name passed to the
            // base.
            ClassName = "DeviceTask";
            // Schema name; the same text is repeated literally inside each ...QualifiedName
            // string, so changing it here leaves those strings unchanged.
            SchemaName = "ROTOR_DB_dbo";

            // Primary key marked AutoIncrement, so the database is expected to generate it and
            // inserts need not supply it; it is the only auto-incremented column in this table.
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

            // Nullable foreign key with no default, so a task row may exist without it, unlike
            // IdCompatibility and IdDeviceModel, which are non-nullable.
            Columns.Add(new DatabaseColumn("IdDevice", this)
            {
                IsPrimaryKey = false,
                DataType = DbType.Int64,
                IsNullable = true,
                AutoIncrement = false,
                IsForeignKey = true,
                MaxLength = 0,
                DefaultSetting = null,
                IsReadOnly = false
            });

            // Nullable free text with MaxLength 65535, the only explicit length in this table
            // above 255.
            Columns.Add(new DatabaseColumn("Comment", this)
            {
                IsPrimaryKey = false,
                DataType = DbType.String,
                IsNullable = true,
                AutoIncrement = false,
                IsForeignKey = false,
                MaxLength = 65535,
                DefaultSetting = null,
                IsReadOnly = false
            });

            // Non-nullable Int32 with DefaultSetting 0, so a value is declared for the case where
            // none is supplied.
            Columns.Add(new DatabaseColumn("RotorIndex", this)
            {
                IsPrimaryKey = false,
                DataType = DbType.Int32,
                IsNullable = false,
                AutoIncrement = false,
                IsForeignKey = false,
                MaxLength = 0,
                DefaultSetting = 0,
                IsReadOnly = false
            });

            // Non-nullable Int32 like RotorIndex but with no default setting, so every insert has
            // to provide it.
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

            // Non-nullable foreign key with no default, so a task cannot be stored without it.
            Columns.Add(new DatabaseColumn("IdCompatibility", this)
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

            // The only nullable DateTime here; the audit columns that follow are all non-nullable
            // with no defaults, so each write must fill CreatedOn, ModifiedOn, CreatedBy and
            // ModifiedBy itself.
            Columns.Add(new DatabaseColumn("LaunchDate", this)
            {
                IsPrimaryKey = false,
                DataType = DbType.DateTime,
                IsNullable = true,
                AutoIncrement = false,
                IsForeignKey = false,
                MaxLength = 0,
                DefaultSetting = null,
                IsReadOnly = false
            });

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

            // StringFixedLength with MaxLength 255, the type and length shared by every bounded
            // text column in this table apart from Comment.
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

            // Stored as Int16 with DefaultSetting 0 rather than as a boolean type, so readers
            // receive a small integer value.
            Columns.Add(new DatabaseColumn("IsArchived", this)
            {
                IsPrimaryKey = false,
                DataType = DbType.Int16,
                IsNullable = false,
                AutoIncrement = false,
                IsForeignKey = false,
                MaxLength = 0,
                DefaultSetting = 0,
                IsReadOnly = false
            });

            // Nullable, yet it carries a string default instead of null; Email and ArchivePassword
            // below are declared the same way.
            Columns.Add(new DatabaseColumn("Name", this)
            {
                IsPrimaryKey = false,
                DataType = DbType.StringFixedLength,
                IsNullable = true,
                AutoIncrement = false,
                IsForeignKey = false,
                MaxLength = 255,
                DefaultSetting = "",
                IsReadOnly = false
            });

            // String column declared with MaxLength 0, the value this table otherwise uses for
            // numeric and date columns where no length applies.
            Columns.Add(new DatabaseColumn("AdditionalInfo", this)
            {
                IsPrimaryKey = false,
                DataType = DbType.String,
                IsNullable = true,
                AutoIncrement = false,
                IsForeignKey = false,
                MaxLength = 0,
                DefaultSetting = null,
                IsReadOnly = false
            });

            // Non-nullable foreign key that, unlike IdCompatibility, has DefaultSetting 0.
            Columns.Add(new DatabaseColumn("IdDeviceModel", this)
            {
                IsPrimaryKey = false,
                DataType = DbType.Int64,
                IsNullable = false,
                AutoIncrement = false,
                IsForeignKey = true,
                MaxLength = 0,
                DefaultSetting = 0,
                IsReadOnly = false
            });

            // Non-nullable Int32 with DefaultSetting 0, declared the same way as RotorIndex.
            Columns.Add(new DatabaseColumn("Orientation", this)
            {
                IsPrimaryKey = false,
                DataType = DbType.Int32,
                IsNullable = false,
                AutoIncrement = false,
                IsForeignKey = false,
                MaxLength = 0,
                DefaultSetting = 0,
                IsReadOnly = false
            });

            Columns.Add(new DatabaseColumn("Email", this)
            {
                IsPrimaryKey = false,
                DataType = DbType.StringFixedLength,
                IsNullable = true,
                AutoIncrement = false,
                IsForeignKey = false,
                MaxLength = 255,
                DefaultSetting = "",
                IsReadOnly = false
            });

            Columns.Add(new DatabaseColumn("ArchivePassword", this)
            {
                IsPrimaryKey = false,
                DataType = DbType.StringFixedLength,
                IsNullable = true,
                AutoIncrement = false,
                IsForeignKey = false,
                MaxLength = 255,
                DefaultSetting = "",
                IsReadOnly = false
            });
        }

        /// <summary>
        /// Returns a literal that must match the name passed to the base constructor; it is not
        /// read back from the base.
        /// </summary>
        public static string TableName
        {
            get { return "DeviceTasks"; }
        }

        /// <summary>
        /// Looks the column up by the same literal used in Columns.Add for Id, so the two strings
        /// must stay identical or the lookup finds no matching column.
        /// </summary>
        public IColumn Id
        {
            get { return GetColumn("Id"); }
        }

        /// <summary>
        /// Bare column name for building queries from strings without creating a table instance.
        /// </summary>
        public static string IdColumn
        {
            get { return "Id"; }
        }

        /// <summary>
        /// Schema, table and column are each wrapped in backticks and joined with dots; the string
        /// is fixed text, so it does not follow SchemaName or TableName if those change.
        /// </summary>
        public static string IdColumnQualifiedName
        {
            get { return "`ROTOR_DB_dbo`.`DeviceTasks`.`Id`"; }
        }

        public IColumn IdDevice
        {
            get { return GetColumn("IdDevice"); }
        }

        public static string IdDeviceColumn
        {
            get { return "IdDevice"; }
        }

        public static string IdDeviceColumnQualifiedName
        {
            get { return "`ROTOR_DB_dbo`.`DeviceTasks`.`IdDevice`"; }
        }

        public IColumn Comment
        {
            get { return GetColumn("Comment"); }
        }

        public static string CommentColumn
        {
            get { return "Comment"; }
        }

        public static string CommentColumnQualifiedName
        {
            get { return "`ROTOR_DB_dbo`.`DeviceTasks`.`Comment`"; }
        }

        public IColumn RotorIndex
        {
            get { return GetColumn("RotorIndex"); }
        }

        public static string RotorIndexColumn
        {
            get { return "RotorIndex"; }
        }

        public static string RotorIndexColumnQualifiedName
        {
            get { return "`ROTOR_DB_dbo`.`DeviceTasks`.`RotorIndex`"; }
        }

        /// <summary>
        /// Returns this table's registered Status column; DevicesTable exposes a column of the same
        /// name from its own table.
        /// </summary>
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
            get { return "`ROTOR_DB_dbo`.`DeviceTasks`.`Status`"; }
        }

        /// <summary>
        /// Accessor for the required IdCompatibility foreign key column, found by its registration
        /// literal.
        /// </summary>
        public IColumn IdCompatibility
        {
            get { return GetColumn("IdCompatibility"); }
        }

        public static string IdCompatibilityColumn
        {
            get { return "IdCompatibility"; }
        }

        public static string IdCompatibilityColumnQualifiedName
        {
            get { return "`ROTOR_DB_dbo`.`DeviceTasks`.`IdCompatibility`"; }
        }

        public IColumn LaunchDate
        {
            get { return GetColumn("LaunchDate"); }
        }

        public static string LaunchDateColumn
        {
            get { return "LaunchDate"; }
        }

        public static string LaunchDateColumnQualifiedName
        {
            get { return "`ROTOR_DB_dbo`.`DeviceTasks`.`LaunchDate`"; }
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
            get { return "`ROTOR_DB_dbo`.`DeviceTasks`.`CreatedOn`"; }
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
            get { return "`ROTOR_DB_dbo`.`DeviceTasks`.`ModifiedOn`"; }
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
            get { return "`ROTOR_DB_dbo`.`DeviceTasks`.`CreatedBy`"; }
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
            get { return "`ROTOR_DB_dbo`.`DeviceTasks`.`ModifiedBy`"; }
        }

        public IColumn IsArchived
        {
            get { return GetColumn("IsArchived"); }
        }

        public static string IsArchivedColumn
        {
            get { return "IsArchived"; }
        }

        public static string IsArchivedColumnQualifiedName
        {
            get { return "`ROTOR_DB_dbo`.`DeviceTasks`.`IsArchived`"; }
        }

        /// <summary>
        /// Returns the registered column called Name; it is a column accessor like the others, not
        /// the table's name.
        /// </summary>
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
            get { return "`ROTOR_DB_dbo`.`DeviceTasks`.`Name`"; }
        }

        public IColumn AdditionalInfo
        {
            get { return GetColumn("AdditionalInfo"); }
        }

        public static string AdditionalInfoColumn
        {
            get { return "AdditionalInfo"; }
        }

        public static string AdditionalInfoColumnQualifiedName
        {
            get { return "`ROTOR_DB_dbo`.`DeviceTasks`.`AdditionalInfo`"; }
        }

        public IColumn IdDeviceModel
        {
            get { return GetColumn("IdDeviceModel"); }
        }

        public static string IdDeviceModelColumn
        {
            get { return "IdDeviceModel"; }
        }

        public static string IdDeviceModelColumnQualifiedName
        {
            get { return "`ROTOR_DB_dbo`.`DeviceTasks`.`IdDeviceModel`"; }
        }

        public IColumn Orientation
        {
            get { return GetColumn("Orientation"); }
        }

        public static string OrientationColumn
        {
            get { return "Orientation"; }
        }

        public static string OrientationColumnQualifiedName
        {
            get { return "`ROTOR_DB_dbo`.`DeviceTasks`.`Orientation`"; }
        }

        public IColumn Email
        {
            get { return GetColumn("Email"); }
        }

        public static string EmailColumn
        {
            get { return "Email"; }
        }

        public static string EmailColumnQualifiedName
        {
            get { return "`ROTOR_DB_dbo`.`DeviceTasks`.`Email`"; }
        }

        public IColumn ArchivePassword
        {
            get { return GetColumn("ArchivePassword"); }
        }

        public static string ArchivePasswordColumn
        {
            get { return "ArchivePassword"; }
        }

        /// <summary>
        /// Last qualified name, matching ArchivePassword, the final column registered in the
        /// constructor.
        /// </summary>
        public static string ArchivePasswordColumnQualifiedName
        {
            get { return "`ROTOR_DB_dbo`.`DeviceTasks`.`ArchivePassword`"; }
        }
    }
}

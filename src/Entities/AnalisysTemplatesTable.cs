// ReSharper disable once CheckNamespace
namespace DataAccess.Entities
{
    using System;
    using System.Data;

    using SubSonic.DataProviders;
    using SubSonic.Query;
    using SubSonic.Schema;

    /// <summary>
    /// Table: AnalisysTemplates
    /// Primary Key: Id
    /// </summary>
    public class AnalisysTemplatesTable : DatabaseTable
    {
        /// <summary>
        /// Chains to the provider constructor with a null provider, so the column set is the same
        /// either way and only the data provider differs.
        /// </summary>
        public AnalisysTemplatesTable() : this(null)
        {
        }

        /// <summary>
        /// Registers the table under the name "AnalisysTemplates" and then adds its eight columns
        /// in a fixed order; the GetColumn lookups below find columns by these exact names.
        /// </summary>
        public AnalisysTemplatesTable(IDataProvider provider) : base("AnalisysTemplates", provider)
        {
            // The entity class name is singular ("AnalisysTemplate") while the table name stays
            // plural.
            this.ClassName = "AnalisysTemplate";
            // This schema name must match the first part of every QualifiedName string below, or
            // generated SQL and those constants will refer to different objects.
            this.SchemaName = "ROTOR_DB_dbo";

            // Id is marked as both primary key and foreign key and is not auto-incremented, so
            // every insert must supply its own Int64 value.
            this.Columns.Add(new DatabaseColumn("Id", this)
            {
                IsPrimaryKey = true,
                DataType = DbType.Int64,
                IsNullable = false,
                AutoIncrement = false,
                IsForeignKey = true,
                MaxLength = 0,
                DefaultSetting = null,
                IsReadOnly = false
            });

            // Every column in this table is declared non-nullable with no default setting, so an
            // insert has to provide a value for each of the eight columns.
            this.Columns.Add(new DatabaseColumn("Name", this)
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

            // DeviceModelName has a shorter limit (50) than the other text columns, which use 255
            // or 256.
            this.Columns.Add(new DatabaseColumn("DeviceModelName", this)
            {
                IsPrimaryKey = false,
                DataType = DbType.StringFixedLength,
                IsNullable = false,
                AutoIncrement = false,
                IsForeignKey = false,
                MaxLength = 50,
                DefaultSetting = null,
                IsReadOnly = false
            });

            // FileName allows 256 characters, one more than Name and the audit user columns.
            this.Columns.Add(new DatabaseColumn("FileName", this)
            {
                IsPrimaryKey = false,
                DataType = DbType.StringFixedLength,
                IsNullable = false,
                AutoIncrement = false,
                IsForeignKey = false,
                MaxLength = 256,
                DefaultSetting = null,
                IsReadOnly = false
            });

            // The two DateTime audit columns carry no default, so callers must set the creation
            // time themselves.
            this.Columns.Add(new DatabaseColumn("CreatedOn", this)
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

            // ModifiedOn is also non-nullable, so a newly created row needs a value here as well,
            // not only after its first edit.
            this.Columns.Add(new DatabaseColumn("ModifiedOn", this)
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

            // The CreatedBy and ModifiedBy user fields use the same fixed-length string type and
            // 255 limit as Name.
            this.Columns.Add(new DatabaseColumn("CreatedBy", this)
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

            this.Columns.Add(new DatabaseColumn("ModifiedBy", this)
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
        /// Gives the table name as a static string for query building without creating a table
        /// instance.
        /// </summary>
        public static string TableName => "AnalisysTemplates";

        /// <summary>
        /// Each instance property looks up its column by name in the list built in the constructor;
        /// the static pair beside it gives the bare name and the backtick-quoted
        /// schema.table.column form.
        /// </summary>
        public IColumn Id => GetColumn("Id");
        public static string IdColumn => "Id";
        /// <summary>
        /// The qualified names are hard-coded rather than derived from SchemaName, so renaming the
        /// schema or table means editing every one of these strings.
        /// </summary>
        public static string IdColumnQualifiedName => "`ROTOR_DB_dbo`.`AnalisysTemplates`.`Id`";

        public IColumn Name => GetColumn("Name");
        public static string NameColumn => "Name";
        public static string NameColumnQualifiedName => "`ROTOR_DB_dbo`.`AnalisysTemplates`.`Name`";

        public IColumn DeviceModelName => GetColumn("DeviceModelName");
        public static string DeviceModelNameColumn => "DeviceModelName";
        public static string DeviceModelNameColumnQualifiedName => "`ROTOR_DB_dbo`.`AnalisysTemplates`.`DeviceModelName`";

        public IColumn FileName => GetColumn("FileName");
        public static string FileNameColumn => "FileName";
        public static string FileNameColumnQualifiedName => "`ROTOR_DB_dbo`.`AnalisysTemplates`.`FileName`";

        public IColumn CreatedOn => GetColumn("CreatedOn");
        public static string CreatedOnColumn => "CreatedOn";
        public static string CreatedOnColumnQualifiedName => "`ROTOR_DB_dbo`.`AnalisysTemplates`.`CreatedOn`";

        public IColumn ModifiedOn => GetColumn("ModifiedOn");
        public static string ModifiedOnColumn => "ModifiedOn";
        public static string ModifiedOnColumnQualifiedName => "`ROTOR_DB_dbo`.`AnalisysTemplates`.`ModifiedOn`";

        public IColumn CreatedBy => GetColumn("CreatedBy");
        public static string CreatedByColumn => "CreatedBy";
        public static string CreatedByColumnQualifiedName => "`ROTOR_DB_dbo`.`AnalisysTemplates`.`CreatedBy`";

        public IColumn ModifiedBy => GetColumn("ModifiedBy");
        public static string ModifiedByColumn => "ModifiedBy";
        public static string ModifiedByColumnQualifiedName => "`ROTOR_DB_dbo`.`AnalisysTemplates`.`ModifiedBy`";
    }

}

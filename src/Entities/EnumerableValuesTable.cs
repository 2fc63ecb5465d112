/*
 * Describes the EnumerableValues table for SubSonic. The constructor registers eight columns, and
 * the properties expose them both as IColumn lookups and as bare and backtick-qualified name
 * strings. Unlike the Devices and DeviceTasks tables, its Id primary key is not auto-incremented,
 * so each inserted row must carry its own Id. Value and Designation are required 255-length
 * strings, and Code is the only nullable column.
 */
using System.Data;
using SubSonic.DataProviders;
using SubSonic.Schema;

namespace DataAccess.Entities
{
    /// <summary>
    /// Table definition for the EnumerableValues table.
    /// </summary>
    public class EnumerableValuesTable : DatabaseTable
    {
        /// <summary>
        /// Chains with a null provider so both constructors register the same columns.
        /// </summary>
        public EnumerableValuesTable() : this(null)
        {
        }

        /// <summary>
        /// The base table name must match TableName and the table segment inside each qualified
        /// name below.
        /// </summary>
        public EnumerableValuesTable(IDataProvider provider) : base("EnumerableValues", provider)
        {
            // Singular entity class name, distinct from the plural table name.
            ClassName = "EnumerableValue";
            // Schema name, also written literally into each ...QualifiedName string.
            SchemaName = "ROTOR_DB_dbo";

            // Primary key with AutoIncrement false, unlike Devices and DeviceTasks, so the caller
            // must assign Id before an insert.
            Columns.Add(new DatabaseColumn("Id", this)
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

            // Required 255-length text with no default; Designation below is declared the same
            // way.
            Columns.Add(new DatabaseColumn("Value", this)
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

            Columns.Add(new DatabaseColumn("Designation", this)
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

            // Audit columns are registered as CreatedOn, CreatedBy, ModifiedOn, ModifiedBy, an
            // order different from the other two tables; the accessors below look columns up by
            // name, so they do not depend on it.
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

            // The only nullable column in this table, given a string default and registered last.
            Columns.Add(new DatabaseColumn("Code", this)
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
        /// Literal table name, kept equal to the base constructor argument.
        /// </summary>
        public static string TableName
        {
            get { return "EnumerableValues"; }
        }

        /// <summary>
        /// Looks up the Id column by the literal used at registration.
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
        /// Backtick-quoted schema, table and column as fixed text, which does not follow changes to
        /// SchemaName.
        /// </summary>
        public static string IdColumnQualifiedName
        {
            get { return "`ROTOR_DB_dbo`.`EnumerableValues`.`Id`"; }
        }

        public IColumn Value
        {
            get { return GetColumn("Value"); }
        }

        public static string ValueColumn
        {
            get { return "Value"; }
        }

        public static string ValueColumnQualifiedName
        {
            get { return "`ROTOR_DB_dbo`.`EnumerableValues`.`Value`"; }
        }

        public IColumn Designation
        {
            get { return GetColumn("Designation"); }
        }

        public static string DesignationColumn
        {
            get { return "Designation"; }
        }

        public static string DesignationColumnQualifiedName
        {
            get { return "`ROTOR_DB_dbo`.`EnumerableValues`.`Designation`"; }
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
            get { return "`ROTOR_DB_dbo`.`EnumerableValues`.`CreatedOn`"; }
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
            get { return "`ROTOR_DB_dbo`.`EnumerableValues`.`CreatedBy`"; }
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
            get { return "`ROTOR_DB_dbo`.`EnumerableValues`.`ModifiedOn`"; }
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
            get { return "`ROTOR_DB_dbo`.`EnumerableValues`.`ModifiedBy`"; }
        }

        /// <summary>
        /// Accessor for the nullable Code column, found by the same literal given to Columns.Add.
        /// </summary>
        public IColumn Code
        {
            get { return GetColumn("Code"); }
        }

        public static string CodeColumn
        {
            get { return "Code"; }
        }

        /// <summary>
        /// Last qualified name, for Code, the final column registered in the constructor.
        /// </summary>
        public static string CodeColumnQualifiedName
        {
            get { return "`ROTOR_DB_dbo`.`EnumerableValues`.`Code`"; }
        }
    }
}

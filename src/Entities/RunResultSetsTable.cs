/*
 * Supplies SubSonic with the layout of the RunResultSets table. The constructor builds eleven
 * DatabaseColumn descriptors. For each column the class offers an IColumn looked up by name, plus
 * static strings for the bare and the backtick-qualified column names. Id is the one column marked
 * auto-increment. Two long text columns hold a result value and an optional error message. The
 * static name strings are literals that must track the constructor's column names and the schema
 * and table set there.
 */
using System.Data;
using SubSonic.DataProviders;
using SubSonic.Schema;

namespace DataAccess.Entities
{
	/// <summary>
	/// Table: RunResultSets
	/// Primary Key: Id
	/// </summary>
	public class RunResultSetsTable : DatabaseTable
	{
		/// <summary>
		/// Chains to the provider constructor with null, so both constructors yield the same eleven
		/// columns.
		/// </summary>
		public RunResultSetsTable() : this(null)
		{
		}

		public RunResultSetsTable(IDataProvider provider) : base("RunResultSets", provider)
		{
			// Singular entity name, set separately from the plural table name given to the base
			// constructor.
			ClassName = "RunResultSet";
			// The qualified-name literals below repeat this schema and are not derived from it.
			SchemaName = "ROTOR_DB_dbo";

			// The primary key is marked AutoIncrement, so the metadata describes its value as
			// generated on insert rather than supplied. It is also flagged as a foreign key.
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

			// IdResult is a required Int64 foreign key. IdTest further down is also Int64 but is
			// not flagged as a foreign key.
			Columns.Add(new DatabaseColumn("IdResult", this)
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

			// Required DbType.String of up to 65535 characters. ErrorMessage has the same type and
			// length but is nullable, so a row can hold a result value with no message.
			Columns.Add(new DatabaseColumn("ResultValue", this)
			{
				IsPrimaryKey = false,
				DataType = DbType.String,
				IsNullable = false,
				AutoIncrement = false,
				IsForeignKey = false,
				MaxLength = 65535,
				DefaultSetting = null,
				IsReadOnly = false
			});

			// IsError is a required Int32 flag with no DefaultSetting, so the metadata expects it
			// on every row.
			Columns.Add(new DatabaseColumn("IsError", this)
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

			Columns.Add(new DatabaseColumn("ErrorMessage", this)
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

			// The audit columns (two dates and two 255-character strings) are required and have no
			// default.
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

			// IdTest is a required Int64 that defaults to 0 when no value is given.
			Columns.Add(new DatabaseColumn("IdTest", this)
			{
				IsPrimaryKey = false,
				DataType = DbType.Int64,
				IsNullable = false,
				AutoIncrement = false,
				IsForeignKey = false,
				MaxLength = 0,
				DefaultSetting = 0,
				IsReadOnly = false
			});

			// IdEnum is the only nullable numeric column in this table, and it has no default.
			Columns.Add(new DatabaseColumn("IdEnum", this)
			{
				IsPrimaryKey = false,
				DataType = DbType.Int64,
				IsNullable = true,
				AutoIncrement = false,
				IsForeignKey = false,
				MaxLength = 0,
				DefaultSetting = null,
				IsReadOnly = false
			});
		}

		/// <summary>
		/// Static table name. It must equal the name passed to the base constructor.
		/// </summary>
		public static string TableName
		{
			get { return "RunResultSets"; }
		}

		/// <summary>
		/// Each instance property fetches its column through GetColumn using the literal name
		/// registered in the constructor.
		/// </summary>
		public IColumn Id
		{
			get { return GetColumn("Id"); }
		}

		public static string IdColumn
		{
			get { return "Id"; }
		}

		public static string IdColumnQualifiedName
		{
			// Schema, table and column, each backtick-quoted, joined in one hand-written literal.
			get { return "`ROTOR_DB_dbo`.`RunResultSets`.`Id`"; }
		}

		public IColumn IdResult
		{
			get { return GetColumn("IdResult"); }
		}

		public static string IdResultColumn
		{
			get { return "IdResult"; }
		}

		public static string IdResultColumnQualifiedName
		{
			get { return "`ROTOR_DB_dbo`.`RunResultSets`.`IdResult`"; }
		}

		public IColumn ResultValue
		{
			get { return GetColumn("ResultValue"); }
		}

		public static string ResultValueColumn
		{
			get { return "ResultValue"; }
		}

		public static string ResultValueColumnQualifiedName
		{
			get { return "`ROTOR_DB_dbo`.`RunResultSets`.`ResultValue`"; }
		}

		public IColumn IsError
		{
			get { return GetColumn("IsError"); }
		}

		public static string IsErrorColumn
		{
			get { return "IsError"; }
		}

		public static string IsErrorColumnQualifiedName
		{
			get { return "`ROTOR_DB_dbo`.`RunResultSets`.`IsError`"; }
		}

		public IColumn ErrorMessage
		{
			get { return GetColumn("ErrorMessage"); }
		}

		public static string ErrorMessageColumn
		{
			get { return "ErrorMessage"; }
		}

		public static string ErrorMessageColumnQualifiedName
		{
			get { return "`ROTOR_DB_dbo`.`RunResultSets`.`ErrorMessage`"; }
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
			get { return "`ROTOR_DB_dbo`.`RunResultSets`.`CreatedOn`"; }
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
			get { return "`ROTOR_DB_dbo`.`RunResultSets`.`ModifiedOn`"; }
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
			get { return "`ROTOR_DB_dbo`.`RunResultSets`.`CreatedBy`"; }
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
			get { return "`ROTOR_DB_dbo`.`RunResultSets`.`ModifiedBy`"; }
		}

		public IColumn IdTest
		{
			get { return GetColumn("IdTest"); }
		}

		public static string IdTestColumn
		{
			get { return "IdTest"; }
		}

		public static string IdTestColumnQualifiedName
		{
			get { return "`ROTOR_DB_dbo`.`RunResultSets`.`IdTest`"; }
		}

		public IColumn IdEnum
		{
			get { return GetColumn("IdEnum"); }
		}

		public static string IdEnumColumn
		{
			get { return "IdEnum"; }
		}

		public static string IdEnumColumnQualifiedName
		{
			// Final qualified name. A rename of this column, the table or the schema needs a
			// matching edit here.
			get { return "`ROTOR_DB_dbo`.`RunResultSets`.`IdEnum`"; }
		}
	}
}

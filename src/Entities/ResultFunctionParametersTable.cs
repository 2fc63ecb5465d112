/*
 * Describes the ResultFunctionParameters table to SubSonic as a DatabaseTable. The constructor
 * fills Columns with thirteen DatabaseColumn entries, each carrying its type, nullability, key
 * flags, length and default. The properties below then expose every column in three ways: an
 * IColumn fetched by name through GetColumn, a static bare name, and a static backtick-quoted
 * qualified name. The static strings are literals and are not read from the constructor's data.
 * They stay correct only while they match the names passed to DatabaseColumn and the table and
 * schema set here.
 */
using System.Data;
using SubSonic.DataProviders;
using SubSonic.Schema;

namespace DataAccess.Entities
{
	/// <summary>
	/// Table: ResultFunctionParameters
	/// Primary Key: Id
	/// </summary>
	public class ResultFunctionParametersTable : DatabaseTable
	{
		/// <summary>
		/// Chains to the provider constructor with a null provider, so both constructors register
		/// exactly the same column set.
		/// </summary>
		public ResultFunctionParametersTable() : this(null)
		{
		}

		public ResultFunctionParametersTable(IDataProvider provider) : base("ResultFunctionParameters", provider)
		{
			// ClassName holds the singular entity name, while the table name passed to the base
			// constructor is plural. The two are set separately and nothing here derives one from
			// the other.
			ClassName = "ResultFunctionParameter";
			// The qualified-name properties repeat this schema name as a literal. Changing it here
			// without changing them leaves them pointing at the old schema.
			SchemaName = "ROTOR_DB_dbo";

			// The primary key is also flagged as a foreign key. It is not marked auto-increment,
			// so the metadata describes no generated value for it.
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

			// Required fixed-length string of at most 50 characters. MaxLength is 0 on the numeric
			// and date columns, where a length does not apply.
			Columns.Add(new DatabaseColumn("Designation", this)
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

			Columns.Add(new DatabaseColumn("Type", this)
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

			// Required Int64, the second column here flagged as a foreign key.
			Columns.Add(new DatabaseColumn("IdResultCalculationFunction", this)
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

			// The three IsForEach columns and IsShowWithResults store flags as non-nullable Int32
			// values with DefaultSetting 0, so their default is the number zero rather than a
			// boolean.
			Columns.Add(new DatabaseColumn("IsForEachPoint", this)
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

			Columns.Add(new DatabaseColumn("IsForEachChannel", this)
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

			Columns.Add(new DatabaseColumn("IsForEachSample", this)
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

			// The four audit columns are non-nullable and have no DefaultSetting, so the metadata
			// expects a value for each of them on every row. The two By columns take up to 255
			// characters.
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

			// Name is the only nullable column in this table.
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

			Columns.Add(new DatabaseColumn("IsShowWithResults", this)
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
		}

		/// <summary>
		/// Static, so callers can name the table without building the schema object. It must equal
		/// the name passed to the base constructor.
		/// </summary>
		public static string TableName
		{
			get { return "ResultFunctionParameters"; }
		}

		/// <summary>
		/// Each instance property looks its column up by a literal name. That literal has to match
		/// the name registered in the constructor for the lookup to find the column.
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
		/// A qualified name is schema, table and column, each wrapped in backticks. It is written
		/// as one literal rather than built from SchemaName and TableName.
		/// </summary>
		public static string IdColumnQualifiedName
		{
			get { return "`ROTOR_DB_dbo`.`ResultFunctionParameters`.`Id`"; }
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
			get { return "`ROTOR_DB_dbo`.`ResultFunctionParameters`.`Designation`"; }
		}

		public IColumn Type
		{
			get { return GetColumn("Type"); }
		}

		public static string TypeColumn
		{
			get { return "Type"; }
		}

		public static string TypeColumnQualifiedName
		{
			get { return "`ROTOR_DB_dbo`.`ResultFunctionParameters`.`Type`"; }
		}

		public IColumn IdResultCalculationFunction
		{
			get { return GetColumn("IdResultCalculationFunction"); }
		}

		public static string IdResultCalculationFunctionColumn
		{
			get { return "IdResultCalculationFunction"; }
		}

		public static string IdResultCalculationFunctionColumnQualifiedName
		{
			get { return "`ROTOR_DB_dbo`.`ResultFunctionParameters`.`IdResultCalculationFunction`"; }
		}

		public IColumn IsForEachPoint
		{
			get { return GetColumn("IsForEachPoint"); }
		}

		public static string IsForEachPointColumn
		{
			get { return "IsForEachPoint"; }
		}

		public static string IsForEachPointColumnQualifiedName
		{
			get { return "`ROTOR_DB_dbo`.`ResultFunctionParameters`.`IsForEachPoint`"; }
		}

		public IColumn IsForEachChannel
		{
			get { return GetColumn("IsForEachChannel"); }
		}

		public static string IsForEachChannelColumn
		{
			get { return "IsForEachChannel"; }
		}

		public static string IsForEachChannelColumnQualifiedName
		{
			get { return "`ROTOR_DB_dbo`.`ResultFunctionParameters`.`IsForEachChannel`"; }
		}

		public IColumn IsForEachSample
		{
			get { return GetColumn("IsForEachSample"); }
		}

		public static string IsForEachSampleColumn
		{
			get { return "IsForEachSample"; }
		}

		public static string IsForEachSampleColumnQualifiedName
		{
			get { return "`ROTOR_DB_dbo`.`ResultFunctionParameters`.`IsForEachSample`"; }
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
			get { return "`ROTOR_DB_dbo`.`ResultFunctionParameters`.`CreatedOn`"; }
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
			get { return "`ROTOR_DB_dbo`.`ResultFunctionParameters`.`ModifiedOn`"; }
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
			get { return "`ROTOR_DB_dbo`.`ResultFunctionParameters`.`CreatedBy`"; }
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
			get { return "`ROTOR_DB_dbo`.`ResultFunctionParameters`.`ModifiedBy`"; }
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
			get { return "`ROTOR_DB_dbo`.`ResultFunctionParameters`.`Name`"; }
		}

		public IColumn IsShowWithResults
		{
			get { return GetColumn("IsShowWithResults"); }
		}

		public static string IsShowWithResultsColumn
		{
			get { return "IsShowWithResults"; }
		}

		/// <summary>
		/// Like every qualified name here, this literal has to be edited by hand if the column,
		/// table or schema is renamed.
		/// </summary>
		public static string IsShowWithResultsColumnQualifiedName
		{
			get { return "`ROTOR_DB_dbo`.`ResultFunctionParameters`.`IsShowWithResults`"; }
		}
	}
}

/*
 * Declares SubSonic schema metadata for the ResultInterpretationMatrices table. The constructor
 * registers eight columns with their types, nullability, key flags and defaults. The properties
 * expose each column as an IColumn fetched by name, and as static plain and backtick-qualified
 * name strings. Those static strings are literals, so they remain valid only while they agree with
 * the column names, table and schema set in the constructor.
 */
using System.Data;
using SubSonic.DataProviders;
using SubSonic.Schema;

namespace DataAccess.Entities
{
	/// <summary>
	/// Table: ResultInterpretationMatrices
	/// Primary Key: Id
	/// </summary>
	public class ResultInterpretationMatricesTable : DatabaseTable
	{
		/// <summary>
		/// Delegates to the provider constructor with null, so the column list is defined in one
		/// place for both constructors.
		/// </summary>
		public ResultInterpretationMatricesTable() : this(null)
		{
		}

		public ResultInterpretationMatricesTable(IDataProvider provider) : base("ResultInterpretationMatrices", provider)
		{
			// Singular entity name, set independently of the plural table name given to the base
			// constructor.
			ClassName = "ResultInterpretationMatrix";
			// The qualified names below contain this same schema as a literal; they are not
			// computed from this property.
			SchemaName = "ROTOR_DB_dbo";

			// The primary key is also flagged as a foreign key and is not marked auto-increment.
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

			// IdMethodic is a required Int64 flagged as a foreign key.
			Columns.Add(new DatabaseColumn("IdMethodic", this)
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

			// Name is the only nullable column here, capped at 50 characters and without a
			// default, so a row may omit it.
			Columns.Add(new DatabaseColumn("Name", this)
			{
				IsPrimaryKey = false,
				DataType = DbType.StringFixedLength,
				IsNullable = true,
				AutoIncrement = false,
				IsForeignKey = false,
				MaxLength = 50,
				DefaultSetting = null,
				IsReadOnly = false
			});

			// The audit columns (two dates and two 255-character strings) are all required and
			// have no default.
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

			// IsForReagents is an Int32 flag defaulting to 0. It is the only column in this table
			// with a DefaultSetting.
			Columns.Add(new DatabaseColumn("IsForReagents", this)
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
		/// Static copy of the table name given to the base constructor; the two must stay equal.
		/// </summary>
		public static string TableName
		{
			get { return "ResultInterpretationMatrices"; }
		}

		/// <summary>
		/// Fetches the column by the literal name registered in the constructor, so both spellings
		/// must match.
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
		/// Backtick-quoted schema, table and column written as one literal.
		/// </summary>
		public static string IdColumnQualifiedName
		{
			get { return "`ROTOR_DB_dbo`.`ResultInterpretationMatrices`.`Id`"; }
		}

		public IColumn IdMethodic
		{
			get { return GetColumn("IdMethodic"); }
		}

		public static string IdMethodicColumn
		{
			get { return "IdMethodic"; }
		}

		public static string IdMethodicColumnQualifiedName
		{
			get { return "`ROTOR_DB_dbo`.`ResultInterpretationMatrices`.`IdMethodic`"; }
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
			get { return "`ROTOR_DB_dbo`.`ResultInterpretationMatrices`.`Name`"; }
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
			get { return "`ROTOR_DB_dbo`.`ResultInterpretationMatrices`.`CreatedOn`"; }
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
			get { return "`ROTOR_DB_dbo`.`ResultInterpretationMatrices`.`ModifiedOn`"; }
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
			get { return "`ROTOR_DB_dbo`.`ResultInterpretationMatrices`.`CreatedBy`"; }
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
			get { return "`ROTOR_DB_dbo`.`ResultInterpretationMatrices`.`ModifiedBy`"; }
		}

		public IColumn IsForReagents
		{
			get { return GetColumn("IsForReagents"); }
		}

		public static string IsForReagentsColumn
		{
			get { return "IsForReagents"; }
		}

		/// <summary>
		/// Last qualified name. Like the others, it hard-codes the schema and table and must be
		/// edited by hand on any rename.
		/// </summary>
		public static string IsForReagentsColumnQualifiedName
		{
			get { return "`ROTOR_DB_dbo`.`ResultInterpretationMatrices`.`IsForReagents`"; }
		}
	}
}

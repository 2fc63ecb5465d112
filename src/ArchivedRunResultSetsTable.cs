/*
 * Describes the ArchivedRunResultSets table to SubSonic. The constructor registers five columns,
 * and each is exposed as the registered IColumn plus static plain and backtick-qualified name
 * strings. The column layout matches ArchivedSampleResultSetsTable column for column, and only the
 * table and class names differ.
 */
using System;
using System.Data;
using SubSonic.DataProviders;
using SubSonic.Schema;
namespace DataAccess
{
	namespace Entities
	{
		/// <summary>
		/// Table: ArchivedRunResultSets
		/// </summary>
		public class ArchivedRunResultSetsTable : DatabaseTable
		{
			/// <summary>
			/// Chains to the provider constructor with null, so the column list is the same
			/// whichever constructor is used.
			/// </summary>
			public ArchivedRunResultSetsTable() : this(null) {}

			public ArchivedRunResultSetsTable(IDataProvider provider) : base("ArchivedRunResultSets", provider)
			{
				ClassName = "ArchivedRunResultSet";
				SchemaName = "ROTOR_DB_dbo";

				// Primary key, not auto-incremented, so the caller supplies Id on every insert.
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

				// Required text with MaxLength 0, so no length bound is recorded for the result
				// value.
				Columns.Add(new DatabaseColumn("ResultValue", this)
				{
					IsPrimaryKey = false,
					DataType = DbType.String,
					IsNullable = false,
					AutoIncrement = false,
					IsForeignKey = false,
					MaxLength = 0,
					DefaultSetting = null,
					IsReadOnly = false
				});

				// Held as Int32 rather than a boolean type, so callers read and write it as an
				// integer; it is required and has no default recorded.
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

				// ErrorMessage is the only nullable column in this table, so a row may leave it
				// empty.
				Columns.Add(new DatabaseColumn("ErrorMessage", this)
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
			}

			public static string TableName
			{
				get { return "ArchivedRunResultSets"; }
			}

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
				// Hand-written qualified name; it repeats SchemaName and the table name, so those
				// three places must change together.
				get { return "`ROTOR_DB_dbo`.`ArchivedRunResultSets`.`Id`"; }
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
				get { return "`ROTOR_DB_dbo`.`ArchivedRunResultSets`.`IdResult`"; }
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
				get { return "`ROTOR_DB_dbo`.`ArchivedRunResultSets`.`ResultValue`"; }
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
				get { return "`ROTOR_DB_dbo`.`ArchivedRunResultSets`.`IsError`"; }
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
				get { return "`ROTOR_DB_dbo`.`ArchivedRunResultSets`.`ErrorMessage`"; }
			}
		}
	}
}

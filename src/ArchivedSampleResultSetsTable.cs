/*
 * Describes the ArchivedSampleResultSets table to SubSonic with the same five-column layout as
 * ArchivedRunResultSetsTable: Id, IdResult, ResultValue, IsError and ErrorMessage. These are
 * registered in the constructor and exposed through IColumn getters and static name strings. Only
 * ErrorMessage accepts null.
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
		/// Table: ArchivedSampleResultSets
		/// </summary>
		public class ArchivedSampleResultSetsTable : DatabaseTable
		{
			/// <summary>
			/// Chains to the provider constructor with null, so the column set is identical
			/// whichever constructor runs.
			/// </summary>
			public ArchivedSampleResultSetsTable() : this(null) {}

			public ArchivedSampleResultSetsTable(IDataProvider provider) : base("ArchivedSampleResultSets", provider)
			{
				ClassName = "ArchivedSampleResultSet";
				SchemaName = "ROTOR_DB_dbo";

				// Primary key, not auto-incremented, so the caller must set Id before inserting.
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

				// Required foreign key; with no default recorded, every row must carry an
				// IdResult.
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

				// Required text with MaxLength 0, meaning no length bound is recorded.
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

				// Stored as Int32 rather than a boolean type, required, with no default recorded.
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

				// Nullable, so a row can be written with no ErrorMessage.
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
				get { return "ArchivedSampleResultSets"; }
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
				// Hand-written qualified name that repeats SchemaName and the table name; editing
				// either in the constructor does not update this string.
				get { return "`ROTOR_DB_dbo`.`ArchivedSampleResultSets`.`Id`"; }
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
				get { return "`ROTOR_DB_dbo`.`ArchivedSampleResultSets`.`IdResult`"; }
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
				get { return "`ROTOR_DB_dbo`.`ArchivedSampleResultSets`.`ResultValue`"; }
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
				get { return "`ROTOR_DB_dbo`.`ArchivedSampleResultSets`.`IsError`"; }
			}

			public IColumn ErrorMessage
			{
				// Looked up by the same literal as its registration above; renaming one without
				// the other means the getter no longer matches the registered column.
				get { return GetColumn("ErrorMessage"); }
			}

			public static string ErrorMessageColumn
			{
				get { return "ErrorMessage"; }
			}

			public static string ErrorMessageColumnQualifiedName
			{
				// Same qualified-name pattern as the other properties here, so a change to the
				// schema or table string has to be applied to each of them.
				get { return "`ROTOR_DB_dbo`.`ArchivedSampleResultSets`.`ErrorMessage`"; }
			}
		}
	}
}

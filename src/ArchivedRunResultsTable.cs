/*
 * Describes the ArchivedRunResults table to SubSonic. The constructor registers four required
 * Int64 columns, and the properties return the registered IColumn objects or fixed name strings.
 * Every column, Id included, is flagged as a foreign key.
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
		/// Table: ArchivedRunResults
		/// </summary>
		public class ArchivedRunResultsTable : DatabaseTable
		{
			/// <summary>
			/// Chains to the provider constructor with null, keeping one path that builds the
			/// columns.
			/// </summary>
			public ArchivedRunResultsTable() : this(null) {}

			public ArchivedRunResultsTable(IDataProvider provider) : base("ArchivedRunResults", provider)
			{
				ClassName = "ArchivedRunResult";
				SchemaName = "ROTOR_DB_dbo";

				// Primary key with AutoIncrement off, so inserts must carry an explicit Id.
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

				Columns.Add(new DatabaseColumn("IdTaskMethodic", this)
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

				Columns.Add(new DatabaseColumn("IdTask", this)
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

				// Required, and the only column in this file with a non-null DefaultSetting,
				// recorded as 0. The same-named column in
				// ArchivedResultFunctionParameterValuesTable is nullable instead.
				Columns.Add(new DatabaseColumn("IdReagentRepeat", this)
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
			}

			public static string TableName
			{
				get { return "ArchivedRunResults"; }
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
				// Backtick-quoted schema.table.column, typed out literally, so a change to
				// SchemaName or the base table name must be copied here too.
				get { return "`ROTOR_DB_dbo`.`ArchivedRunResults`.`Id`"; }
			}

			public IColumn IdTaskMethodic
			{
				get { return GetColumn("IdTaskMethodic"); }
			}

			public static string IdTaskMethodicColumn
			{
				get { return "IdTaskMethodic"; }
			}

			public static string IdTaskMethodicColumnQualifiedName
			{
				get { return "`ROTOR_DB_dbo`.`ArchivedRunResults`.`IdTaskMethodic`"; }
			}

			public IColumn IdTask
			{
				get { return GetColumn("IdTask"); }
			}

			public static string IdTaskColumn
			{
				get { return "IdTask"; }
			}

			public static string IdTaskColumnQualifiedName
			{
				get { return "`ROTOR_DB_dbo`.`ArchivedRunResults`.`IdTask`"; }
			}

			public IColumn IdReagentRepeat
			{
				// Looked up by the same literal used in Columns.Add above; the two strings must
				// stay identical for the getter to find the column.
				get { return GetColumn("IdReagentRepeat"); }
			}

			public static string IdReagentRepeatColumn
			{
				get { return "IdReagentRepeat"; }
			}

			public static string IdReagentRepeatColumnQualifiedName
			{
				get { return "`ROTOR_DB_dbo`.`ArchivedRunResults`.`IdReagentRepeat`"; }
			}
		}
	}
}

/*
 * Describes the ArchivedResultFunctionParameterValues table to SubSonic. The constructor registers
 * eight columns in order. Each column then gets three accessors: an instance getter for the
 * registered IColumn, a static bare name, and a static backtick-quoted schema.table.column name.
 * The getters find columns by the same literals used at registration, and the qualified names
 * repeat the schema and table strings by hand, so a rename means editing every copy. Four columns
 * accept null and four do not.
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
		/// Table: ArchivedResultFunctionParameterValues
		/// </summary>
		public class ArchivedResultFunctionParameterValuesTable : DatabaseTable
		{
			/// <summary>
			/// Chains to the provider constructor with null, so both constructors register the
			/// identical column set.
			/// </summary>
			public ArchivedResultFunctionParameterValuesTable() : this(null) {}

			public ArchivedResultFunctionParameterValuesTable(IDataProvider provider) : base("ArchivedResultFunctionParameterValues", provider)
			{
				// ClassName is set separately from the table name given to the base constructor,
				// so the two can differ, as here where the class name is singular.
				ClassName = "ArchivedResultFunctionParameterValue";
				SchemaName = "ROTOR_DB_dbo";

				// Primary key with AutoIncrement off, so callers must assign Id on insert rather
				// than expect the database to generate it.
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

				Columns.Add(new DatabaseColumn("IdDeviceTaskMethodic", this)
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

				// Required fixed-length text bounded at 255 characters, with an empty string
				// recorded as its default.
				Columns.Add(new DatabaseColumn("ResultFunctionParameterName", this)
				{
					IsPrimaryKey = false,
					DataType = DbType.StringFixedLength,
					IsNullable = false,
					AutoIncrement = false,
					IsForeignKey = false,
					MaxLength = 255,
					DefaultSetting = "",
					IsReadOnly = false
				});

				// Same type, bound and empty-string default as the parameter name above, but
				// nullable, so a row may carry no channel.
				Columns.Add(new DatabaseColumn("ChannelName", this)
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

				// IdReactionMix and the following IdSample are optional foreign keys; either may
				// be left null on a row.
				Columns.Add(new DatabaseColumn("IdReactionMix", this)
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

				Columns.Add(new DatabaseColumn("IdSample", this)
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

				// Required text with MaxLength 0, so no length limit is recorded, unlike the
				// 255-bounded fixed-length columns; with no default recorded, every row must set
				// it.
				Columns.Add(new DatabaseColumn("Value", this)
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

				// Nullable here, whereas ArchivedRunResultsTable makes its IdReagentRepeat column
				// required with a default of 0.
				Columns.Add(new DatabaseColumn("IdReagentRepeat", this)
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
			}

			public static string TableName
			{
				get { return "ArchivedResultFunctionParameterValues"; }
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
				// The backtick quoting wraps schema, table and column separately; these strings
				// are not derived from SchemaName or the table name, so they must be kept in step
				// with the constructor.
				get { return "`ROTOR_DB_dbo`.`ArchivedResultFunctionParameterValues`.`Id`"; }
			}

			public IColumn IdDeviceTaskMethodic
			{
				get { return GetColumn("IdDeviceTaskMethodic"); }
			}

			public static string IdDeviceTaskMethodicColumn
			{
				get { return "IdDeviceTaskMethodic"; }
			}

			public static string IdDeviceTaskMethodicColumnQualifiedName
			{
				get { return "`ROTOR_DB_dbo`.`ArchivedResultFunctionParameterValues`.`IdDeviceTaskMethodic`"; }
			}

			public IColumn ResultFunctionParameterName
			{
				get { return GetColumn("ResultFunctionParameterName"); }
			}

			public static string ResultFunctionParameterNameColumn
			{
				get { return "ResultFunctionParameterName"; }
			}

			public static string ResultFunctionParameterNameColumnQualifiedName
			{
				get { return "`ROTOR_DB_dbo`.`ArchivedResultFunctionParameterValues`.`ResultFunctionParameterName`"; }
			}

			public IColumn ChannelName
			{
				get { return GetColumn("ChannelName"); }
			}

			public static string ChannelNameColumn
			{
				get { return "ChannelName"; }
			}

			public static string ChannelNameColumnQualifiedName
			{
				get { return "`ROTOR_DB_dbo`.`ArchivedResultFunctionParameterValues`.`ChannelName`"; }
			}

			public IColumn IdReactionMix
			{
				get { return GetColumn("IdReactionMix"); }
			}

			public static string IdReactionMixColumn
			{
				get { return "IdReactionMix"; }
			}

			public static string IdReactionMixColumnQualifiedName
			{
				get { return "`ROTOR_DB_dbo`.`ArchivedResultFunctionParameterValues`.`IdReactionMix`"; }
			}

			public IColumn IdSample
			{
				get { return GetColumn("IdSample"); }
			}

			public static string IdSampleColumn
			{
				get { return "IdSample"; }
			}

			public static string IdSampleColumnQualifiedName
			{
				get { return "`ROTOR_DB_dbo`.`ArchivedResultFunctionParameterValues`.`IdSample`"; }
			}

			public IColumn Value
			{
				// Resolves by the literal "Value"; it must match the name passed to Columns.Add
				// above, or the lookup will not find the registered column.
				get { return GetColumn("Value"); }
			}

			public static string ValueColumn
			{
				get { return "Value"; }
			}

			public static string ValueColumnQualifiedName
			{
				get { return "`ROTOR_DB_dbo`.`ArchivedResultFunctionParameterValues`.`Value`"; }
			}

			public IColumn IdReagentRepeat
			{
				get { return GetColumn("IdReagentRepeat"); }
			}

			public static string IdReagentRepeatColumn
			{
				get { return "IdReagentRepeat"; }
			}

			public static string IdReagentRepeatColumnQualifiedName
			{
				get { return "`ROTOR_DB_dbo`.`ArchivedResultFunctionParameterValues`.`IdReagentRepeat`"; }
			}
		}
	}
}

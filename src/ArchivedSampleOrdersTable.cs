/*
 * Describes the ArchivedSampleOrders table to SubSonic. The constructor registers seven columns:
 * three required Int64 keys, one optional key, two Int32 columns and a text field. Each column
 * gets an IColumn getter plus static plain and backtick-qualified names. The getters resolve
 * columns by the literal names used at registration, so those literals and the static strings must
 * stay in agreement.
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
		/// Table: ArchivedSampleOrders
		/// </summary>
		public class ArchivedSampleOrdersTable : DatabaseTable
		{
			/// <summary>
			/// Chains to the provider constructor with null, so both constructors register the same
			/// seven columns.
			/// </summary>
			public ArchivedSampleOrdersTable() : this(null) {}

			public ArchivedSampleOrdersTable(IDataProvider provider) : base("ArchivedSampleOrders", provider)
			{
				ClassName = "ArchivedSampleOrder";
				SchemaName = "ROTOR_DB_dbo";

				// Primary key with no auto-increment, so every insert must provide Id.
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

				Columns.Add(new DatabaseColumn("IdSample", this)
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

				// The only nullable key in this table, so an order row may exist without an
				// IdTaskMethodic.
				Columns.Add(new DatabaseColumn("IdTaskMethodic", this)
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

				// Required Int32 with no default recorded; the column definition places no range
				// on its values.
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

				// Int32 like Status but nullable, so a row may carry no Reason value.
				Columns.Add(new DatabaseColumn("Reason", this)
				{
					IsPrimaryKey = false,
					DataType = DbType.Int32,
					IsNullable = true,
					AutoIncrement = false,
					IsForeignKey = false,
					MaxLength = 0,
					DefaultSetting = null,
					IsReadOnly = false
				});

				// Nullable fixed-length text with an empty-string default and a bound of 1000, the
				// largest MaxLength in this table.
				Columns.Add(new DatabaseColumn("Comments", this)
				{
					IsPrimaryKey = false,
					DataType = DbType.StringFixedLength,
					IsNullable = true,
					AutoIncrement = false,
					IsForeignKey = false,
					MaxLength = 1000,
					DefaultSetting = "",
					IsReadOnly = false
				});
			}

			public static string TableName
			{
				get { return "ArchivedSampleOrders"; }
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
				get { return "`ROTOR_DB_dbo`.`ArchivedSampleOrders`.`Id`"; }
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
				get { return "`ROTOR_DB_dbo`.`ArchivedSampleOrders`.`IdSample`"; }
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
				get { return "`ROTOR_DB_dbo`.`ArchivedSampleOrders`.`IdMethodic`"; }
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
				// Literal qualified name, built by hand from the same schema and table strings set
				// in the constructor, so all three must change together.
				get { return "`ROTOR_DB_dbo`.`ArchivedSampleOrders`.`IdTaskMethodic`"; }
			}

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
				get { return "`ROTOR_DB_dbo`.`ArchivedSampleOrders`.`Status`"; }
			}

			public IColumn Reason
			{
				get { return GetColumn("Reason"); }
			}

			public static string ReasonColumn
			{
				get { return "Reason"; }
			}

			public static string ReasonColumnQualifiedName
			{
				get { return "`ROTOR_DB_dbo`.`ArchivedSampleOrders`.`Reason`"; }
			}

			public IColumn Comments
			{
				// Resolves by the literal "Comments", which has to match the name given to
				// Columns.Add above.
				get { return GetColumn("Comments"); }
			}

			public static string CommentsColumn
			{
				get { return "Comments"; }
			}

			public static string CommentsColumnQualifiedName
			{
				get { return "`ROTOR_DB_dbo`.`ArchivedSampleOrders`.`Comments`"; }
			}
		}
	}
}

/*
 * Describes the ArchivedReagentRepeats table to SubSonic. The constructor registers two required
 * Int64 columns, Id and IdReagent, and the properties return either the registered IColumn or
 * fixed name strings for building queries. The instance getters look columns up by the same
 * literals the constructor registered.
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
		/// Table: ArchivedReagentRepeats
		/// </summary>
		public class ArchivedReagentRepeatsTable : DatabaseTable
		{
			/// <summary>
			/// Chains to the provider constructor with null, so the column list is built the same
			/// way whichever constructor is called.
			/// </summary>
			public ArchivedReagentRepeatsTable() : this(null) {}

			public ArchivedReagentRepeatsTable(IDataProvider provider) : base("ArchivedReagentRepeats", provider)
			{
				ClassName = "ArchivedReagentRepeat";
				SchemaName = "ROTOR_DB_dbo";

				// Id is the primary key but not auto-incremented, so every insert has to supply
				// its value.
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

				Columns.Add(new DatabaseColumn("IdReagent", this)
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
			}

			public static string TableName
			{
				get { return "ArchivedReagentRepeats"; }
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
				// The schema and table are written out again here by hand, so a change to
				// SchemaName or the base table name does not reach this string.
				get { return "`ROTOR_DB_dbo`.`ArchivedReagentRepeats`.`Id`"; }
			}

			public IColumn IdReagent
			{
				get { return GetColumn("IdReagent"); }
			}

			public static string IdReagentColumn
			{
				get { return "IdReagent"; }
			}

			public static string IdReagentColumnQualifiedName
			{
				get { return "`ROTOR_DB_dbo`.`ArchivedReagentRepeats`.`IdReagent`"; }
			}
		}
	}
}

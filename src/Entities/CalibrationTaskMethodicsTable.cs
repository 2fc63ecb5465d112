/*
 * Describes the CalibrationTaskMethodics table to SubSonic with five columns in ROTOR_DB_dbo: an
 * auto-incremented Int64 key, three required Int64 foreign-key references to a device, a serie and
 * a task methodic, and an Int32 IsForced value that defaults to 0. The instance properties look up
 * those definitions by name with GetColumn. The static properties return the names as fixed
 * strings.
 */
using System;
using System.Data;
using SubSonic.DataProviders;
using SubSonic.Schema;
using SubSonic;

namespace DataAccess.Entities
{
	/// <summary>
	/// Table: CalibrationTaskMethodics
	/// Primary Key: Id
	/// </summary>

	public class CalibrationTaskMethodicsTable: DatabaseTable
	{
		/// <summary>
		/// Chains to the provider constructor with null, so both constructors add the same five
		/// columns.
		/// </summary>
		public CalibrationTaskMethodicsTable():this(null)
		{
		}
		
		public CalibrationTaskMethodicsTable(IDataProvider provider):base("CalibrationTaskMethodics",provider)
		{
			ClassName = "CalibrationTaskMethodic";
			SchemaName = @"ROTOR_DB_dbo";
			
			// Unlike the keys of the other three tables, this Id is marked AutoIncrement.
			Columns.Add(new DatabaseColumn("Id", this)
			{
				IsPrimaryKey = true, DataType = DbType.Int64, IsNullable = false, AutoIncrement = true, IsForeignKey = true, MaxLength = 0, 	DefaultSetting = null, IsReadOnly = false
				
			});

			// IdDevice, IdSerie and IdTaskMethodic are all required and flagged as foreign keys.
			Columns.Add(new DatabaseColumn("IdDevice", this)
			{
				IsPrimaryKey = false, DataType = DbType.Int64, IsNullable = false, AutoIncrement = false, IsForeignKey = true, MaxLength = 0, 	DefaultSetting = null, IsReadOnly = false
				
			});

			Columns.Add(new DatabaseColumn("IdSerie", this)
			{
				IsPrimaryKey = false, DataType = DbType.Int64, IsNullable = false, AutoIncrement = false, IsForeignKey = true, MaxLength = 0, 	DefaultSetting = null, IsReadOnly = false
				
			});

			Columns.Add(new DatabaseColumn("IdTaskMethodic", this)
			{
				IsPrimaryKey = false, DataType = DbType.Int64, IsNullable = false, AutoIncrement = false, IsForeignKey = true, MaxLength = 0, 	DefaultSetting = null, IsReadOnly = false
				
			});

			// IsForced is an Int32 with DefaultSetting 0, the only numeric default among these
			// tables.
			Columns.Add(new DatabaseColumn("IsForced", this)
			{
				IsPrimaryKey = false, DataType = DbType.Int32, IsNullable = false, AutoIncrement = false, IsForeignKey = false, MaxLength = 0, 	DefaultSetting = 0, IsReadOnly = false
				
			});

		}
		
		/// <summary>
		/// This property is static so the table can be named without an instance, and it must match
		/// the base constructor's literal.
		/// </summary>
		public static string TableName
		{
			get { return "CalibrationTaskMethodics"; }
		}
		
		public IColumn Id {
			get { return GetColumn("Id"); }
		}		public static string IdColumn {
			get { return @"Id"; }
		}
		public static string IdColumnQualifiedName {
			get { return @"`ROTOR_DB_dbo`.`CalibrationTaskMethodics`.`Id`"; }
		}

		public IColumn IdDevice {
			get { return GetColumn("IdDevice"); }
		}		public static string IdDeviceColumn {
			get { return @"IdDevice"; }
		}
		public static string IdDeviceColumnQualifiedName {
			get { return @"`ROTOR_DB_dbo`.`CalibrationTaskMethodics`.`IdDevice`"; }
		}

		public IColumn IdSerie {
			get { return GetColumn("IdSerie"); }
		}		public static string IdSerieColumn {
			get { return @"IdSerie"; }
		}
		public static string IdSerieColumnQualifiedName {
			get { return @"`ROTOR_DB_dbo`.`CalibrationTaskMethodics`.`IdSerie`"; }
		}

		public IColumn IdTaskMethodic {
			get { return GetColumn("IdTaskMethodic"); }
		}		public static string IdTaskMethodicColumn {
			get { return @"IdTaskMethodic"; }
		}
		public static string IdTaskMethodicColumnQualifiedName {
			get { return @"`ROTOR_DB_dbo`.`CalibrationTaskMethodics`.`IdTaskMethodic`"; }
		}

		public IColumn IsForced {
			get { return GetColumn("IsForced"); }
		}		public static string IsForcedColumn {
			get { return @"IsForced"; }
		}
		/// <summary>
		/// This property is named IsForcedQualifiedName, without the Column part the other
		/// qualified-name properties have, so code looking for IsForcedColumnQualifiedName will not
		/// find it.
		/// </summary>
		public static string IsForcedQualifiedName {
			get { return @"`ROTOR_DB_dbo`.`CalibrationTaskMethodics`.`IsForced`"; }
		}
	}
}

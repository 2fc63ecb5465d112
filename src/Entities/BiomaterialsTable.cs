/*
 * Describes the Biomaterials table to SubSonic. The constructor registers nine column definitions
 * in the ROTOR_DB_dbo schema: name, designation, a numeric system type, audit dates and users, and
 * a code. The instance properties return a column definition by name through GetColumn after
 * construction. The static properties expose the same names as constant strings, either bare or
 * qualified with schema and table in backticks. Here the audit columns are named CreatedOn,
 * ModifiedOn, CreatedBy and ModifiedBy, without the A prefix used by ArchivedSampleResults, so
 * queries over both tables cannot share these names.
 */
using System;
using System.Data;
using SubSonic.DataProviders;
using SubSonic.Schema;
using SubSonic;

namespace DataAccess.Entities
{
	/// <summary>
	/// Table: Biomaterials
	/// Primary Key: Id
	/// </summary>

	public class BiomaterialsTable: DatabaseTable
	{
		/// <summary>
		/// Passes a null provider to the other constructor, so the column list is built the same
		/// way with or without a provider.
		/// </summary>
		public BiomaterialsTable():this(null)
		{
		}
		
		public BiomaterialsTable(IDataProvider provider):base("Biomaterials",provider)
		{
			// This is the singular entity name, kept separate from the plural table name given to
			// the base constructor.
			ClassName = "Biomaterial";
			SchemaName = @"ROTOR_DB_dbo";
			
			// Id is the Int64 primary key and is not marked AutoIncrement.
			Columns.Add(new DatabaseColumn("Id", this)
			{
				IsPrimaryKey = true, DataType = DbType.Int64, IsNullable = false, AutoIncrement = false, IsForeignKey = true, MaxLength = 0, 	DefaultSetting = null, IsReadOnly = false
				
			});

			// Name is required, allows up to 1024 characters and has an empty-string default
			// setting.
			Columns.Add(new DatabaseColumn("Name", this)
			{
				IsPrimaryKey = false, DataType = DbType.StringFixedLength, IsNullable = false, AutoIncrement = false, IsForeignKey = false, MaxLength = 1024, 	DefaultSetting = @"", IsReadOnly = false
				
			});

			// Designation is capped at 50 characters and, unlike Name, has no default setting.
			Columns.Add(new DatabaseColumn("Designation", this)
			{
				IsPrimaryKey = false, DataType = DbType.StringFixedLength, IsNullable = false, AutoIncrement = false, IsForeignKey = false, MaxLength = 50, 	DefaultSetting = null, IsReadOnly = false
				
			});

			// SystemType is a required Int32, and this schema gives its values no meaning.
			Columns.Add(new DatabaseColumn("SystemType", this)
			{
				IsPrimaryKey = false, DataType = DbType.Int32, IsNullable = false, AutoIncrement = false, IsForeignKey = false, MaxLength = 0, 	DefaultSetting = null, IsReadOnly = false
				
			});

			Columns.Add(new DatabaseColumn("CreatedOn", this)
			{
				IsPrimaryKey = false, DataType = DbType.DateTime, IsNullable = false, AutoIncrement = false, IsForeignKey = false, MaxLength = 0, 	DefaultSetting = null, IsReadOnly = false
				
			});

			Columns.Add(new DatabaseColumn("ModifiedOn", this)
			{
				IsPrimaryKey = false, DataType = DbType.DateTime, IsNullable = false, AutoIncrement = false, IsForeignKey = false, MaxLength = 0, 	DefaultSetting = null, IsReadOnly = false
				
			});

			// CreatedBy and ModifiedBy have a null DefaultSetting, unlike the A-prefixed user
			// columns in ArchivedSampleResultsTable.
			Columns.Add(new DatabaseColumn("CreatedBy", this)
			{
				IsPrimaryKey = false, DataType = DbType.StringFixedLength, IsNullable = false, AutoIncrement = false, IsForeignKey = false, MaxLength = 255, 	DefaultSetting = null, IsReadOnly = false
				
			});

			Columns.Add(new DatabaseColumn("ModifiedBy", this)
			{
				IsPrimaryKey = false, DataType = DbType.StringFixedLength, IsNullable = false, AutoIncrement = false, IsForeignKey = false, MaxLength = 255, 	DefaultSetting = null, IsReadOnly = false
				
			});

			// Code is the only nullable column in this table.
			Columns.Add(new DatabaseColumn("Code", this)
			{
				IsPrimaryKey = false, DataType = DbType.StringFixedLength, IsNullable = true, AutoIncrement = false, IsForeignKey = false, MaxLength = 255, 	DefaultSetting = @"", IsReadOnly = false
				
			});

		}
		
		/// <summary>
		/// This static name repeats the literal passed to the base constructor.
		/// </summary>
		public static string TableName
		{
			get { return "Biomaterials"; }
		}
		
		public IColumn Id {
			get { return GetColumn("Id"); }
		}		public static string IdColumn {
			get { return @"Id"; }
		}
		public static string IdColumnQualifiedName {
			get { return @"`ROTOR_DB_dbo`.`Biomaterials`.`Id`"; }
		}

		/// <summary>
		/// The lookup depends on "Name" matching the string used in Columns.Add exactly.
		/// </summary>
		public IColumn Name {
			get { return GetColumn("Name"); }
		}		public static string NameColumn {
			get { return @"Name"; }
		}
		public static string NameColumnQualifiedName {
			get { return @"`ROTOR_DB_dbo`.`Biomaterials`.`Name`"; }
		}

		public IColumn Designation {
			get { return GetColumn("Designation"); }
		}		public static string DesignationColumn {
			get { return @"Designation"; }
		}
		public static string DesignationColumnQualifiedName {
			get { return @"`ROTOR_DB_dbo`.`Biomaterials`.`Designation`"; }
		}

		public IColumn SystemType {
			get { return GetColumn("SystemType"); }
		}		public static string SystemTypeColumn {
			get { return @"SystemType"; }
		}
		public static string SystemTypeColumnQualifiedName {
			get { return @"`ROTOR_DB_dbo`.`Biomaterials`.`SystemType`"; }
		}

		public IColumn CreatedOn {
			get { return GetColumn("CreatedOn"); }
		}		public static string CreatedOnColumn {
			get { return @"CreatedOn"; }
		}
		public static string CreatedOnColumnQualifiedName {
			get { return @"`ROTOR_DB_dbo`.`Biomaterials`.`CreatedOn`"; }
		}

		public IColumn ModifiedOn {
			get { return GetColumn("ModifiedOn"); }
		}		public static string ModifiedOnColumn {
			get { return @"ModifiedOn"; }
		}
		public static string ModifiedOnColumnQualifiedName {
			get { return @"`ROTOR_DB_dbo`.`Biomaterials`.`ModifiedOn`"; }
		}

		public IColumn CreatedBy {
			get { return GetColumn("CreatedBy"); }
		}		public static string CreatedByColumn {
			get { return @"CreatedBy"; }
		}
		public static string CreatedByColumnQualifiedName {
			get { return @"`ROTOR_DB_dbo`.`Biomaterials`.`CreatedBy`"; }
		}

		public IColumn ModifiedBy {
			get { return GetColumn("ModifiedBy"); }
		}		public static string ModifiedByColumn {
			get { return @"ModifiedBy"; }
		}
		public static string ModifiedByColumnQualifiedName {
			get { return @"`ROTOR_DB_dbo`.`Biomaterials`.`ModifiedBy`"; }
		}

		public IColumn Code {
			get { return GetColumn("Code"); }
		}		public static string CodeColumn {
			get { return @"Code"; }
		}
		/// <summary>
		/// The schema and table are copied into this string, so it does not follow changes to
		/// SchemaName or TableName.
		/// </summary>
		public static string CodeColumnQualifiedName {
			get { return @"`ROTOR_DB_dbo`.`Biomaterials`.`Code`"; }
		}
	}
}

/*
 * Describes the ArchivedSamples result table to SubSonic. The constructor registers ten column
 * definitions in the inherited Columns collection under the ROTOR_DB_dbo schema, setting each
 * column's type, nullability, key flags and length. The instance properties return those
 * definitions by name through GetColumn, so they find something only after the constructor has
 * added the columns. The static properties return bare and fully qualified column names as fixed
 * strings, so queries can be built without an instance. Each column name is written as a separate
 * literal in Columns.Add, in GetColumn and in both static properties, so renaming a column means
 * changing all of them.
 */
using System;
using System.Data;
using SubSonic.DataProviders;
using SubSonic.Schema;
using SubSonic;

namespace DataAccess.Entities
{
	/// <summary>
	/// Table: ArchivedSampleResults
	/// Primary Key: Id
	/// </summary>

	public class ArchivedSampleResultsTable: DatabaseTable
	{
		/// <summary>
		/// Chains to the provider constructor with null, so both constructors build the same column
		/// list; DatabaseTable decides what a null provider means.
		/// </summary>
		public ArchivedSampleResultsTable():this(null)
		{
		}
		
		public ArchivedSampleResultsTable(IDataProvider provider):base("ArchivedSampleResults",provider)
		{
			// The singular entity name is set apart from the plural table name given to the base
			// constructor, so each has to be changed on its own.
			ClassName = "ArchivedSampleResult";
			// This schema name is also written out inside every QualifiedName string below, and
			// changing it here does not update them.
			SchemaName = @"ROTOR_DB_dbo";
			
			// Id is the single primary key of this table, and unlike the key of
			// CalibrationTaskMethodicsTable it is not marked AutoIncrement.
			Columns.Add(new DatabaseColumn("Id", this)
			{
				IsPrimaryKey = true, DataType = DbType.Int64, IsNullable = false, AutoIncrement = false, IsForeignKey = true, MaxLength = 0, 	DefaultSetting = null, IsReadOnly = false
				
			});

			// IdOrder, IdTaskMethodic and IdTask are required Int64 columns flagged as foreign
			// keys.
			Columns.Add(new DatabaseColumn("IdOrder", this)
			{
				IsPrimaryKey = false, DataType = DbType.Int64, IsNullable = false, AutoIncrement = false, IsForeignKey = true, MaxLength = 0, 	DefaultSetting = null, IsReadOnly = false
				
			});

			Columns.Add(new DatabaseColumn("IdTaskMethodic", this)
			{
				IsPrimaryKey = false, DataType = DbType.Int64, IsNullable = false, AutoIncrement = false, IsForeignKey = true, MaxLength = 0, 	DefaultSetting = null, IsReadOnly = false
				
			});

			Columns.Add(new DatabaseColumn("IdTask", this)
			{
				IsPrimaryKey = false, DataType = DbType.Int64, IsNullable = false, AutoIncrement = false, IsForeignKey = true, MaxLength = 0, 	DefaultSetting = null, IsReadOnly = false
				
			});

			// ResultStatus is stored as a required Int32, and this schema gives its values no
			// meaning.
			Columns.Add(new DatabaseColumn("ResultStatus", this)
			{
				IsPrimaryKey = false, DataType = DbType.Int32, IsNullable = false, AutoIncrement = false, IsForeignKey = false, MaxLength = 0, 	DefaultSetting = null, IsReadOnly = false
				
			});

			Columns.Add(new DatabaseColumn("ACreatedOn", this)
			{
				IsPrimaryKey = false, DataType = DbType.DateTime, IsNullable = false, AutoIncrement = false, IsForeignKey = false, MaxLength = 0, 	DefaultSetting = null, IsReadOnly = false
				
			});

			Columns.Add(new DatabaseColumn("AModifiedOn", this)
			{
				IsPrimaryKey = false, DataType = DbType.DateTime, IsNullable = false, AutoIncrement = false, IsForeignKey = false, MaxLength = 0, 	DefaultSetting = null, IsReadOnly = false
				
			});

			// Both audit user columns are fixed-length strings of up to 255 characters with an
			// empty-string default setting, while the two audit date columns above have no
			// default.
			Columns.Add(new DatabaseColumn("ACreatedBy", this)
			{
				IsPrimaryKey = false, DataType = DbType.StringFixedLength, IsNullable = false, AutoIncrement = false, IsForeignKey = false, MaxLength = 255, 	DefaultSetting = @"", IsReadOnly = false
				
			});

			Columns.Add(new DatabaseColumn("AModifiedBy", this)
			{
				IsPrimaryKey = false, DataType = DbType.StringFixedLength, IsNullable = false, AutoIncrement = false, IsForeignKey = false, MaxLength = 255, 	DefaultSetting = @"", IsReadOnly = false
				
			});

			// PrintsCount is a required Int32 with no default setting and is the last column
			// added.
			Columns.Add(new DatabaseColumn("PrintsCount", this)
			{
				IsPrimaryKey = false, DataType = DbType.Int32, IsNullable = false, AutoIncrement = false, IsForeignKey = false, MaxLength = 0, 	DefaultSetting = null, IsReadOnly = false
				
			});

		}
		
		/// <summary>
		/// This property is static so callers can name the table without building the schema; its
		/// literal repeats the one passed to the base constructor.
		/// </summary>
		public static string TableName
		{
			get { return "ArchivedSampleResults"; }
		}
		
		/// <summary>
		/// GetColumn looks up the definition by the name given in Columns.Add, so if the two
		/// literals differ the lookup will not find the column added above.
		/// </summary>
		public IColumn Id {
			get { return GetColumn("Id"); }
		}		public static string IdColumn {
			get { return @"Id"; }
		}
		/// <summary>
		/// Each part is quoted with backticks, so Id gives
		/// `ROTOR_DB_dbo`.`ArchivedSampleResults`.`Id`; the string is constant and does not depend
		/// on the provider.
		/// </summary>
		public static string IdColumnQualifiedName {
			get { return @"`ROTOR_DB_dbo`.`ArchivedSampleResults`.`Id`"; }
		}

		public IColumn IdOrder {
			get { return GetColumn("IdOrder"); }
		}		public static string IdOrderColumn {
			get { return @"IdOrder"; }
		}
		public static string IdOrderColumnQualifiedName {
			get { return @"`ROTOR_DB_dbo`.`ArchivedSampleResults`.`IdOrder`"; }
		}

		public IColumn IdTaskMethodic {
			get { return GetColumn("IdTaskMethodic"); }
		}		public static string IdTaskMethodicColumn {
			get { return @"IdTaskMethodic"; }
		}
		public static string IdTaskMethodicColumnQualifiedName {
			get { return @"`ROTOR_DB_dbo`.`ArchivedSampleResults`.`IdTaskMethodic`"; }
		}

		public IColumn IdTask {
			get { return GetColumn("IdTask"); }
		}		public static string IdTaskColumn {
			get { return @"IdTask"; }
		}
		public static string IdTaskColumnQualifiedName {
			get { return @"`ROTOR_DB_dbo`.`ArchivedSampleResults`.`IdTask`"; }
		}

		public IColumn ResultStatus {
			get { return GetColumn("ResultStatus"); }
		}		public static string ResultStatusColumn {
			get { return @"ResultStatus"; }
		}
		public static string ResultStatusColumnQualifiedName {
			get { return @"`ROTOR_DB_dbo`.`ArchivedSampleResults`.`ResultStatus`"; }
		}

		public IColumn ACreatedOn {
			get { return GetColumn("ACreatedOn"); }
		}		public static string ACreatedOnColumn {
			get { return @"ACreatedOn"; }
		}
		public static string ACreatedOnColumnQualifiedName {
			get { return @"`ROTOR_DB_dbo`.`ArchivedSampleResults`.`ACreatedOn`"; }
		}

		public IColumn AModifiedOn {
			get { return GetColumn("AModifiedOn"); }
		}		public static string AModifiedOnColumn {
			get { return @"AModifiedOn"; }
		}
		public static string AModifiedOnColumnQualifiedName {
			get { return @"`ROTOR_DB_dbo`.`ArchivedSampleResults`.`AModifiedOn`"; }
		}

		public IColumn ACreatedBy {
			get { return GetColumn("ACreatedBy"); }
		}		public static string ACreatedByColumn {
			get { return @"ACreatedBy"; }
		}
		public static string ACreatedByColumnQualifiedName {
			get { return @"`ROTOR_DB_dbo`.`ArchivedSampleResults`.`ACreatedBy`"; }
		}

		public IColumn AModifiedBy {
			get { return GetColumn("AModifiedBy"); }
		}		public static string AModifiedByColumn {
			get { return @"AModifiedBy"; }
		}
		public static string AModifiedByColumnQualifiedName {
			get { return @"`ROTOR_DB_dbo`.`ArchivedSampleResults`.`AModifiedBy`"; }
		}

		public IColumn PrintsCount {
			get { return GetColumn("PrintsCount"); }
		}		public static string PrintsCountColumn {
			get { return @"PrintsCount"; }
		}
		/// <summary>
		/// Like every qualified name here, this one repeats the schema and table literals and must
		/// be edited along with SchemaName or TableName.
		/// </summary>
		public static string PrintsCountColumnQualifiedName {
			get { return @"`ROTOR_DB_dbo`.`ArchivedSampleResults`.`PrintsCount`"; }
		}
	}
}

/*
 * Describes the ArchivedSamples table to SubSonic. The constructor adds nine column definitions
 * under ROTOR_DB_dbo: a prefix, number and suffix as fixed-length strings, references to a
 * biomaterial and a patient, sender details and a sampling date. The instance properties fetch
 * those definitions by name with GetColumn once the constructor has run. The static properties
 * return plain and backtick-qualified names as constant strings. Each column name is spelled out
 * separately in Columns.Add, in GetColumn and in the static properties, so the spellings must stay
 * identical.
 */
using System;
using System.Data;
using SubSonic.DataProviders;
using SubSonic.Schema;
using SubSonic;

namespace DataAccess.Entities
{
	/// <summary>
	/// Table: ArchivedSamples
	/// Primary Key: Id
	/// </summary>

	public class ArchivedSamplesTable: DatabaseTable
	{
		/// <summary>
		/// The parameterless form passes a null provider through the other constructor, so both
		/// forms build the same column list.
		/// </summary>
		public ArchivedSamplesTable():this(null)
		{
		}
		
		public ArchivedSamplesTable(IDataProvider provider):base("ArchivedSamples",provider)
		{
			// This sets the singular entity name, while the plural table name goes separately to
			// the base constructor.
			ClassName = "ArchivedSample";
			SchemaName = @"ROTOR_DB_dbo";
			
			// Id is the Int64 primary key and is not marked AutoIncrement.
			Columns.Add(new DatabaseColumn("Id", this)
			{
				IsPrimaryKey = true, DataType = DbType.Int64, IsNullable = false, AutoIncrement = false, IsForeignKey = true, MaxLength = 0, 	DefaultSetting = null, IsReadOnly = false
				
			});

			// Prefix and Suffix are nullable but Number between them is not, so a row needs at
			// least the number part.
			Columns.Add(new DatabaseColumn("Prefix", this)
			{
				IsPrimaryKey = false, DataType = DbType.StringFixedLength, IsNullable = true, AutoIncrement = false, IsForeignKey = false, MaxLength = 1024, 	DefaultSetting = @"", IsReadOnly = false
				
			});

			Columns.Add(new DatabaseColumn("Number", this)
			{
				IsPrimaryKey = false, DataType = DbType.StringFixedLength, IsNullable = false, AutoIncrement = false, IsForeignKey = false, MaxLength = 1024, 	DefaultSetting = @"", IsReadOnly = false
				
			});

			Columns.Add(new DatabaseColumn("Suffix", this)
			{
				IsPrimaryKey = false, DataType = DbType.StringFixedLength, IsNullable = true, AutoIncrement = false, IsForeignKey = false, MaxLength = 1025, 	DefaultSetting = @"", IsReadOnly = false
				
			});

			// IdBiomaterial is required but IdPatient below is nullable, so a sample row may have
			// no patient reference.
			Columns.Add(new DatabaseColumn("IdBiomaterial", this)
			{
				IsPrimaryKey = false, DataType = DbType.Int64, IsNullable = false, AutoIncrement = false, IsForeignKey = true, MaxLength = 0, 	DefaultSetting = null, IsReadOnly = false
				
			});

			Columns.Add(new DatabaseColumn("IdPatient", this)
			{
				IsPrimaryKey = false, DataType = DbType.Int64, IsNullable = true, AutoIncrement = false, IsForeignKey = true, MaxLength = 0, 	DefaultSetting = null, IsReadOnly = false
				
			});

			// The two sender columns are required fixed-length strings, allowed up to 1024 and
			// 1025 characters, with an empty-string default setting.
			Columns.Add(new DatabaseColumn("SenderInfo", this)
			{
				IsPrimaryKey = false, DataType = DbType.StringFixedLength, IsNullable = false, AutoIncrement = false, IsForeignKey = false, MaxLength = 1024, 	DefaultSetting = @"", IsReadOnly = false
				
			});

			Columns.Add(new DatabaseColumn("SenderOrganization", this)
			{
				IsPrimaryKey = false, DataType = DbType.StringFixedLength, IsNullable = false, AutoIncrement = false, IsForeignKey = false, MaxLength = 1025, 	DefaultSetting = @"", IsReadOnly = false
				
			});

			// SamplingDate is a required DateTime with no default setting.
			Columns.Add(new DatabaseColumn("SamplingDate", this)
			{
				IsPrimaryKey = false, DataType = DbType.DateTime, IsNullable = false, AutoIncrement = false, IsForeignKey = false, MaxLength = 0, 	DefaultSetting = null, IsReadOnly = false
				
			});

		}
		
		/// <summary>
		/// This property is static so queries can name the table without an instance; it must match
		/// the name given to the base constructor.
		/// </summary>
		public static string TableName
		{
			get { return "ArchivedSamples"; }
		}
		
		public IColumn Id {
			get { return GetColumn("Id"); }
		}		public static string IdColumn {
			get { return @"Id"; }
		}
		public static string IdColumnQualifiedName {
			get { return @"`ROTOR_DB_dbo`.`ArchivedSamples`.`Id`"; }
		}

		public IColumn Prefix {
			get { return GetColumn("Prefix"); }
		}		public static string PrefixColumn {
			get { return @"Prefix"; }
		}
		public static string PrefixColumnQualifiedName {
			get { return @"`ROTOR_DB_dbo`.`ArchivedSamples`.`Prefix`"; }
		}

		public IColumn Number {
			get { return GetColumn("Number"); }
		}		public static string NumberColumn {
			get { return @"Number"; }
		}
		public static string NumberColumnQualifiedName {
			get { return @"`ROTOR_DB_dbo`.`ArchivedSamples`.`Number`"; }
		}

		public IColumn Suffix {
			get { return GetColumn("Suffix"); }
		}		public static string SuffixColumn {
			get { return @"Suffix"; }
		}
		public static string SuffixColumnQualifiedName {
			get { return @"`ROTOR_DB_dbo`.`ArchivedSamples`.`Suffix`"; }
		}

		/// <summary>
		/// GetColumn matches on the exact name used in Columns.Add, so this literal and the one in
		/// the constructor have to change together.
		/// </summary>
		public IColumn IdBiomaterial {
			get { return GetColumn("IdBiomaterial"); }
		}		public static string IdBiomaterialColumn {
			get { return @"IdBiomaterial"; }
		}
		public static string IdBiomaterialColumnQualifiedName {
			get { return @"`ROTOR_DB_dbo`.`ArchivedSamples`.`IdBiomaterial`"; }
		}

		public IColumn IdPatient {
			get { return GetColumn("IdPatient"); }
		}		public static string IdPatientColumn {
			get { return @"IdPatient"; }
		}
		public static string IdPatientColumnQualifiedName {
			get { return @"`ROTOR_DB_dbo`.`ArchivedSamples`.`IdPatient`"; }
		}

		public IColumn SenderInfo {
			get { return GetColumn("SenderInfo"); }
		}		public static string SenderInfoColumn {
			get { return @"SenderInfo"; }
		}
		public static string SenderInfoColumnQualifiedName {
			get { return @"`ROTOR_DB_dbo`.`ArchivedSamples`.`SenderInfo`"; }
		}

		public IColumn SenderOrganization {
			get { return GetColumn("SenderOrganization"); }
		}		public static string SenderOrganizationColumn {
			get { return @"SenderOrganization"; }
		}
		public static string SenderOrganizationColumnQualifiedName {
			get { return @"`ROTOR_DB_dbo`.`ArchivedSamples`.`SenderOrganization`"; }
		}

		public IColumn SamplingDate {
			get { return GetColumn("SamplingDate"); }
		}		public static string SamplingDateColumn {
			get { return @"SamplingDate"; }
		}
		/// <summary>
		/// The result is `ROTOR_DB_dbo`.`ArchivedSamples`.`SamplingDate`, built by hand from the
		/// schema, table and column literals.
		/// </summary>
		public static string SamplingDateColumnQualifiedName {
			get { return @"`ROTOR_DB_dbo`.`ArchivedSamples`.`SamplingDate`"; }
		}
	}
}

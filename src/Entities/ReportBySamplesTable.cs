/*
 * Describes the ReportBySamples table to SubSonic so that queries can be built against it by
 * column. The constructor registers every column once, with its type, nullability, length and
 * default. Each column then gets three accessors: an instance property that fetches the registered
 * column object through GetColumn, a static property with its bare name, and a static property
 * with its schema- and table-qualified name. Lookups go by exact name, so a name in a GetColumn
 * call or a name string must match the one given to Columns.Add. No column is marked as primary
 * key, foreign key, auto-increment or read-only.
 */
using System;
using System.Data;

namespace DataAccess.Entities
{
	/// <summary>
	/// Table schema for the ReportBySample class.
	/// </summary>
    public class ReportBySamplesTable: SubSonic.Schema.DatabaseTable
    {
		/// <summary>
		/// Chains to the provider constructor with null, so the column setup lives only in the
		/// constructor below and both ways of creating the table end up with the same columns.
		/// </summary>
		public ReportBySamplesTable() : this(null) {}

		/// <summary>
		/// The table name passed to the base must stay equal to the string returned by TableName,
		/// because both name the same table.
		/// </summary>
		public ReportBySamplesTable(SubSonic.DataProviders.IDataProvider provider) : base("ReportBySamples", provider)
		{  
				// The entity class name is the singular ReportBySample, while the table name is
				// the plural ReportBySamples.
				ClassName = "ReportBySample";
				// The same schema name is written as a literal inside every QualifiedName property
				// below, so renaming the schema here means changing each of those strings as well.
				SchemaName = "ROTOR_DB_dbo";
		    // sid is a required Int64 with default 0, but it is not flagged as the key, so nothing
		    // in this schema marks a row as unique.
		    Columns.Add(new SubSonic.Schema.DatabaseColumn("sid", this)
			    {
				    IsPrimaryKey = false, 
				    DataType = DbType.Int64, 
				    IsNullable = false, 
				    AutoIncrement = false, 
				    IsForeignKey = false, 
				    MaxLength = 0, 
				    DefaultSetting = 0, 
				    IsReadOnly = false
			    });
						// Prefix and Suffix are nullable while Number between them is required;
						// all three are fixed-length strings of up to 1024 characters defaulting
						// to an empty string.
						Columns.Add(new SubSonic.Schema.DatabaseColumn("Prefix", this)
			    {
				    IsPrimaryKey = false, 
				    DataType = DbType.StringFixedLength, 
				    IsNullable = true, 
				    AutoIncrement = false, 
				    IsForeignKey = false, 
				    MaxLength = 1024, 
				    DefaultSetting = @"", 
				    IsReadOnly = false
			    });
						Columns.Add(new SubSonic.Schema.DatabaseColumn("Number", this)
			    {
				    IsPrimaryKey = false, 
				    DataType = DbType.StringFixedLength, 
				    IsNullable = false, 
				    AutoIncrement = false, 
				    IsForeignKey = false, 
				    MaxLength = 1024, 
				    DefaultSetting = @"", 
				    IsReadOnly = false
			    });
						Columns.Add(new SubSonic.Schema.DatabaseColumn("Suffix", this)
			    {
				    IsPrimaryKey = false, 
				    DataType = DbType.StringFixedLength, 
				    IsNullable = true, 
				    AutoIncrement = false, 
				    IsForeignKey = false, 
				    MaxLength = 1024, 
				    DefaultSetting = @"", 
				    IsReadOnly = false
			    });
						// The column name contains a space; the property generated for it below
						// drops the space (IdPatientA), but every lookup and name string keeps the
						// exact "IdPatient A" form.
						Columns.Add(new SubSonic.Schema.DatabaseColumn("IdPatient A", this)
			    {
				    IsPrimaryKey = false, 
				    DataType = DbType.Int64, 
				    IsNullable = true, 
				    AutoIncrement = false, 
				    IsForeignKey = false, 
				    MaxLength = 0, 
				    DefaultSetting = null, 
				    IsReadOnly = false
			    });
						// SenderInfo is nullable, unlike SenderOrganization registered right after
						// it, which is required.
						Columns.Add(new SubSonic.Schema.DatabaseColumn("SenderInfo", this)
			    {
				    IsPrimaryKey = false, 
				    DataType = DbType.StringFixedLength, 
				    IsNullable = true, 
				    AutoIncrement = false, 
				    IsForeignKey = false, 
				    MaxLength = 1024, 
				    DefaultSetting = @"", 
				    IsReadOnly = false
			    });
						// Its MaxLength is 1025, whereas the other long fixed-length text columns
						// here use 1024.
						Columns.Add(new SubSonic.Schema.DatabaseColumn("SenderOrganization", this)
			    {
				    IsPrimaryKey = false, 
				    DataType = DbType.StringFixedLength, 
				    IsNullable = false, 
				    AutoIncrement = false, 
				    IsForeignKey = false, 
				    MaxLength = 1025, 
				    DefaultSetting = @"", 
				    IsReadOnly = false
			    });
						// SamplingDate and CreatedOn are required DateTime columns with no default
						// setting, so a value has to be supplied for each.
						Columns.Add(new SubSonic.Schema.DatabaseColumn("SamplingDate", this)
			    {
				    IsPrimaryKey = false, 
				    DataType = DbType.DateTime, 
				    IsNullable = false, 
				    AutoIncrement = false, 
				    IsForeignKey = false, 
				    MaxLength = 0, 
				    DefaultSetting = null, 
				    IsReadOnly = false
			    });
						Columns.Add(new SubSonic.Schema.DatabaseColumn("CreatedOn", this)
			    {
				    IsPrimaryKey = false, 
				    DataType = DbType.DateTime, 
				    IsNullable = false, 
				    AutoIncrement = false, 
				    IsForeignKey = false, 
				    MaxLength = 0, 
				    DefaultSetting = null, 
				    IsReadOnly = false
			    });
						// IdBiomaterial and BiomaterialName are both required; the numeric id and
						// its name sit side by side in this table.
						Columns.Add(new SubSonic.Schema.DatabaseColumn("IdBiomaterial", this)
			    {
				    IsPrimaryKey = false, 
				    DataType = DbType.Int64, 
				    IsNullable = false, 
				    AutoIncrement = false, 
				    IsForeignKey = false, 
				    MaxLength = 0, 
				    DefaultSetting = null, 
				    IsReadOnly = false
			    });
						Columns.Add(new SubSonic.Schema.DatabaseColumn("BiomaterialName", this)
			    {
				    IsPrimaryKey = false, 
				    DataType = DbType.StringFixedLength, 
				    IsNullable = false, 
				    AutoIncrement = false, 
				    IsForeignKey = false, 
				    MaxLength = 1024, 
				    DefaultSetting = @"", 
				    IsReadOnly = false
			    });
						// PatientInfo, PatientInfoEx and PatientExtId are all nullable
						// fixed-length strings with an empty-string default.
						Columns.Add(new SubSonic.Schema.DatabaseColumn("PatientInfo", this)
			    {
				    IsPrimaryKey = false, 
				    DataType = DbType.StringFixedLength, 
				    IsNullable = true, 
				    AutoIncrement = false, 
				    IsForeignKey = false, 
				    MaxLength = 1024, 
				    DefaultSetting = @"", 
				    IsReadOnly = false
			    });
						Columns.Add(new SubSonic.Schema.DatabaseColumn("PatientInfoEx", this)
			    {
				    IsPrimaryKey = false, 
				    DataType = DbType.StringFixedLength, 
				    IsNullable = true, 
				    AutoIncrement = false, 
				    IsForeignKey = false, 
				    MaxLength = 1024, 
				    DefaultSetting = @"", 
				    IsReadOnly = false
			    });
						Columns.Add(new SubSonic.Schema.DatabaseColumn("PatientExtId", this)
			    {
				    IsPrimaryKey = false, 
				    DataType = DbType.StringFixedLength, 
				    IsNullable = true, 
				    AutoIncrement = false, 
				    IsForeignKey = false, 
				    MaxLength = 1024, 
				    DefaultSetting = @"", 
				    IsReadOnly = false
			    });
						// PatientBirthday is the only nullable DateTime column here; the other two
						// date columns are required.
						Columns.Add(new SubSonic.Schema.DatabaseColumn("PatientBirthday", this)
			    {
				    IsPrimaryKey = false, 
				    DataType = DbType.DateTime, 
				    IsNullable = true, 
				    AutoIncrement = false, 
				    IsForeignKey = false, 
				    MaxLength = 0, 
				    DefaultSetting = null, 
				    IsReadOnly = false
			    });
						// PatientSex is a nullable Int32 that still carries a default of 0.
						Columns.Add(new SubSonic.Schema.DatabaseColumn("PatientSex", this)
			    {
				    IsPrimaryKey = false, 
				    DataType = DbType.Int32, 
				    IsNullable = true, 
				    AutoIncrement = false, 
				    IsForeignKey = false, 
				    MaxLength = 0, 
				    DefaultSetting = 0, 
				    IsReadOnly = false
			    });
						// methodicName and ShortName are required but limited to 255 characters
						// and have no default, unlike the 1024-character text columns.
						Columns.Add(new SubSonic.Schema.DatabaseColumn("methodicName", this)
			    {
				    IsPrimaryKey = false, 
				    DataType = DbType.StringFixedLength, 
				    IsNullable = false, 
				    AutoIncrement = false, 
				    IsForeignKey = false, 
				    MaxLength = 255, 
				    DefaultSetting = null, 
				    IsReadOnly = false
			    });
						Columns.Add(new SubSonic.Schema.DatabaseColumn("ShortName", this)
			    {
				    IsPrimaryKey = false, 
				    DataType = DbType.StringFixedLength, 
				    IsNullable = false, 
				    AutoIncrement = false, 
				    IsForeignKey = false, 
				    MaxLength = 255, 
				    DefaultSetting = null, 
				    IsReadOnly = false
			    });
						// Status is a required Int32 with no default.
						Columns.Add(new SubSonic.Schema.DatabaseColumn("Status", this)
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
						// Code is nullable and, like the two columns before it, capped at 255
						// characters.
						Columns.Add(new SubSonic.Schema.DatabaseColumn("Code", this)
			    {
				    IsPrimaryKey = false, 
				    DataType = DbType.StringFixedLength, 
				    IsNullable = true, 
				    AutoIncrement = false, 
				    IsForeignKey = false, 
				    MaxLength = 255, 
				    DefaultSetting = null, 
				    IsReadOnly = false
			    });
						// Description is the only DbType.String column, a variable-length string
						// rather than fixed-length, with the largest MaxLength here, 65535.
						Columns.Add(new SubSonic.Schema.DatabaseColumn("Description", this)
			    {
				    IsPrimaryKey = false, 
				    DataType = DbType.String, 
				    IsNullable = true, 
				    AutoIncrement = false, 
				    IsForeignKey = false, 
				    MaxLength = 65535, 
				    DefaultSetting = null, 
				    IsReadOnly = false
			    });
						// mid is the last column registered; a required Int64 with no default.
						Columns.Add(new SubSonic.Schema.DatabaseColumn("mid", this)
			    {
				    IsPrimaryKey = false, 
				    DataType = DbType.Int64, 
				    IsNullable = false, 
				    AutoIncrement = false, 
				    IsForeignKey = false, 
				    MaxLength = 0, 
				    DefaultSetting = null, 
				    IsReadOnly = false
			    });
							}
				
					    /// <summary>
					    /// Static, so the table name is available without creating the schema
					    /// object; it returns the same string given to the base constructor.
					    /// </summary>
					    public static string TableName
			    {
				    get
				    {
					    return "ReportBySamples";
				    }
			    }
			    
			    /// <summary>
			    /// Returns the column's schema object, its metadata as registered in the
			    /// constructor, not a value from any row; the name passed to GetColumn must match
			    /// the name used in Columns.Add.
			    /// </summary>
			    public SubSonic.Schema.IColumn sid {
				    get {
					    return GetColumn("sid");
				    }
			    }
			    
				    /// <summary>
				    /// The bare column name, for code that builds queries or reads result fields by
				    /// name without a table instance.
				    /// </summary>
				    public static string sidColumn {
				    get { return "sid"; }
			    }
			    
				    /// <summary>
				    /// Joins three literals into "`ROTOR_DB_dbo`.`ReportBySamples`.`sid`"; the
				    /// backtick closing the table part and the one opening the column part come
				    /// from the middle literal.
				    /// </summary>
				    public static string sidColumnQualifiedName {
				    get { return "`ROTOR_DB_dbo`" + ".`ReportBySamples`.`" + "sid`"; }
			    }
							    /// <summary>
							    /// The same three-accessor pattern follows for each column
							    /// registered in the constructor, in the same order.
							    /// </summary>
							    public SubSonic.Schema.IColumn Prefix {
				    get {
					    return GetColumn("Prefix");
				    }
			    }
			    
				    public static string PrefixColumn {
				    get { return "Prefix"; }
			    }
			    
				    public static string PrefixColumnQualifiedName {
				    get { return "`ROTOR_DB_dbo`" + ".`ReportBySamples`.`" + "Prefix`"; }
			    }
							    /// <summary>
							    /// Number is the required part among Prefix, Number and Suffix.
							    /// </summary>
							    public SubSonic.Schema.IColumn Number {
				    get {
					    return GetColumn("Number");
				    }
			    }
			    
				    public static string NumberColumn {
				    get { return "Number"; }
			    }
			    
				    public static string NumberColumnQualifiedName {
				    get { return "`ROTOR_DB_dbo`" + ".`ReportBySamples`.`" + "Number`"; }
			    }
							    /// <summary>
							    /// Looks up Suffix, a nullable column, so rows may hold no value
							    /// for it.
							    /// </summary>
							    public SubSonic.Schema.IColumn Suffix {
				    get {
					    return GetColumn("Suffix");
				    }
			    }
			    
				    public static string SuffixColumn {
				    get { return "Suffix"; }
			    }
			    
				    public static string SuffixColumnQualifiedName {
				    get { return "`ROTOR_DB_dbo`" + ".`ReportBySamples`.`" + "Suffix`"; }
			    }
							    /// <summary>
							    /// The property name has no space, but the lookup uses the
							    /// registered name "IdPatient A"; calling GetColumn("IdPatientA")
							    /// would not match it.
							    /// </summary>
							    public SubSonic.Schema.IColumn IdPatientA {
				    get {
					    return GetColumn("IdPatient A");
				    }
			    }
			    
				    public static string IdPatientAColumn {
				    // Returns the name with its space, so code that builds SQL from it has to
				    // quote it.
				    get { return "IdPatient A"; }
			    }
			    
				    /// <summary>
				    /// Produces "`ROTOR_DB_dbo`.`ReportBySamples`.`IdPatient A`"; the backticks
				    /// keep "IdPatient A" as one identifier despite the space.
				    /// </summary>
				    public static string IdPatientAColumnQualifiedName {
				    get { return "`ROTOR_DB_dbo`" + ".`ReportBySamples`.`" + "IdPatient A`"; }
			    }
							    public SubSonic.Schema.IColumn SenderInfo {
				    get {
					    return GetColumn("SenderInfo");
				    }
			    }
			    
				    public static string SenderInfoColumn {
				    get { return "SenderInfo"; }
			    }
			    
				    public static string SenderInfoColumnQualifiedName {
				    get { return "`ROTOR_DB_dbo`" + ".`ReportBySamples`.`" + "SenderInfo`"; }
			    }
							    public SubSonic.Schema.IColumn SenderOrganization {
				    get {
					    return GetColumn("SenderOrganization");
				    }
			    }
			    
				    public static string SenderOrganizationColumn {
				    get { return "SenderOrganization"; }
			    }
			    
				    /// <summary>
				    /// Yields "`ROTOR_DB_dbo`.`ReportBySamples`.`SenderOrganization`", following
				    /// the same schema, table and column pattern as every other qualified name.
				    /// </summary>
				    public static string SenderOrganizationColumnQualifiedName {
				    get { return "`ROTOR_DB_dbo`" + ".`ReportBySamples`.`" + "SenderOrganization`"; }
			    }
							    public SubSonic.Schema.IColumn SamplingDate {
				    get {
					    return GetColumn("SamplingDate");
				    }
			    }
			    
				    public static string SamplingDateColumn {
				    get { return "SamplingDate"; }
			    }
			    
				    public static string SamplingDateColumnQualifiedName {
				    get { return "`ROTOR_DB_dbo`" + ".`ReportBySamples`.`" + "SamplingDate`"; }
			    }
							    /// <summary>
							    /// CreatedOn is looked up like the other columns; this schema sets
							    /// no automatic value for it.
							    /// </summary>
							    public SubSonic.Schema.IColumn CreatedOn {
				    get {
					    return GetColumn("CreatedOn");
				    }
			    }
			    
				    public static string CreatedOnColumn {
				    get { return "CreatedOn"; }
			    }
			    
				    public static string CreatedOnColumnQualifiedName {
				    get { return "`ROTOR_DB_dbo`" + ".`ReportBySamples`.`" + "CreatedOn`"; }
			    }
							    /// <summary>
							    /// IdBiomaterial is a required Int64 column.
							    /// </summary>
							    public SubSonic.Schema.IColumn IdBiomaterial {
				    get {
					    return GetColumn("IdBiomaterial");
				    }
			    }
			    
				    public static string IdBiomaterialColumn {
				    get { return "IdBiomaterial"; }
			    }
			    
				    public static string IdBiomaterialColumnQualifiedName {
				    get { return "`ROTOR_DB_dbo`" + ".`ReportBySamples`.`" + "IdBiomaterial`"; }
			    }
							    public SubSonic.Schema.IColumn BiomaterialName {
				    get {
					    return GetColumn("BiomaterialName");
				    }
			    }
			    
				    public static string BiomaterialNameColumn {
				    get { return "BiomaterialName"; }
			    }
			    
				    public static string BiomaterialNameColumnQualifiedName {
				    get { return "`ROTOR_DB_dbo`" + ".`ReportBySamples`.`" + "BiomaterialName`"; }
			    }
							    public SubSonic.Schema.IColumn PatientInfo {
				    get {
					    return GetColumn("PatientInfo");
				    }
			    }
			    
				    public static string PatientInfoColumn {
				    get { return "PatientInfo"; }
			    }
			    
				    public static string PatientInfoColumnQualifiedName {
				    get { return "`ROTOR_DB_dbo`" + ".`ReportBySamples`.`" + "PatientInfo`"; }
			    }
							    public SubSonic.Schema.IColumn PatientInfoEx {
				    get {
					    return GetColumn("PatientInfoEx");
				    }
			    }
			    
				    public static string PatientInfoExColumn {
				    get { return "PatientInfoEx"; }
			    }
			    
				    public static string PatientInfoExColumnQualifiedName {
				    get { return "`ROTOR_DB_dbo`" + ".`ReportBySamples`.`" + "PatientInfoEx`"; }
			    }
							    public SubSonic.Schema.IColumn PatientExtId {
				    get {
					    return GetColumn("PatientExtId");
				    }
			    }
			    
				    public static string PatientExtIdColumn {
				    get { return "PatientExtId"; }
			    }
			    
				    public static string PatientExtIdColumnQualifiedName {
				    get { return "`ROTOR_DB_dbo`" + ".`ReportBySamples`.`" + "PatientExtId`"; }
			    }
							    /// <summary>
							    /// Looks up the nullable DateTime column PatientBirthday.
							    /// </summary>
							    public SubSonic.Schema.IColumn PatientBirthday {
				    get {
					    return GetColumn("PatientBirthday");
				    }
			    }
			    
				    public static string PatientBirthdayColumn {
				    get { return "PatientBirthday"; }
			    }
			    
				    public static string PatientBirthdayColumnQualifiedName {
				    get { return "`ROTOR_DB_dbo`" + ".`ReportBySamples`.`" + "PatientBirthday`"; }
			    }
							    /// <summary>
							    /// Returns the Int32 column's metadata; its default of 0 is part of
							    /// the registered column, not something this getter applies.
							    /// </summary>
							    public SubSonic.Schema.IColumn PatientSex {
				    get {
					    return GetColumn("PatientSex");
				    }
			    }
			    
				    public static string PatientSexColumn {
				    get { return "PatientSex"; }
			    }
			    
				    public static string PatientSexColumnQualifiedName {
				    get { return "`ROTOR_DB_dbo`" + ".`ReportBySamples`.`" + "PatientSex`"; }
			    }
							    /// <summary>
							    /// The property keeps the column's lowercase spelling, so
							    /// methodicName here, methodicNameColumn and the registered name
							    /// all match exactly.
							    /// </summary>
							    public SubSonic.Schema.IColumn methodicName {
				    get {
					    return GetColumn("methodicName");
				    }
			    }
			    
				    public static string methodicNameColumn {
				    get { return "methodicName"; }
			    }
			    
				    public static string methodicNameColumnQualifiedName {
				    get { return "`ROTOR_DB_dbo`" + ".`ReportBySamples`.`" + "methodicName`"; }
			    }
							    public SubSonic.Schema.IColumn ShortName {
				    get {
					    return GetColumn("ShortName");
				    }
			    }
			    
				    public static string ShortNameColumn {
				    get { return "ShortName"; }
			    }
			    
				    public static string ShortNameColumnQualifiedName {
				    get { return "`ROTOR_DB_dbo`" + ".`ReportBySamples`.`" + "ShortName`"; }
			    }
							    /// <summary>
							    /// Status is an Int32 column whose values are not limited to any
							    /// range by this schema.
							    /// </summary>
							    public SubSonic.Schema.IColumn Status {
				    get {
					    return GetColumn("Status");
				    }
			    }
			    
				    public static string StatusColumn {
				    get { return "Status"; }
			    }
			    
				    public static string StatusColumnQualifiedName {
				    get { return "`ROTOR_DB_dbo`" + ".`ReportBySamples`.`" + "Status`"; }
			    }
							    public SubSonic.Schema.IColumn Code {
				    get {
					    return GetColumn("Code");
				    }
			    }
			    
				    public static string CodeColumn {
				    get { return "Code"; }
			    }
			    
				    public static string CodeColumnQualifiedName {
				    get { return "`ROTOR_DB_dbo`" + ".`ReportBySamples`.`" + "Code`"; }
			    }
							    /// <summary>
							    /// Returns the metadata of the only variable-length string column.
							    /// </summary>
							    public SubSonic.Schema.IColumn Description {
				    get {
					    return GetColumn("Description");
				    }
			    }
			    
				    public static string DescriptionColumn {
				    get { return "Description"; }
			    }
			    
				    public static string DescriptionColumnQualifiedName {
				    get { return "`ROTOR_DB_dbo`" + ".`ReportBySamples`.`" + "Description`"; }
			    }
							    /// <summary>
							    /// mid is the last of the accessor sets, matching the last column
							    /// registered in the constructor.
							    /// </summary>
							    public SubSonic.Schema.IColumn mid {
				    get {
					    return GetColumn("mid");
				    }
			    }
			    
				    public static string midColumn {
				    get { return "mid"; }
			    }
			    
				    /// <summary>
				    /// Yields "`ROTOR_DB_dbo`.`ReportBySamples`.`mid`".
				    /// </summary>
				    public static string midColumnQualifiedName {
				    get { return "`ROTOR_DB_dbo`" + ".`ReportBySamples`.`" + "mid`"; }
			    }
						}
}

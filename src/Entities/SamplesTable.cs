/*
 * Describes the Samples table of schema ROTOR_DB_dbo to SubSonic, mapping it to the Sample class
 * through column definitions built in the constructor. Each definition records the column's type,
 * nullability, key role, maximum length and default, which SubSonic uses for mapping and query
 * building. Instance properties return the registered column objects by name. Static properties
 * give bare and fully qualified names for use without an instance. The same name strings recur
 * across registration, lookup and qualified names, so they must be changed together.
 */
using System;
using SubSonic;
using SubSonic.Schema;
using SubSonic.DataProviders;
using System.Data;

namespace DataAccess.Entities {
    /// <summary>
    /// Table: Samples
    /// Primary Key: Id
    /// </summary>

    public class SamplesTable: DatabaseTable {

        /// <summary>
        /// Passes a null provider to the main constructor, so the column list is identical with or
        /// without a provider.
        /// </summary>
        public SamplesTable(): this(null) { }

        /// <summary>
        /// The base table name has to equal TableName. ClassName gives the mapped entity name
        /// Sample, and SchemaName matches the schema written into the qualified names below.
        /// </summary>
        public SamplesTable(IDataProvider provider) : base("Samples", provider){
            ClassName = "Sample";
            SchemaName = "ROTOR_DB_dbo";
            
            // Id is the auto-increment 64-bit primary key, filled in by the database on insert.
            Columns.Add(new DatabaseColumn("Id", this) {
				IsPrimaryKey = true,
				DataType = DbType.Int64,
				IsNullable = false,
				AutoIncrement = true,
				IsForeignKey = true,
				MaxLength = 0,
				DefaultSetting = null
				,
                IsReadOnly = false
				
			});

			// Prefix, Number and Suffix are fixed-length strings of up to 1024 characters, and all
			// three have the same default setting. Prefix and Suffix may be null, while Number is
			// required.
			Columns.Add(new DatabaseColumn("Prefix", this) {
				IsPrimaryKey = false,
				DataType = DbType.StringFixedLength,
				IsNullable = true,
				AutoIncrement = false,
				IsForeignKey = false,
				MaxLength = 1024,
				DefaultSetting = ""
				,
                IsReadOnly = false
				
			});

			Columns.Add(new DatabaseColumn("Number", this) {
				IsPrimaryKey = false,
				DataType = DbType.StringFixedLength,
				IsNullable = false,
				AutoIncrement = false,
				IsForeignKey = false,
				MaxLength = 1024,
				DefaultSetting = ""
				,
                IsReadOnly = false
				
			});

			Columns.Add(new DatabaseColumn("Suffix", this) {
				IsPrimaryKey = false,
				DataType = DbType.StringFixedLength,
				IsNullable = true,
				AutoIncrement = false,
				IsForeignKey = false,
				MaxLength = 1024,
				DefaultSetting = ""
				,
                IsReadOnly = false
				
			});

			// IdBiomaterial is a required foreign key and the only column in this table whose
			// default is a number, 1. A row inserted without it takes that value rather than
			// failing the non-null rule.
			Columns.Add(new DatabaseColumn("IdBiomaterial", this) {
				IsPrimaryKey = false,
				DataType = DbType.Int64,
				IsNullable = false,
				AutoIncrement = false,
				IsForeignKey = true,
				MaxLength = 0,
				DefaultSetting = 1
				,
                IsReadOnly = false
				
			});

			// IdPatient is a nullable foreign key, so a row can be stored without this link set.
			Columns.Add(new DatabaseColumn("IdPatient", this) {
				IsPrimaryKey = false,
				DataType = DbType.Int64,
				IsNullable = true,
				AutoIncrement = false,
				IsForeignKey = true,
				MaxLength = 0,
				DefaultSetting = null
				,
                IsReadOnly = false
				
			});

			// SenderInfo is optional, a fixed-length string of up to 1024 characters.
			Columns.Add(new DatabaseColumn("SenderInfo", this) {
				IsPrimaryKey = false,
				DataType = DbType.StringFixedLength,
				IsNullable = true,
				AutoIncrement = false,
				IsForeignKey = false,
				MaxLength = 1024,
				DefaultSetting = ""
				,
                IsReadOnly = false
				
			});

			// SenderOrganization is required, and its maximum length is 1025, one more than the
			// 1024 used by Prefix, Number, Suffix and SenderInfo.
			Columns.Add(new DatabaseColumn("SenderOrganization", this) {
				IsPrimaryKey = false,
				DataType = DbType.StringFixedLength,
				IsNullable = false,
				AutoIncrement = false,
				IsForeignKey = false,
				MaxLength = 1025,
				DefaultSetting = ""
				,
                IsReadOnly = false
				
			});

			// SamplingDate is a required timestamp with no default, so each insert has to supply
			// it.
			Columns.Add(new DatabaseColumn("SamplingDate", this) {
				IsPrimaryKey = false,
				DataType = DbType.DateTime,
				IsNullable = false,
				AutoIncrement = false,
				IsForeignKey = false,
				MaxLength = 0,
				DefaultSetting = null
				,
                IsReadOnly = false
				
			});

			// The audit columns are the same as in the other tables. Two timestamps and two
			// fixed-length strings of at most 255 characters are all required and have no default.
			Columns.Add(new DatabaseColumn("CreatedOn", this) {
				IsPrimaryKey = false,
				DataType = DbType.DateTime,
				IsNullable = false,
				AutoIncrement = false,
				IsForeignKey = false,
				MaxLength = 0,
				DefaultSetting = null
				,
                IsReadOnly = false
				
			});

			Columns.Add(new DatabaseColumn("ModifiedOn", this) {
				IsPrimaryKey = false,
				DataType = DbType.DateTime,
				IsNullable = false,
				AutoIncrement = false,
				IsForeignKey = false,
				MaxLength = 0,
				DefaultSetting = null
				,
                IsReadOnly = false
				
			});

			Columns.Add(new DatabaseColumn("CreatedBy", this) {
				IsPrimaryKey = false,
				DataType = DbType.StringFixedLength,
				IsNullable = false,
				AutoIncrement = false,
				IsForeignKey = false,
				MaxLength = 255,
				DefaultSetting = null
				,
                IsReadOnly = false
				
			});

			Columns.Add(new DatabaseColumn("ModifiedBy", this) {
				IsPrimaryKey = false,
				DataType = DbType.StringFixedLength,
				IsNullable = false,
				AutoIncrement = false,
				IsForeignKey = false,
				MaxLength = 255,
				DefaultSetting = null
				,
                IsReadOnly = false
				
			});

			// AdditionalInfo is nullable. Unlike the other text columns, it uses DbType.String,
			// the variable-length type, and records MaxLength 0.
			Columns.Add(new DatabaseColumn("AdditionalInfo", this) {
				IsPrimaryKey = false,
				DataType = DbType.String,
				IsNullable = true,
				AutoIncrement = false,
				IsForeignKey = false,
				MaxLength = 0,
				DefaultSetting = null
				,
                IsReadOnly = false
				
			});

			
			
        }

        /// <summary>
        /// Static copy of the base constructor's table name, readable without an instance; both
        /// literals have to stay identical.
        /// </summary>
        public static string TableName {
            get {
                return "Samples";
            }
        }

        /// <summary>
        /// Looks up the column registered under "Id" in the constructor. The string has to match
        /// that registration exactly.
        /// </summary>
        public IColumn Id {
            get {
                return GetColumn("Id");
            }
        }

	

        public static string IdColumn {
          get {
            return "Id";
          }
        }

        /// <summary>
        /// Literal backtick-quoted schema, table and column path; it does not follow changes to
        /// SchemaName or TableName.
        /// </summary>
        public static string IdColumnQualifiedName {
          get {
            return "`ROTOR_DB_dbo`.`Samples`.`Id`";
          }
        }

        public IColumn Prefix {
            get {
                return GetColumn("Prefix");
            }
        }

	

        public static string PrefixColumn {
          get {
            return "Prefix";
          }
        }

        public static string PrefixColumnQualifiedName {
          get {
            return "`ROTOR_DB_dbo`.`Samples`.`Prefix`";
          }
        }

        /// <summary>
        /// Returns the Number definition, which is the only one of the three sample-number parts
        /// that is non-nullable.
        /// </summary>
        public IColumn Number {
            get {
                return GetColumn("Number");
            }
        }

	

        public static string NumberColumn {
          get {
            return "Number";
          }
        }

        public static string NumberColumnQualifiedName {
          get {
            return "`ROTOR_DB_dbo`.`Samples`.`Number`";
          }
        }

        public IColumn Suffix {
            get {
                return GetColumn("Suffix");
            }
        }

	

        public static string SuffixColumn {
          get {
            return "Suffix";
          }
        }

        public static string SuffixColumnQualifiedName {
          get {
            return "`ROTOR_DB_dbo`.`Samples`.`Suffix`";
          }
        }

        /// <summary>
        /// Returns the IdBiomaterial definition, carrying the default of 1 set in the constructor.
        /// </summary>
        public IColumn IdBiomaterial {
            get {
                return GetColumn("IdBiomaterial");
            }
        }

	

        public static string IdBiomaterialColumn {
          get {
            return "IdBiomaterial";
          }
        }

        public static string IdBiomaterialColumnQualifiedName {
          get {
            return "`ROTOR_DB_dbo`.`Samples`.`IdBiomaterial`";
          }
        }

        public IColumn IdPatient {
            get {
                return GetColumn("IdPatient");
            }
        }

	

        public static string IdPatientColumn {
          get {
            return "IdPatient";
          }
        }

        public static string IdPatientColumnQualifiedName {
          get {
            return "`ROTOR_DB_dbo`.`Samples`.`IdPatient`";
          }
        }

        public IColumn SenderInfo {
            get {
                return GetColumn("SenderInfo");
            }
        }

	

        public static string SenderInfoColumn {
          get {
            return "SenderInfo";
          }
        }

        public static string SenderInfoColumnQualifiedName {
          get {
            return "`ROTOR_DB_dbo`.`Samples`.`SenderInfo`";
          }
        }

        /// <summary>
        /// Returns the SenderOrganization definition, with its maximum length of 1025.
        /// </summary>
        public IColumn SenderOrganization {
            get {
                return GetColumn("SenderOrganization");
            }
        }

	

        public static string SenderOrganizationColumn {
          get {
            return "SenderOrganization";
          }
        }

        public static string SenderOrganizationColumnQualifiedName {
          get {
            return "`ROTOR_DB_dbo`.`Samples`.`SenderOrganization`";
          }
        }

        public IColumn SamplingDate {
            get {
                return GetColumn("SamplingDate");
            }
        }

	

        public static string SamplingDateColumn {
          get {
            return "SamplingDate";
          }
        }

        public static string SamplingDateColumnQualifiedName {
          get {
            return "`ROTOR_DB_dbo`.`Samples`.`SamplingDate`";
          }
        }

        public IColumn CreatedOn {
            get {
                return GetColumn("CreatedOn");
            }
        }

	

        public static string CreatedOnColumn {
          get {
            return "CreatedOn";
          }
        }

        public static string CreatedOnColumnQualifiedName {
          get {
            return "`ROTOR_DB_dbo`.`Samples`.`CreatedOn`";
          }
        }

        public IColumn ModifiedOn {
            get {
                return GetColumn("ModifiedOn");
            }
        }

	

        public static string ModifiedOnColumn {
          get {
            return "ModifiedOn";
          }
        }

        public static string ModifiedOnColumnQualifiedName {
          get {
            return "`ROTOR_DB_dbo`.`Samples`.`ModifiedOn`";
          }
        }

        public IColumn CreatedBy {
            get {
                return GetColumn("CreatedBy");
            }
        }

	

        public static string CreatedByColumn {
          get {
            return "CreatedBy";
          }
        }

        public static string CreatedByColumnQualifiedName {
          get {
            return "`ROTOR_DB_dbo`.`Samples`.`CreatedBy`";
          }
        }

        public IColumn ModifiedBy {
            get {
                return GetColumn("ModifiedBy");
            }
        }

	

        public static string ModifiedByColumn {
          get {
            return "ModifiedBy";
          }
        }

        public static string ModifiedByColumnQualifiedName {
          get {
            return "`ROTOR_DB_dbo`.`Samples`.`ModifiedBy`";
          }
        }

        /// <summary>
        /// Returns the AdditionalInfo definition, the one variable-length string column in this
        /// table.
        /// </summary>
        public IColumn AdditionalInfo {
            get {
                return GetColumn("AdditionalInfo");
            }
        }

	

        public static string AdditionalInfoColumn {
          get {
            return "AdditionalInfo";
          }
        }

        /// <summary>
        /// Like every qualified name here, this literal repeats the schema and table names and has
        /// to be edited together with them.
        /// </summary>
        public static string AdditionalInfoColumnQualifiedName {
          get {
            return "`ROTOR_DB_dbo`.`Samples`.`AdditionalInfo`";
          }
        }

        
    }
}

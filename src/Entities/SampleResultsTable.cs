/*
 * Describes the SampleResults table of schema ROTOR_DB_dbo to SubSonic as column metadata, so the
 * library can map the table to the SampleResult class and build queries against it. The
 * constructor registers each column with its type, nullability, key flags, maximum length and
 * default. The instance properties then fetch those registered columns by name, while the static
 * properties return plain name strings that work without an instance. Each name string appears in
 * several places: the base constructor call, the column registrations, the GetColumn lookups and
 * the qualified names. A rename must change all of them together.
 */
using System;
using SubSonic;
using SubSonic.Schema;
using SubSonic.DataProviders;
using System.Data;

namespace DataAccess.Entities {
    /// <summary>
    /// Table: SampleResults
    /// Primary Key: Id
    /// </summary>

    public class SampleResultsTable: DatabaseTable {

        /// <summary>
        /// Chains to the provider constructor with null, so the same column set is built whether or
        /// not a data provider is supplied.
        /// </summary>
        public SampleResultsTable(): this(null) { }

        /// <summary>
        /// The table name given to the base must match TableName below. ClassName sets the mapped
        /// entity name, and SchemaName names the schema that also prefixes the qualified column
        /// names.
        /// </summary>
        public SampleResultsTable(IDataProvider provider) : base("SampleResults", provider){
            ClassName = "SampleResult";
            SchemaName = "ROTOR_DB_dbo";
            
            // Id is the non-null 64-bit primary key and is marked auto-increment, so its value
            // comes from the database on insert rather than from the caller.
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

			// IdOrder, IdTaskMethodic and IdTask are required 64-bit foreign-key columns with no
			// default, so every new row has to set all three.
			Columns.Add(new DatabaseColumn("IdOrder", this) {
				IsPrimaryKey = false,
				DataType = DbType.Int64,
				IsNullable = false,
				AutoIncrement = false,
				IsForeignKey = true,
				MaxLength = 0,
				DefaultSetting = null
				,
                IsReadOnly = false
				
			});

			Columns.Add(new DatabaseColumn("IdTaskMethodic", this) {
				IsPrimaryKey = false,
				DataType = DbType.Int64,
				IsNullable = false,
				AutoIncrement = false,
				IsForeignKey = true,
				MaxLength = 0,
				DefaultSetting = null
				,
                IsReadOnly = false
				
			});

			Columns.Add(new DatabaseColumn("IdTask", this) {
				IsPrimaryKey = false,
				DataType = DbType.Int64,
				IsNullable = false,
				AutoIncrement = false,
				IsForeignKey = true,
				MaxLength = 0,
				DefaultSetting = null
				,
                IsReadOnly = false
				
			});

			// ResultStatus is a required 32-bit integer with no default; nothing here gives its
			// values any meaning.
			Columns.Add(new DatabaseColumn("ResultStatus", this) {
				IsPrimaryKey = false,
				DataType = DbType.Int32,
				IsNullable = false,
				AutoIncrement = false,
				IsForeignKey = false,
				MaxLength = 0,
				DefaultSetting = null
				,
                IsReadOnly = false
				
			});

			// The four audit columns are two timestamps and two fixed-length strings of at most
			// 255 characters. All are non-nullable with no default, so callers have to fill them
			// on insert.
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

			// PrintsCount is the only column in this table with a non-null default, 0, so a row
			// inserted without it starts with a count of zero.
			Columns.Add(new DatabaseColumn("PrintsCount", this) {
				IsPrimaryKey = false,
				DataType = DbType.Int32,
				IsNullable = false,
				AutoIncrement = false,
				IsForeignKey = false,
				MaxLength = 0,
				DefaultSetting = 0
				,
                IsReadOnly = false
				
			});

			
			
        }

        /// <summary>
        /// Static copy of the name passed to the base constructor, usable in query text without
        /// building a table object; the two literals have to be kept identical.
        /// </summary>
        public static string TableName {
            get {
                return "SampleResults";
            }
        }

        /// <summary>
        /// Returns the column object registered in the constructor under "Id". The string has to
        /// match that registration exactly for the lookup to find it.
        /// </summary>
        public IColumn Id {
            get {
                return GetColumn("Id");
            }
        }

	

        /// <summary>
        /// Bare column name for code that needs only the identifier. Every column below repeats the
        /// same three members: column object, bare name and qualified name.
        /// </summary>
        public static string IdColumn {
          get {
            return "Id";
          }
        }

        /// <summary>
        /// Backtick-quoted schema, table and column path written out as a literal, so it does not
        /// follow changes to SchemaName or TableName and must be edited by hand.
        /// </summary>
        public static string IdColumnQualifiedName {
          get {
            return "`ROTOR_DB_dbo`.`SampleResults`.`Id`";
          }
        }

        public IColumn IdOrder {
            get {
                return GetColumn("IdOrder");
            }
        }

	

        public static string IdOrderColumn {
          get {
            return "IdOrder";
          }
        }

        public static string IdOrderColumnQualifiedName {
          get {
            return "`ROTOR_DB_dbo`.`SampleResults`.`IdOrder`";
          }
        }

        public IColumn IdTaskMethodic {
            get {
                return GetColumn("IdTaskMethodic");
            }
        }

	

        public static string IdTaskMethodicColumn {
          get {
            return "IdTaskMethodic";
          }
        }

        public static string IdTaskMethodicColumnQualifiedName {
          get {
            return "`ROTOR_DB_dbo`.`SampleResults`.`IdTaskMethodic`";
          }
        }

        public IColumn IdTask {
            get {
                return GetColumn("IdTask");
            }
        }

	

        public static string IdTaskColumn {
          get {
            return "IdTask";
          }
        }

        public static string IdTaskColumnQualifiedName {
          get {
            return "`ROTOR_DB_dbo`.`SampleResults`.`IdTask`";
          }
        }

        /// <summary>
        /// ResultStatus is looked up by the same name string used at registration; renaming the
        /// column means changing both places.
        /// </summary>
        public IColumn ResultStatus {
            get {
                return GetColumn("ResultStatus");
            }
        }

	

        public static string ResultStatusColumn {
          get {
            return "ResultStatus";
          }
        }

        public static string ResultStatusColumnQualifiedName {
          get {
            return "`ROTOR_DB_dbo`.`SampleResults`.`ResultStatus`";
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
            return "`ROTOR_DB_dbo`.`SampleResults`.`CreatedOn`";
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
            return "`ROTOR_DB_dbo`.`SampleResults`.`ModifiedOn`";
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
            return "`ROTOR_DB_dbo`.`SampleResults`.`CreatedBy`";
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
            return "`ROTOR_DB_dbo`.`SampleResults`.`ModifiedBy`";
          }
        }

        /// <summary>
        /// Gives access to the PrintsCount definition, including the default of 0 set in the
        /// constructor.
        /// </summary>
        public IColumn PrintsCount {
            get {
                return GetColumn("PrintsCount");
            }
        }

	

        public static string PrintsCountColumn {
          get {
            return "PrintsCount";
          }
        }

        /// <summary>
        /// Like every qualified name in this class, this literal repeats the schema and table names
        /// and has to be updated alongside them.
        /// </summary>
        public static string PrintsCountColumnQualifiedName {
          get {
            return "`ROTOR_DB_dbo`.`SampleResults`.`PrintsCount`";
          }
        }

        
    }
}

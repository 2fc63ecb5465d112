/*
 * Defines the SampleResultSets table for SubSonic. The constructor registers ten columns with
 * their types, nullability, key flags, lengths and defaults in the base Columns list. Each column
 * then gets three accessors. An instance property fetches the registered metadata by name through
 * GetColumn. A static property returns the bare column name. Another static property returns a
 * backtick-quoted schema.table.column literal. Each name is written out separately in each place,
 * so a rename in one place that is not mirrored in the others leaves lookups and query strings
 * pointing at different names.
 */
namespace DataAccess.Entities {
    /// <summary>
    /// All storage and lookup logic comes from SubSonic's DatabaseTable. This class supplies only
    /// the column definitions and the accessors.
    /// </summary>
    public class SampleResultSetsTable : SubSonic.Schema.DatabaseTable
    {
        /// <summary>
        /// Chains to the provider constructor with a null provider, so both constructors produce
        /// the same column list.
        /// </summary>
        public SampleResultSetsTable() : this((SubSonic.DataProviders.IDataProvider) null) {
        }

        /// <summary>
        /// Passes the physical table name to the base class. The instance accessors can only
        /// resolve columns that are added below.
        /// </summary>
        public SampleResultSetsTable(SubSonic.DataProviders.IDataProvider provider) : base("SampleResultSets", provider) {
            // Singular entity name for rows of this table, alongside the plural table name.
            base.ClassName = "SampleResultSet";
            base.SchemaName = "ROTOR_DB_dbo";
            // Id is the single primary-key and auto-increment column. It is a non-null Int64 whose
            // value comes from the database on insert.
            base.Columns.Add((SubSonic.Schema.IColumn) new SubSonic.Schema.DatabaseColumn("Id", (SubSonic.Schema.ITable) this) {
                IsPrimaryKey = true, 
                DataType = System.Data.DbType.Int64, 
                IsNullable = false, 
                AutoIncrement = true, 
                IsForeignKey = true, 
                MaxLength = 0, 
                DefaultSetting = (object) null, 
                IsReadOnly = false
            });
            // IdResult is a required Int64 foreign key, so every row here points to one result
            // record.
            base.Columns.Add((SubSonic.Schema.IColumn) new SubSonic.Schema.DatabaseColumn("IdResult", (SubSonic.Schema.ITable) this) {
                IsPrimaryKey = false, 
                DataType = System.Data.DbType.Int64, 
                IsNullable = false, 
                AutoIncrement = false, 
                IsForeignKey = true, 
                MaxLength = 0, 
                DefaultSetting = (object) null, 
                IsReadOnly = false
            });
            // ResultValue is a variable-length String rather than StringFixedLength, with a limit
            // of 65535. It is non-nullable, so every row must carry a value string, even an error
            // row.
            base.Columns.Add((SubSonic.Schema.IColumn) new SubSonic.Schema.DatabaseColumn("ResultValue", (SubSonic.Schema.ITable) this) {
                IsPrimaryKey = false, 
                DataType = System.Data.DbType.String, 
                IsNullable = false, 
                AutoIncrement = false, 
                IsForeignKey = false, 
                MaxLength = 65535, 
                DefaultSetting = (object) null, 
                IsReadOnly = false
            });
            // IsError is stored as a non-null Int32, not a boolean DbType, so readers compare an
            // integer. The metadata restricts it to no particular values.
            base.Columns.Add((SubSonic.Schema.IColumn) new SubSonic.Schema.DatabaseColumn("IsError", (SubSonic.Schema.ITable) this) {
                IsPrimaryKey = false, 
                DataType = System.Data.DbType.Int32, 
                IsNullable = false, 
                AutoIncrement = false, 
                IsForeignKey = false, 
                MaxLength = 0, 
                DefaultSetting = (object) null, 
                IsReadOnly = false
            });
            // ErrorMessage uses the same String type and 65535 limit as ResultValue but is
            // nullable, so rows can omit it.
            base.Columns.Add((SubSonic.Schema.IColumn) new SubSonic.Schema.DatabaseColumn("ErrorMessage", (SubSonic.Schema.ITable) this) {
                IsPrimaryKey = false, 
                DataType = System.Data.DbType.String, 
                IsNullable = true, 
                AutoIncrement = false, 
                IsForeignKey = false, 
                MaxLength = 65535, 
                DefaultSetting = (object) null, 
                IsReadOnly = false
            });
            // CreatedOn and ModifiedOn are non-null DateTime columns without a declared default,
            // so an insert must provide both.
            base.Columns.Add((SubSonic.Schema.IColumn) new SubSonic.Schema.DatabaseColumn("CreatedOn", (SubSonic.Schema.ITable) this) {
                IsPrimaryKey = false, 
                DataType = System.Data.DbType.DateTime, 
                IsNullable = false, 
                AutoIncrement = false, 
                IsForeignKey = false, 
                MaxLength = 0, 
                DefaultSetting = (object) null, 
                IsReadOnly = false
            });
            base.Columns.Add((SubSonic.Schema.IColumn) new SubSonic.Schema.DatabaseColumn("ModifiedOn", (SubSonic.Schema.ITable) this) {
                IsPrimaryKey = false, 
                DataType = System.Data.DbType.DateTime, 
                IsNullable = false, 
                AutoIncrement = false, 
                IsForeignKey = false, 
                MaxLength = 0, 
                DefaultSetting = (object) null, 
                IsReadOnly = false
            });
            // CreatedBy and ModifiedBy are required fixed-length strings limited to 255.
            base.Columns.Add((SubSonic.Schema.IColumn) new SubSonic.Schema.DatabaseColumn("CreatedBy", (SubSonic.Schema.ITable) this) {
                IsPrimaryKey = false, 
                DataType = System.Data.DbType.StringFixedLength, 
                IsNullable = false, 
                AutoIncrement = false, 
                IsForeignKey = false, 
                MaxLength = 255, 
                DefaultSetting = (object) null, 
                IsReadOnly = false
            });
            base.Columns.Add((SubSonic.Schema.IColumn) new SubSonic.Schema.DatabaseColumn("ModifiedBy", (SubSonic.Schema.ITable) this) {
                IsPrimaryKey = false, 
                DataType = System.Data.DbType.StringFixedLength, 
                IsNullable = false, 
                AutoIncrement = false, 
                IsForeignKey = false, 
                MaxLength = 255, 
                DefaultSetting = (object) null, 
                IsReadOnly = false
            });
            // IdTest is a non-null Int64 foreign key that declares a default of 0. It is the only
            // column in these three tables with a numeric default.
            base.Columns.Add((SubSonic.Schema.IColumn) new SubSonic.Schema.DatabaseColumn("IdTest", (SubSonic.Schema.ITable) this) {
                IsPrimaryKey = false, 
                DataType = System.Data.DbType.Int64, 
                IsNullable = false, 
                AutoIncrement = false, 
                IsForeignKey = true, 
                MaxLength = 0, 
                DefaultSetting = (object) 0, 
                IsReadOnly = false
            });
            // IdEnum is the second nullable column in this table, after ErrorMessage, so a row may
            // carry no IdEnum value.
            base.Columns.Add((SubSonic.Schema.IColumn) new SubSonic.Schema.DatabaseColumn("IdEnum", (SubSonic.Schema.ITable) this) {
                IsPrimaryKey = false, 
                DataType = System.Data.DbType.Int64, 
                IsNullable = true, 
                AutoIncrement = false, 
                IsForeignKey = true, 
                MaxLength = 0, 
                DefaultSetting = (object) null, 
                IsReadOnly = false
            });
        }
        /// <summary>
        /// Static table name for use without an instance. It must equal the name given to the base
        /// constructor.
        /// </summary>
        public static string TableName {
            get {return "SampleResultSets";}
        }
        
        /// <summary>
        /// Finds the column by name among those registered in the constructor. Every instance
        /// property in this class uses this lookup, so each argument must match a Columns.Add name
        /// exactly.
        /// </summary>
        public SubSonic.Schema.IColumn Id {
            get {
                return GetColumn("Id");
            }
        }
        
        public static string IdColumn {
            get {
                return @"Id";
            }
        }
        
        /// <summary>
        /// A fixed literal in schema.table.column form with backtick quoting. It is not computed
        /// from SchemaName or TableName, so those changes do not reach it.
        /// </summary>
        public static string IdColumnQualifiedName {
            get {
                return @"`ROTOR_DB_dbo`.`SampleResultSets`.`Id`";
            }
        }
        
        public SubSonic.Schema.IColumn IdResult {
            get {
                return GetColumn("IdResult");
            }
        }
        
        public static string IdResultColumn {
            get {
                return @"IdResult";
            }
        }
        
        public static string IdResultColumnQualifiedName {
            get {
                return @"`ROTOR_DB_dbo`.`SampleResultSets`.`IdResult`";
            }
        }
        
        public SubSonic.Schema.IColumn ResultValue {
            get {
                return GetColumn("ResultValue");
            }
        }
        
        public static string ResultValueColumn {
            get {
                return @"ResultValue";
            }
        }
        
        public static string ResultValueColumnQualifiedName {
            get {
                return @"`ROTOR_DB_dbo`.`SampleResultSets`.`ResultValue`";
            }
        }
        
        /// <summary>
        /// The returned metadata reports Int32 for this column, so code that maps it has to treat
        /// the flag as an integer.
        /// </summary>
        public SubSonic.Schema.IColumn IsError {
            get {
                return GetColumn("IsError");
            }
        }
        
        public static string IsErrorColumn {
            get {
                return @"IsError";
            }
        }
        
        public static string IsErrorColumnQualifiedName {
            get {
                return @"`ROTOR_DB_dbo`.`SampleResultSets`.`IsError`";
            }
        }
        
        public SubSonic.Schema.IColumn ErrorMessage {
            get {
                return GetColumn("ErrorMessage");
            }
        }
        
        public static string ErrorMessageColumn {
            get {
                return @"ErrorMessage";
            }
        }
        
        public static string ErrorMessageColumnQualifiedName {
            get {
                return @"`ROTOR_DB_dbo`.`SampleResultSets`.`ErrorMessage`";
            }
        }
        
        public SubSonic.Schema.IColumn CreatedOn {
            get {
                return GetColumn("CreatedOn");
            }
        }
        
        public static string CreatedOnColumn {
            get {
                return @"CreatedOn";
            }
        }
        
        public static string CreatedOnColumnQualifiedName {
            get {
                return @"`ROTOR_DB_dbo`.`SampleResultSets`.`CreatedOn`";
            }
        }
        
        public SubSonic.Schema.IColumn ModifiedOn {
            get {
                return GetColumn("ModifiedOn");
            }
        }
        
        public static string ModifiedOnColumn {
            get {
                return @"ModifiedOn";
            }
        }
        
        public static string ModifiedOnColumnQualifiedName {
            get {
                return @"`ROTOR_DB_dbo`.`SampleResultSets`.`ModifiedOn`";
            }
        }
        
        public SubSonic.Schema.IColumn CreatedBy {
            get {
                return GetColumn("CreatedBy");
            }
        }
        
        public static string CreatedByColumn {
            get {
                return @"CreatedBy";
            }
        }
        
        public static string CreatedByColumnQualifiedName {
            get {
                return @"`ROTOR_DB_dbo`.`SampleResultSets`.`CreatedBy`";
            }
        }
        
        public SubSonic.Schema.IColumn ModifiedBy {
            get {
                return GetColumn("ModifiedBy");
            }
        }
        
        public static string ModifiedByColumn {
            get {
                return @"ModifiedBy";
            }
        }
        
        public static string ModifiedByColumnQualifiedName {
            get {
                return @"`ROTOR_DB_dbo`.`SampleResultSets`.`ModifiedBy`";
            }
        }
        
        /// <summary>
        /// The default of 0 declared in the constructor is carried on the returned column as its
        /// DefaultSetting.
        /// </summary>
        public SubSonic.Schema.IColumn IdTest {
            get {
                return GetColumn("IdTest");
            }
        }
        
        public static string IdTestColumn {
            get {
                return @"IdTest";
            }
        }
        
        public static string IdTestColumnQualifiedName {
            get {
                return @"`ROTOR_DB_dbo`.`SampleResultSets`.`IdTest`";
            }
        }
        
        /// <summary>
        /// IsNullable is true on the column returned here, unlike IdTest, so readers must allow for
        /// a missing value.
        /// </summary>
        public SubSonic.Schema.IColumn IdEnum {
            get {
                return GetColumn("IdEnum");
            }
        }
        
        public static string IdEnumColumn {
            get {
                return @"IdEnum";
            }
        }
        
        /// <summary>
        /// This is the last qualified name. Renaming the schema, table or IdEnum column requires
        /// editing this literal as well.
        /// </summary>
        public static string IdEnumColumnQualifiedName {
            get {
                return @"`ROTOR_DB_dbo`.`SampleResultSets`.`IdEnum`";
            }
        }
    }
}

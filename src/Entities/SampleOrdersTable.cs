/*
 * Declares the SampleOrders table for SubSonic's schema layer. The constructor registers twelve
 * columns, each with its DbType, nullability, key flags, length and default. Per-column properties
 * then expose them. Instance properties return the registered column metadata through a name
 * lookup. Static properties return the bare column name or a backtick-quoted schema.table.column
 * literal, for use without an instance. Every name appears as a separate string literal in each of
 * these places. The constructor, the GetColumn arguments and the static strings therefore stay
 * consistent only by being edited together.
 */
namespace DataAccess.Entities {
    /// <summary>
    /// Takes all storage and lookup behavior from SubSonic's DatabaseTable. This class contributes
    /// only the column definitions and the accessors.
    /// </summary>
    public class SampleOrdersTable : SubSonic.Schema.DatabaseTable
    {
        /// <summary>
        /// Delegates to the provider constructor with a null provider, so the column list is
        /// identical whichever constructor is used.
        /// </summary>
        public SampleOrdersTable() : this((SubSonic.DataProviders.IDataProvider) null) {
        }

        /// <summary>
        /// The table name given to the base class must equal TableName and the table segment of
        /// every qualified-name literal below.
        /// </summary>
        public SampleOrdersTable(SubSonic.DataProviders.IDataProvider provider) : base("SampleOrders", provider) {
            // ClassName is the singular entity name paired with the plural table name.
            base.ClassName = "SampleOrder";
            // The schema name is repeated verbatim in every …ColumnQualifiedName string of this
            // class.
            base.SchemaName = "ROTOR_DB_dbo";
            // Id is the only primary-key column and the only auto-increment column. It is a
            // non-null Int64 whose value comes from the database on insert.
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
            // IdSample is a required Int64 foreign key, so every order row carries one.
            base.Columns.Add((SubSonic.Schema.IColumn) new SubSonic.Schema.DatabaseColumn("IdSample", (SubSonic.Schema.ITable) this) {
                IsPrimaryKey = false, 
                DataType = System.Data.DbType.Int64, 
                IsNullable = false, 
                AutoIncrement = false, 
                IsForeignKey = true, 
                MaxLength = 0, 
                DefaultSetting = (object) null, 
                IsReadOnly = false
            });
            // IdMethodic is also a required Int64 foreign-key column. No default is declared, so
            // an insert must supply it.
            base.Columns.Add((SubSonic.Schema.IColumn) new SubSonic.Schema.DatabaseColumn("IdMethodic", (SubSonic.Schema.ITable) this) {
                IsPrimaryKey = false, 
                DataType = System.Data.DbType.Int64, 
                IsNullable = false, 
                AutoIncrement = false, 
                IsForeignKey = true, 
                MaxLength = 0, 
                DefaultSetting = (object) null, 
                IsReadOnly = false
            });
            // IdTaskMethodic is nullable here, so an order row may exist before it has this link.
            // In RunResultsTable the same column name is non-nullable.
            base.Columns.Add((SubSonic.Schema.IColumn) new SubSonic.Schema.DatabaseColumn("IdTaskMethodic", (SubSonic.Schema.ITable) this) {
                IsPrimaryKey = false, 
                DataType = System.Data.DbType.Int64, 
                IsNullable = true, 
                AutoIncrement = false, 
                IsForeignKey = true, 
                MaxLength = 0, 
                DefaultSetting = (object) null, 
                IsReadOnly = false
            });
            // Status is a required Int32 with no default. The metadata constrains neither its
            // range nor its meaning, so valid values are decided outside this class.
            base.Columns.Add((SubSonic.Schema.IColumn) new SubSonic.Schema.DatabaseColumn("Status", (SubSonic.Schema.ITable) this) {
                IsPrimaryKey = false, 
                DataType = System.Data.DbType.Int32, 
                IsNullable = false, 
                AutoIncrement = false, 
                IsForeignKey = false, 
                MaxLength = 0, 
                DefaultSetting = (object) null, 
                IsReadOnly = false
            });
            // Reason is an Int32 like Status but nullable, so a row can carry a Status without any
            // Reason.
            base.Columns.Add((SubSonic.Schema.IColumn) new SubSonic.Schema.DatabaseColumn("Reason", (SubSonic.Schema.ITable) this) {
                IsPrimaryKey = false, 
                DataType = System.Data.DbType.Int32, 
                IsNullable = true, 
                AutoIncrement = false, 
                IsForeignKey = false, 
                MaxLength = 0, 
                DefaultSetting = (object) null, 
                IsReadOnly = false
            });
            // Comments is a nullable fixed-length string capped at 1000, the largest length in
            // this table. The audit strings stop at 255.
            base.Columns.Add((SubSonic.Schema.IColumn) new SubSonic.Schema.DatabaseColumn("Comments", (SubSonic.Schema.ITable) this) {
                IsPrimaryKey = false, 
                DataType = System.Data.DbType.StringFixedLength, 
                IsNullable = true, 
                AutoIncrement = false, 
                IsForeignKey = false, 
                MaxLength = 1000, 
                DefaultSetting = (object) null, 
                IsReadOnly = false
            });
            // CreatedOn and ModifiedOn are non-null DateTime columns with no declared default, so
            // both must be set on insert.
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
            // CreatedBy and ModifiedBy are required fixed-length strings with a limit of 255.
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
            // LisUserField is nullable. It is the only column of this table whose DefaultSetting
            // is not null.
            base.Columns.Add((SubSonic.Schema.IColumn) new SubSonic.Schema.DatabaseColumn("LisUserField", (SubSonic.Schema.ITable) this) {
                IsPrimaryKey = false, 
                DataType = System.Data.DbType.StringFixedLength, 
                IsNullable = true, 
                AutoIncrement = false, 
                IsForeignKey = false, 
                MaxLength = 255, 
                DefaultSetting = @"", 
                IsReadOnly = false
            });
        }
        /// <summary>
        /// Static table name, so queries can name the table without building an instance. It must
        /// match the base constructor argument.
        /// </summary>
        public static string TableName {
            get {return "SampleOrders";}
        }
        
        /// <summary>
        /// Resolves the column by name against the list filled in the constructor. All instance
        /// properties here work the same way, so their string arguments must match the Columns.Add
        /// names exactly.
        /// </summary>
        public SubSonic.Schema.IColumn Id {
            get {
                return GetColumn("Id");
            }
        }
        
        /// <summary>
        /// The bare column name, available without a table instance.
        /// </summary>
        public static string IdColumn {
            get {
                return @"Id";
            }
        }
        
        /// <summary>
        /// A hand-written literal in schema.table.column form with backtick-quoted identifiers. It
        /// is not derived from SchemaName or TableName.
        /// </summary>
        public static string IdColumnQualifiedName {
            get {
                return @"`ROTOR_DB_dbo`.`SampleOrders`.`Id`";
            }
        }
        
        public SubSonic.Schema.IColumn IdSample {
            get {
                return GetColumn("IdSample");
            }
        }
        
        public static string IdSampleColumn {
            get {
                return @"IdSample";
            }
        }
        
        public static string IdSampleColumnQualifiedName {
            get {
                return @"`ROTOR_DB_dbo`.`SampleOrders`.`IdSample`";
            }
        }
        
        public SubSonic.Schema.IColumn IdMethodic {
            get {
                return GetColumn("IdMethodic");
            }
        }
        
        public static string IdMethodicColumn {
            get {
                return @"IdMethodic";
            }
        }
        
        public static string IdMethodicColumnQualifiedName {
            get {
                return @"`ROTOR_DB_dbo`.`SampleOrders`.`IdMethodic`";
            }
        }
        
        public SubSonic.Schema.IColumn IdTaskMethodic {
            get {
                return GetColumn("IdTaskMethodic");
            }
        }
        
        public static string IdTaskMethodicColumn {
            get {
                return @"IdTaskMethodic";
            }
        }
        
        public static string IdTaskMethodicColumnQualifiedName {
            get {
                return @"`ROTOR_DB_dbo`.`SampleOrders`.`IdTaskMethodic`";
            }
        }
        
        /// <summary>
        /// Returns the Status column metadata. Its DbType of Int32 and IsNullable of false are set
        /// in the constructor, not by this getter.
        /// </summary>
        public SubSonic.Schema.IColumn Status {
            get {
                return GetColumn("Status");
            }
        }
        
        public static string StatusColumn {
            get {
                return @"Status";
            }
        }
        
        public static string StatusColumnQualifiedName {
            get {
                return @"`ROTOR_DB_dbo`.`SampleOrders`.`Status`";
            }
        }
        
        /// <summary>
        /// Callers that need to know whether Reason may be absent read IsNullable on the returned
        /// column, which the constructor set to true.
        /// </summary>
        public SubSonic.Schema.IColumn Reason {
            get {
                return GetColumn("Reason");
            }
        }
        
        public static string ReasonColumn {
            get {
                return @"Reason";
            }
        }
        
        public static string ReasonColumnQualifiedName {
            get {
                return @"`ROTOR_DB_dbo`.`SampleOrders`.`Reason`";
            }
        }
        
        /// <summary>
        /// The returned column carries the 1000 limit from the constructor. Values longer than that
        /// are not checked in this class.
        /// </summary>
        public SubSonic.Schema.IColumn Comments {
            get {
                return GetColumn("Comments");
            }
        }
        
        public static string CommentsColumn {
            get {
                return @"Comments";
            }
        }
        
        public static string CommentsColumnQualifiedName {
            get {
                return @"`ROTOR_DB_dbo`.`SampleOrders`.`Comments`";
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
                return @"`ROTOR_DB_dbo`.`SampleOrders`.`CreatedOn`";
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
                return @"`ROTOR_DB_dbo`.`SampleOrders`.`ModifiedOn`";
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
                return @"`ROTOR_DB_dbo`.`SampleOrders`.`CreatedBy`";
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
                return @"`ROTOR_DB_dbo`.`SampleOrders`.`ModifiedBy`";
            }
        }
        
        /// <summary>
        /// LisUserField is the last column registered by the constructor, and its accessors follow
        /// the same pattern as the others.
        /// </summary>
        public SubSonic.Schema.IColumn LisUserField {
            get {
                return GetColumn("LisUserField");
            }
        }
        
        public static string LisUserFieldColumn {
            get {
                return @"LisUserField";
            }
        }
        
        /// <summary>
        /// Like every qualified name here, this literal has to be edited by hand if the schema,
        /// table or column name changes.
        /// </summary>
        public static string LisUserFieldColumnQualifiedName {
            get {
                return @"`ROTOR_DB_dbo`.`SampleOrders`.`LisUserField`";
            }
        }
    }
}

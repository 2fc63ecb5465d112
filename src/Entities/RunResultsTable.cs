/*
 * Describes the RunResults table to SubSonic's schema layer, so queries and mappings can be built
 * against it. The constructor registers each column in the base Columns list, with its DbType,
 * nullability, key flags and length. The properties then expose each column in three forms.
 * Instance properties fetch the registered column through GetColumn. Static …Column properties
 * return the bare name, and static …ColumnQualifiedName properties return a backtick-quoted
 * schema.table.column literal. None of the static strings is derived from the constructor's data.
 * A renamed column must therefore be changed in Columns.Add, in the GetColumn argument and in both
 * static literals.
 */
namespace DataAccess.Entities {
    /// <summary>
    /// Inherits the table and column bookkeeping from SubSonic's DatabaseTable and adds only the
    /// RunResults definition and its typed accessors.
    /// </summary>
    public class RunResultsTable : SubSonic.Schema.DatabaseTable
    {
        /// <summary>
        /// Chains to the provider constructor with a null provider. Both constructors therefore
        /// build the same column list, and only the provider argument differs.
        /// </summary>
        public RunResultsTable() : this((SubSonic.DataProviders.IDataProvider) null) {
        }

        /// <summary>
        /// Passes the physical table name to the base class and then fills Columns. The instance
        /// accessors below only find columns that are registered here.
        /// </summary>
        public RunResultsTable(SubSonic.DataProviders.IDataProvider provider) : base("RunResults", provider) {
            // ClassName holds the singular entity name for rows, kept beside the plural table name
            // given to the base constructor.
            base.ClassName = "RunResult";
            // The schema name is also typed by hand into every …ColumnQualifiedName literal below,
            // so the two must be changed together.
            base.SchemaName = "ROTOR_DB_dbo";
            // Id is the table's only primary-key column and its only auto-increment column. It is
            // a non-null Int64, so its value comes from the database on insert.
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
            // IdTaskMethodic and the IdTask column after it are Int64 foreign-key columns marked
            // non-nullable, so every row needs both values.
            base.Columns.Add((SubSonic.Schema.IColumn) new SubSonic.Schema.DatabaseColumn("IdTaskMethodic", (SubSonic.Schema.ITable) this) {
                IsPrimaryKey = false, 
                DataType = System.Data.DbType.Int64, 
                IsNullable = false, 
                AutoIncrement = false, 
                IsForeignKey = true, 
                MaxLength = 0, 
                DefaultSetting = (object) null, 
                IsReadOnly = false
            });
            base.Columns.Add((SubSonic.Schema.IColumn) new SubSonic.Schema.DatabaseColumn("IdTask", (SubSonic.Schema.ITable) this) {
                IsPrimaryKey = false, 
                DataType = System.Data.DbType.Int64, 
                IsNullable = false, 
                AutoIncrement = false, 
                IsForeignKey = true, 
                MaxLength = 0, 
                DefaultSetting = (object) null, 
                IsReadOnly = false
            });
            // CreatedOn and ModifiedOn are non-null DateTime columns with no default declared
            // here, so an insert has to supply both.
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
            // CreatedBy and ModifiedBy are fixed-length strings capped at 255 and marked non-null.
            // The numeric and date columns carry MaxLength 0 instead.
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
            // IdReagentRepeat is the only nullable column in this table, so a row may exist
            // without this foreign-key value.
            base.Columns.Add((SubSonic.Schema.IColumn) new SubSonic.Schema.DatabaseColumn("IdReagentRepeat", (SubSonic.Schema.ITable) this) {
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
        /// Static, so callers can name the table without an instance. The literal must match the
        /// name passed to the base constructor.
        /// </summary>
        public static string TableName {
            get {return "RunResults";}
        }
        
        /// <summary>
        /// Looks the column up by name among those registered in the constructor. Each instance
        /// property in this class follows the same pattern, so each string argument must equal the
        /// name used in Columns.Add.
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
        /// This is a fixed literal in schema.table.column form with backtick quoting. It is not
        /// built from SchemaName or TableName, so it does not follow them if they change.
        /// </summary>
        public static string IdColumnQualifiedName {
            get {
                return @"`ROTOR_DB_dbo`.`RunResults`.`Id`";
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
                return @"`ROTOR_DB_dbo`.`RunResults`.`IdTaskMethodic`";
            }
        }
        
        public SubSonic.Schema.IColumn IdTask {
            get {
                return GetColumn("IdTask");
            }
        }
        
        public static string IdTaskColumn {
            get {
                return @"IdTask";
            }
        }
        
        public static string IdTaskColumnQualifiedName {
            get {
                return @"`ROTOR_DB_dbo`.`RunResults`.`IdTask`";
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
                return @"`ROTOR_DB_dbo`.`RunResults`.`CreatedOn`";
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
                return @"`ROTOR_DB_dbo`.`RunResults`.`ModifiedOn`";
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
                return @"`ROTOR_DB_dbo`.`RunResults`.`CreatedBy`";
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
                return @"`ROTOR_DB_dbo`.`RunResults`.`ModifiedBy`";
            }
        }
        
        /// <summary>
        /// The getter itself says nothing about nullability. Callers read IsNullable on the
        /// returned column, which is true for this one alone.
        /// </summary>
        public SubSonic.Schema.IColumn IdReagentRepeat {
            get {
                return GetColumn("IdReagentRepeat");
            }
        }
        
        public static string IdReagentRepeatColumn {
            get {
                return @"IdReagentRepeat";
            }
        }
        
        /// <summary>
        /// This is the last qualified name. Like the others, it must be edited by hand if the
        /// schema, table or column is renamed.
        /// </summary>
        public static string IdReagentRepeatColumnQualifiedName {
            get {
                return @"`ROTOR_DB_dbo`.`RunResults`.`IdReagentRepeat`";
            }
        }
    }
}

/*
 * Describes the MatrixClauseColumns table to SubSonic's schema layer. The constructor registers
 * ten columns: the Id key; a required IdMatrixSource reference; four nullable references,
 * including a positive and a negative threshold id; the four audit columns; and a nullable Int32
 * Index. For each column, the members after the constructor give an instance IColumn fetched from
 * the registered list by name, a static bare name, and a static backtick-quoted
 * schema.table.column string. Static members need no instance, while the IColumn accessors only
 * work on a constructed table whose Columns were filled by the constructor.
 */
using System;
using SubSonic.Schema;
using SubSonic.DataProviders;
using System.Data;

namespace DataAccess.Entities
{
    /// <summary>
    /// Table: MatrixClauseColumns
    /// Primary Key: Id
    /// </summary>

    public class MatrixClauseColumnsTable: DatabaseTable {
        
        /// <summary>
        /// Passes a null provider to the other constructor and adds nothing, so the column set is
        /// identical to that of a table built with an explicit provider.
        /// </summary>
        public MatrixClauseColumnsTable():this(null) {}
        
        
        /// <summary>
        /// The base call receives the plural table name, which must match TableName and the
        /// qualified names. Columns are then appended in declaration order, ending with Index.
        /// </summary>
        public MatrixClauseColumnsTable(IDataProvider provider):base("MatrixClauseColumns",provider) {
            // ClassName carries the singular row-type name, which differs from the plural table
            // name given to base.
            ClassName = "MatrixClauseColumn";
            SchemaName = "ROTOR_DB_dbo";
            //columns

            Columns.Add(new DatabaseColumn("Id", this) {
                IsPrimaryKey = true,
                DataType = DbType.Int64,
                IsNullable = false,
                AutoIncrement = false,
                IsForeignKey = true,
                MaxLength = 0,
                DefaultSetting = null,
                IsReadOnly = false
            });

            // IdMatrixSource is the only reference column here that is non-nullable. Every row
            // must therefore name a source, while IdReactionMix, the threshold ids and IdChannel
            // may all be left empty.
            Columns.Add(new DatabaseColumn("IdMatrixSource", this) {
                IsPrimaryKey = false,
                DataType = DbType.Int64,
                IsNullable = false,
                AutoIncrement = false,
                IsForeignKey = true,
                MaxLength = 0,
                DefaultSetting = null,
                IsReadOnly = false
            });

            // IdReactionMix is nullable and flagged as a foreign key. The metadata does not say
            // which table it points to.
            Columns.Add(new DatabaseColumn("IdReactionMix", this) {
                IsPrimaryKey = false,
                DataType = DbType.Int64,
                IsNullable = true,
                AutoIncrement = false,
                IsForeignKey = true,
                MaxLength = 0,
                DefaultSetting = null,
                IsReadOnly = false
            });

            // The positive and negative threshold ids are separate nullable Int64 columns. A row
            // may set one, both or neither of them, and nothing here requires the two to differ.
            Columns.Add(new DatabaseColumn("IdPositiveThreasholdValue", this) {
                IsPrimaryKey = false,
                DataType = DbType.Int64,
                IsNullable = true,
                AutoIncrement = false,
                IsForeignKey = true,
                MaxLength = 0,
                DefaultSetting = null,
                IsReadOnly = false
            });

            // Declared the same way as IdPositiveThreasholdValue (Int64, nullable, foreign key),
            // so the two are distinguished only by name.
            Columns.Add(new DatabaseColumn("IdNegativeThreasholdValue", this) {
                IsPrimaryKey = false,
                DataType = DbType.Int64,
                IsNullable = true,
                AutoIncrement = false,
                IsForeignKey = true,
                MaxLength = 0,
                DefaultSetting = null,
                IsReadOnly = false
            });

            // IdChannel is nullable, so a column row can exist with no channel assigned.
            Columns.Add(new DatabaseColumn("IdChannel", this) {
                IsPrimaryKey = false,
                DataType = DbType.Int64,
                IsNullable = true,
                AutoIncrement = false,
                IsForeignKey = true,
                MaxLength = 0,
                DefaultSetting = null,
                IsReadOnly = false
            });

            // The four audit columns are non-nullable and have no DefaultSetting. Every insert
            // must supply CreatedOn, CreatedBy, ModifiedOn and ModifiedBy.
            Columns.Add(new DatabaseColumn("CreatedOn", this) {
                IsPrimaryKey = false,
                DataType = DbType.DateTime,
                IsNullable = false,
                AutoIncrement = false,
                IsForeignKey = false,
                MaxLength = 0,
                DefaultSetting = null,
                IsReadOnly = false
            });

            // A fixed-length string with a MaxLength of 255, matching CreatedBy in the other
            // tables shown.
            Columns.Add(new DatabaseColumn("CreatedBy", this) {
                IsPrimaryKey = false,
                DataType = DbType.StringFixedLength,
                IsNullable = false,
                AutoIncrement = false,
                IsForeignKey = false,
                MaxLength = 255,
                DefaultSetting = null,
                IsReadOnly = false
            });

            Columns.Add(new DatabaseColumn("ModifiedOn", this) {
                IsPrimaryKey = false,
                DataType = DbType.DateTime,
                IsNullable = false,
                AutoIncrement = false,
                IsForeignKey = false,
                MaxLength = 0,
                DefaultSetting = null,
                IsReadOnly = false
            });

            Columns.Add(new DatabaseColumn("ModifiedBy", this) {
                IsPrimaryKey = false,
                DataType = DbType.StringFixedLength,
                IsNullable = false,
                AutoIncrement = false,
                IsForeignKey = false,
                MaxLength = 255,
                DefaultSetting = null,
                IsReadOnly = false
            });

            // Index is the only Int32 in this table and is nullable. The metadata imposes no
            // uniqueness or sequence on it, so ordering rows by it has to allow for nulls and
            // repeats.
            Columns.Add(new DatabaseColumn("Index", this) {
                IsPrimaryKey = false,
                DataType = DbType.Int32,
                IsNullable = true,
                AutoIncrement = false,
                IsForeignKey = false,
                MaxLength = 0,
                DefaultSetting = null,
                IsReadOnly = false
            });

            
        }

        
        /// <summary>
        /// Static literal for the table name. Because it repeats the base-call string rather than
        /// reading it, both must be edited together.
        /// </summary>
        public static string TableName {
            get {
                return "MatrixClauseColumns";
            }
        }
        /// <summary>
        /// Each read calls GetColumn with this literal. A mismatch with the name passed to
        /// Columns.Add leaves the lookup without a registered column.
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
        /// The qualified name is a literal, not derived from SchemaName or TableName, so schema or
        /// table renames must be repeated here.
        /// </summary>
        public static string IdColumnQualifiedName {
            get {
                return "`ROTOR_DB_dbo`.`MatrixClauseColumns`.`Id`";
            }
        }
        public IColumn IdMatrixSource {
            get {
                return GetColumn("IdMatrixSource");
            }
        }
        
        public static string IdMatrixSourceColumn {
            get {
                return "IdMatrixSource";
            }
        }
        public static string IdMatrixSourceColumnQualifiedName {
            get {
                return "`ROTOR_DB_dbo`.`MatrixClauseColumns`.`IdMatrixSource`";
            }
        }
        public IColumn IdReactionMix {
            get {
                return GetColumn("IdReactionMix");
            }
        }
        
        public static string IdReactionMixColumn {
            get {
                return "IdReactionMix";
            }
        }
        public static string IdReactionMixColumnQualifiedName {
            get {
                return "`ROTOR_DB_dbo`.`MatrixClauseColumns`.`IdReactionMix`";
            }
        }
        /// <summary>
        /// Returns the registered IColumn for the positive threshold id, looked up by name on each
        /// access like every other instance accessor.
        /// </summary>
        public IColumn IdPositiveThreasholdValue {
            get {
                return GetColumn("IdPositiveThreasholdValue");
            }
        }
        
        public static string IdPositiveThreasholdValueColumn {
            get {
                return "IdPositiveThreasholdValue";
            }
        }
        public static string IdPositiveThreasholdValueColumnQualifiedName {
            get {
                return "`ROTOR_DB_dbo`.`MatrixClauseColumns`.`IdPositiveThreasholdValue`";
            }
        }
        public IColumn IdNegativeThreasholdValue {
            get {
                return GetColumn("IdNegativeThreasholdValue");
            }
        }
        
        public static string IdNegativeThreasholdValueColumn {
            get {
                return "IdNegativeThreasholdValue";
            }
        }
        public static string IdNegativeThreasholdValueColumnQualifiedName {
            get {
                return "`ROTOR_DB_dbo`.`MatrixClauseColumns`.`IdNegativeThreasholdValue`";
            }
        }
        public IColumn IdChannel {
            get {
                return GetColumn("IdChannel");
            }
        }
        
        public static string IdChannelColumn {
            get {
                return "IdChannel";
            }
        }
        public static string IdChannelColumnQualifiedName {
            get {
                return "`ROTOR_DB_dbo`.`MatrixClauseColumns`.`IdChannel`";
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
                return "`ROTOR_DB_dbo`.`MatrixClauseColumns`.`CreatedOn`";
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
                return "`ROTOR_DB_dbo`.`MatrixClauseColumns`.`CreatedBy`";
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
                return "`ROTOR_DB_dbo`.`MatrixClauseColumns`.`ModifiedOn`";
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
                return "`ROTOR_DB_dbo`.`MatrixClauseColumns`.`ModifiedBy`";
            }
        }
        /// <summary>
        /// The instance property named Index looks up the column registered last in the
        /// constructor.
        /// </summary>
        public IColumn Index {
            get {
                return GetColumn("Index");
            }
        }
        
        public static string IndexColumn {
            get {
                return "Index";
            }
        }
        /// <summary>
        /// Backtick quoting lets a name such as Index, which is a reserved word in MySQL-style SQL,
        /// be used as a column identifier in hand-written queries. IndexColumn returns the bare,
        /// unquoted name.
        /// </summary>
        public static string IndexColumnQualifiedName {
            get {
                return "`ROTOR_DB_dbo`.`MatrixClauseColumns`.`Index`";
            }
        }
        
    }
}

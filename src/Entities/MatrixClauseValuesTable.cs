/*
 * Describes the MatrixClauseValues table to SubSonic's schema layer. Each row is tied through two
 * required Int64 references, IdMatrixRecord and IdMatrixClauseColumn. It carries an optional
 * fixed-length ClauseValue string and an optional IdAvailableValue reference, plus the four audit
 * columns. The constructor registers these nine columns. The members after it expose each column
 * as an instance IColumn looked up by name, a static bare name, and a static backtick-quoted
 * schema.table.column string.
 */
using System;
using SubSonic.Schema;
using SubSonic.DataProviders;
using System.Data;

namespace DataAccess.Entities
{
    /// <summary>
    /// Table: MatrixClauseValues
    /// Primary Key: Id
    /// </summary>

    public class MatrixClauseValuesTable: DatabaseTable {
        
        /// <summary>
        /// Delegates to the provider constructor with null and adds no setup of its own, so the
        /// registered columns are the same as with a provider.
        /// </summary>
        public MatrixClauseValuesTable():this(null) {}
        
        
        /// <summary>
        /// The plural table name given to base must agree with TableName and every qualified name.
        /// The columns follow in a fixed order starting with Id.
        /// </summary>
        public MatrixClauseValuesTable(IDataProvider provider):base("MatrixClauseValues",provider) {
            ClassName = "MatrixClauseValue";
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

            // IdMatrixRecord is non-nullable, so every value row must point at a record; a row
            // cannot be saved without one.
            Columns.Add(new DatabaseColumn("IdMatrixRecord", this) {
                IsPrimaryKey = false,
                DataType = DbType.Int64,
                IsNullable = false,
                AutoIncrement = false,
                IsForeignKey = true,
                MaxLength = 0,
                DefaultSetting = null,
                IsReadOnly = false
            });

            // ClauseValue is a nullable fixed-length string of up to 255 characters. Alongside the
            // nullable IdAvailableValue, the metadata lets a row hold free text, a reference, both
            // or neither.
            Columns.Add(new DatabaseColumn("ClauseValue", this) {
                IsPrimaryKey = false,
                DataType = DbType.StringFixedLength,
                IsNullable = true,
                AutoIncrement = false,
                IsForeignKey = false,
                MaxLength = 255,
                DefaultSetting = null,
                IsReadOnly = false
            });

            // Nullable and flagged as a foreign key without naming a target table. When it is
            // null, the row relies on ClauseValue alone, if that is set.
            Columns.Add(new DatabaseColumn("IdAvailableValue", this) {
                IsPrimaryKey = false,
                DataType = DbType.Int64,
                IsNullable = true,
                AutoIncrement = false,
                IsForeignKey = true,
                MaxLength = 0,
                DefaultSetting = null,
                IsReadOnly = false
            });

            // IdMatrixClauseColumn is non-nullable like IdMatrixRecord, so each value row is
            // pinned to both a record and a column id.
            Columns.Add(new DatabaseColumn("IdMatrixClauseColumn", this) {
                IsPrimaryKey = false,
                DataType = DbType.Int64,
                IsNullable = false,
                AutoIncrement = false,
                IsForeignKey = true,
                MaxLength = 0,
                DefaultSetting = null,
                IsReadOnly = false
            });

            // The audit timestamps are non-nullable with no DefaultSetting. Inserts must provide
            // CreatedOn and ModifiedOn explicitly, along with CreatedBy and ModifiedBy.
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

            
        }

        
        /// <summary>
        /// Static table name, kept as its own literal. It has to be changed together with the base
        /// call and the qualified names.
        /// </summary>
        public static string TableName {
            get {
                return "MatrixClauseValues";
            }
        }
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
        public static string IdColumnQualifiedName {
            get {
                return "`ROTOR_DB_dbo`.`MatrixClauseValues`.`Id`";
            }
        }
        public IColumn IdMatrixRecord {
            get {
                return GetColumn("IdMatrixRecord");
            }
        }
        
        public static string IdMatrixRecordColumn {
            get {
                return "IdMatrixRecord";
            }
        }
        public static string IdMatrixRecordColumnQualifiedName {
            get {
                return "`ROTOR_DB_dbo`.`MatrixClauseValues`.`IdMatrixRecord`";
            }
        }
        /// <summary>
        /// Fetches the registered ClauseValue column by its exact name on every read.
        /// </summary>
        public IColumn ClauseValue {
            get {
                return GetColumn("ClauseValue");
            }
        }
        
        public static string ClauseValueColumn {
            get {
                return "ClauseValue";
            }
        }
        public static string ClauseValueColumnQualifiedName {
            get {
                return "`ROTOR_DB_dbo`.`MatrixClauseValues`.`ClauseValue`";
            }
        }
        public IColumn IdAvailableValue {
            get {
                return GetColumn("IdAvailableValue");
            }
        }
        
        public static string IdAvailableValueColumn {
            get {
                return "IdAvailableValue";
            }
        }
        public static string IdAvailableValueColumnQualifiedName {
            get {
                return "`ROTOR_DB_dbo`.`MatrixClauseValues`.`IdAvailableValue`";
            }
        }
        public IColumn IdMatrixClauseColumn {
            get {
                return GetColumn("IdMatrixClauseColumn");
            }
        }
        
        /// <summary>
        /// The static bare-name members are formed as the column name followed by "Column". For
        /// IdMatrixClauseColumn that yields IdMatrixClauseColumnColumn, and the value is still the
        /// plain column name.
        /// </summary>
        public static string IdMatrixClauseColumnColumn {
            get {
                return "IdMatrixClauseColumn";
            }
        }
        /// <summary>
        /// Likewise, the qualified-name member appends "ColumnQualifiedName" to the column name.
        /// The returned string is hard-coded with schema, table and column each in backticks.
        /// </summary>
        public static string IdMatrixClauseColumnColumnQualifiedName {
            get {
                return "`ROTOR_DB_dbo`.`MatrixClauseValues`.`IdMatrixClauseColumn`";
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
                return "`ROTOR_DB_dbo`.`MatrixClauseValues`.`CreatedOn`";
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
                return "`ROTOR_DB_dbo`.`MatrixClauseValues`.`CreatedBy`";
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
                return "`ROTOR_DB_dbo`.`MatrixClauseValues`.`ModifiedOn`";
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
        /// <summary>
        /// The final qualified name repeats the `ROTOR_DB_dbo` schema literal used in the
        /// constructor. Changing SchemaName does not update it.
        /// </summary>
        public static string ModifiedByColumnQualifiedName {
            get {
                return "`ROTOR_DB_dbo`.`MatrixClauseValues`.`ModifiedBy`";
            }
        }
        
    }
}

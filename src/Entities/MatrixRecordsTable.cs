/*
 * Describes the MatrixRecords table to SubSonic's schema layer: an Int64 Id key, a required
 * IdMatrix reference, and the four audit columns, all registered in the constructor. The members
 * after it expose each column as an instance IColumn looked up by name, a static bare name, and a
 * static backtick-quoted schema.table.column string.
 */
using System;
using SubSonic.Schema;
using SubSonic.DataProviders;
using System.Data;

namespace DataAccess.Entities
{
    /// <summary>
    /// Table: MatrixRecords
    /// Primary Key: Id
    /// </summary>

    public class MatrixRecordsTable: DatabaseTable {
        
        /// <summary>
        /// Forwards a null provider to the other constructor and does nothing more, so the column
        /// list matches a provider-built instance.
        /// </summary>
        public MatrixRecordsTable():this(null) {}
        
        
        /// <summary>
        /// The base call's table name must match TableName and the qualified names. ClassName and
        /// SchemaName are then set before the six columns are added.
        /// </summary>
        public MatrixRecordsTable(IDataProvider provider):base("MatrixRecords",provider) {
            ClassName = "MatrixRecord";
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

            // IdMatrix is non-nullable, so every record must carry a matrix id. The metadata marks
            // it as a foreign key but does not name the referenced table.
            Columns.Add(new DatabaseColumn("IdMatrix", this) {
                IsPrimaryKey = false,
                DataType = DbType.Int64,
                IsNullable = false,
                AutoIncrement = false,
                IsForeignKey = true,
                MaxLength = 0,
                DefaultSetting = null,
                IsReadOnly = false
            });

            // CreatedOn, CreatedBy, ModifiedOn and ModifiedBy are non-nullable and have no
            // DefaultSetting. Every insert must supply all four, and the two By columns are
            // fixed-length strings of up to 255 characters.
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
        /// Static literal for the table name, separate from the base-call string, so a rename has
        /// to touch both.
        /// </summary>
        public static string TableName {
            get {
                return "MatrixRecords";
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
                return "`ROTOR_DB_dbo`.`MatrixRecords`.`Id`";
            }
        }
        /// <summary>
        /// Calls GetColumn with the literal on each access. The string must equal the name passed
        /// to Columns.Add for the lookup to find the registered column.
        /// </summary>
        public IColumn IdMatrix {
            get {
                return GetColumn("IdMatrix");
            }
        }
        
        public static string IdMatrixColumn {
            get {
                return "IdMatrix";
            }
        }
        /// <summary>
        /// Hard-coded backtick-quoted name. Nothing here is computed from SchemaName or TableName.
        /// </summary>
        public static string IdMatrixColumnQualifiedName {
            get {
                return "`ROTOR_DB_dbo`.`MatrixRecords`.`IdMatrix`";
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
                return "`ROTOR_DB_dbo`.`MatrixRecords`.`CreatedOn`";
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
                return "`ROTOR_DB_dbo`.`MatrixRecords`.`CreatedBy`";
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
                return "`ROTOR_DB_dbo`.`MatrixRecords`.`ModifiedOn`";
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
        /// Last of the qualified names. Like the rest, it must be edited by hand if the schema,
        /// table or column name changes.
        /// </summary>
        public static string ModifiedByColumnQualifiedName {
            get {
                return "`ROTOR_DB_dbo`.`MatrixRecords`.`ModifiedBy`";
            }
        }
        
    }
}

/*
 * Describes the MatrixClauseColumnThreasholdValues table to SubSonic's schema layer so queries and
 * mappings can refer to its columns by name. The constructor registers eight columns, each with
 * its type, nullability, key flags and length. The members below it expose each column in three
 * forms: an instance IColumn looked up in that registered list, a static bare column name, and a
 * static backtick-quoted schema.table.column string for hand-written SQL. Both constructors build
 * the same column set and differ only in the provider handed to the base class.
 */
using System;
using SubSonic.Schema;
using SubSonic.DataProviders;
using System.Data;

namespace DataAccess.Entities
{
    /// <summary>
    /// Table: MatrixClauseColumnThreasholdValues
    /// Primary Key: Id
    /// </summary>

    public class MatrixClauseColumnThreasholdValuesTable: DatabaseTable {
        
        /// <summary>
        /// Chains to the provider constructor with a null provider and does nothing else, so this
        /// instance gets exactly the same columns as one built with a provider.
        /// </summary>
        public MatrixClauseColumnThreasholdValuesTable():this(null) {}
        
        
        /// <summary>
        /// The table name passed to base must stay equal to the literal returned by TableName and
        /// to the middle part of every qualified name below. Columns are added in the order written
        /// here, and Columns keeps that order.
        /// </summary>
        public MatrixClauseColumnThreasholdValuesTable(IDataProvider provider):base("MatrixClauseColumnThreasholdValues",provider) {
            // ClassName holds the singular row-type name, while the base call and TableName use
            // the plural table name.
            ClassName = "MatrixClauseColumnThreasholdValue";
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

            // ThreasholdValue is a nullable Double, so a row may carry no number at all. Code that
            // reads it must handle a missing value as well as 0.0.
            Columns.Add(new DatabaseColumn("ThreasholdValue", this) {
                IsPrimaryKey = false,
                DataType = DbType.Double,
                IsNullable = true,
                AutoIncrement = false,
                IsForeignKey = false,
                MaxLength = 0,
                DefaultSetting = null,
                IsReadOnly = false
            });

            // This column and IdConfigurableParameter are both nullable Int64 columns flagged as
            // foreign keys. The metadata therefore allows a row to set either one, both or
            // neither, and it does not name the table they refer to.
            Columns.Add(new DatabaseColumn("IdResultFunctionParameter", this) {
                IsPrimaryKey = false,
                DataType = DbType.Int64,
                IsNullable = true,
                AutoIncrement = false,
                IsForeignKey = true,
                MaxLength = 0,
                DefaultSetting = null,
                IsReadOnly = false
            });

            Columns.Add(new DatabaseColumn("IdConfigurableParameter", this) {
                IsPrimaryKey = false,
                DataType = DbType.Int64,
                IsNullable = true,
                AutoIncrement = false,
                IsForeignKey = true,
                MaxLength = 0,
                DefaultSetting = null,
                IsReadOnly = false
            });

            // CreatedOn and ModifiedOn are non-nullable and have a null DefaultSetting. Every
            // insert therefore has to supply both timestamps; nothing in this metadata fills them
            // in.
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

            // CreatedBy and ModifiedBy are non-nullable fixed-length strings with a MaxLength of
            // 255. Values longer than 255 characters do not fit the declared size.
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
        /// Static copy of the table name, usable without an instance. It is a separate literal, so
        /// renaming the table means editing it here, in the base call and in each qualified name.
        /// </summary>
        public static string TableName {
            get {
                return "MatrixClauseColumnThreasholdValues";
            }
        }
        /// <summary>
        /// Looks the column up by name on each read rather than caching it. The string must match
        /// the name given to Columns.Add exactly, or no registered column corresponds to it.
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
        /// Hard-codes the schema, table and column in backtick-quoted form. None of it is built
        /// from SchemaName or TableName, so a rename in the constructor does not reach this string.
        /// </summary>
        public static string IdColumnQualifiedName {
            get {
                return "`ROTOR_DB_dbo`.`MatrixClauseColumnThreasholdValues`.`Id`";
            }
        }
        public IColumn ThreasholdValue {
            get {
                return GetColumn("ThreasholdValue");
            }
        }
        
        public static string ThreasholdValueColumn {
            get {
                return "ThreasholdValue";
            }
        }
        public static string ThreasholdValueColumnQualifiedName {
            get {
                return "`ROTOR_DB_dbo`.`MatrixClauseColumnThreasholdValues`.`ThreasholdValue`";
            }
        }
        public IColumn IdResultFunctionParameter {
            get {
                return GetColumn("IdResultFunctionParameter");
            }
        }
        
        public static string IdResultFunctionParameterColumn {
            get {
                return "IdResultFunctionParameter";
            }
        }
        public static string IdResultFunctionParameterColumnQualifiedName {
            get {
                return "`ROTOR_DB_dbo`.`MatrixClauseColumnThreasholdValues`.`IdResultFunctionParameter`";
            }
        }
        public IColumn IdConfigurableParameter {
            get {
                return GetColumn("IdConfigurableParameter");
            }
        }
        
        public static string IdConfigurableParameterColumn {
            get {
                return "IdConfigurableParameter";
            }
        }
        public static string IdConfigurableParameterColumnQualifiedName {
            get {
                return "`ROTOR_DB_dbo`.`MatrixClauseColumnThreasholdValues`.`IdConfigurableParameter`";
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
                return "`ROTOR_DB_dbo`.`MatrixClauseColumnThreasholdValues`.`CreatedOn`";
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
                return "`ROTOR_DB_dbo`.`MatrixClauseColumnThreasholdValues`.`CreatedBy`";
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
                return "`ROTOR_DB_dbo`.`MatrixClauseColumnThreasholdValues`.`ModifiedOn`";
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
        /// The last qualified name follows the same pattern as the others: `ROTOR_DB_dbo` as the
        /// schema, then the table, then the column, each quoted separately.
        /// </summary>
        public static string ModifiedByColumnQualifiedName {
            get {
                return "`ROTOR_DB_dbo`.`MatrixClauseColumnThreasholdValues`.`ModifiedBy`";
            }
        }
        
    }
}

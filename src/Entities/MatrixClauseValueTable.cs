/*
 * Maps the MatrixClauseValue table for SubSonic. Each row ties a value to one MatrixClauseColumn
 * row and one matrix record through required Int64 ids. The value is held as ClauseValue text, as
 * an IdAvailableValue link, as both, or as neither, since both of those columns are nullable. The
 * constructor registers the five column definitions in order. The instance properties fetch them
 * from the base Columns list by name, and the static properties return the bare name or a
 * backtick-quoted one built from the class-wide TableSchemaName.
 */
using System;
using SubSonic.Schema;
using System.Data;
using SubSonic.DataProviders;
using System.Data.Common;

namespace DataAccess.Entities{
    /// <summary>
    /// Table: MatrixClauseValue
    /// Primary Key: Id
    /// </summary>

    public class MatrixClauseValueTable: DatabaseTable {
        /// <summary>
        /// Shared by all instances of this class only. It is null until assigned outside the
        /// constructor, and while null the QualifiedName properties return just the quoted column
        /// name.
        /// </summary>
        public static string TableSchemaName;

        public MatrixClauseValueTable(string schemaName, IDataProvider provider) : base(schemaName, @"MatrixClauseValue", provider){
            ClassName = @"MatrixClauseValue";

            // Auto-increment Int64 key, not flagged as a foreign key.
            Columns.Add(new DatabaseColumn(@"Id", this) {
                            IsPrimaryKey = true, 
                            DataType = DbType.Int64,
                            IsNullable = false, 
                            AutoIncrement = true, 
                            IsForeignKey = false, 
							MaxLength = 0
                         });

            // Required link. Together with IdMatrixClauseColumn below, it is one of the two
            // non-null foreign keys every row must carry.
            Columns.Add(new DatabaseColumn(@"IdMatrixRecord", this) {
                            IsPrimaryKey = false, 
                            DataType = DbType.Int64,
                            IsNullable = false, 
                            AutoIncrement = false, 
                            IsForeignKey = true, 
							MaxLength = 0
                         });

            // Optional text of up to 255 characters.
            Columns.Add(new DatabaseColumn(@"ClauseValue", this) {
                            IsPrimaryKey = false, 
                            DataType = DbType.AnsiString,
                            IsNullable = true, 
                            AutoIncrement = false, 
                            IsForeignKey = false, 
							MaxLength = 255
                         });

            // Optional Int64 link, nullable independently of ClauseValue.
            Columns.Add(new DatabaseColumn(@"IdAvailableValue", this) {
                            IsPrimaryKey = false, 
                            DataType = DbType.Int64,
                            IsNullable = true, 
                            AutoIncrement = false, 
                            IsForeignKey = true, 
							MaxLength = 0
                         });

            Columns.Add(new DatabaseColumn(@"IdMatrixClauseColumn", this) {
                            IsPrimaryKey = false, 
                            DataType = DbType.Int64,
                            IsNullable = false, 
                            AutoIncrement = false, 
                            IsForeignKey = true, 
							MaxLength = 0
                         });

        }

        public IColumn Id {
            get{return GetColumn(@"Id");}
        }

        public static string IdColumn {
            get{return @"Id";}
        }

        /// <summary>
        /// Example: an empty TableSchemaName is handled like null and gives `Id`. A schema of lab
        /// gives `lab`.`MatrixClauseValue`.`Id`.
        /// </summary>
        public static string IdColumnQualifiedName {
            get{
                string format = string.IsNullOrEmpty(TableSchemaName) ? @"`{2}`" : @"`{0}`.`{1}`.`{2}`";
                return string.Format(format, TableSchemaName, @"MatrixClauseValue", @"Id");
            }
        }

        public IColumn IdMatrixRecord {
            get{return GetColumn(@"IdMatrixRecord");}
        }

        public static string IdMatrixRecordColumn {
            get{return @"IdMatrixRecord";}
        }

        public static string IdMatrixRecordColumnQualifiedName {
            get{
                string format = string.IsNullOrEmpty(TableSchemaName) ? @"`{2}`" : @"`{0}`.`{1}`.`{2}`";
                return string.Format(format, TableSchemaName, @"MatrixClauseValue", @"IdMatrixRecord");
            }
        }

        public IColumn ClauseValue {
            get{return GetColumn(@"ClauseValue");}
        }

        public static string ClauseValueColumn {
            get{return @"ClauseValue";}
        }

        public static string ClauseValueColumnQualifiedName {
            get{
                string format = string.IsNullOrEmpty(TableSchemaName) ? @"`{2}`" : @"`{0}`.`{1}`.`{2}`";
                return string.Format(format, TableSchemaName, @"MatrixClauseValue", @"ClauseValue");
            }
        }

        public IColumn IdAvailableValue {
            get{return GetColumn(@"IdAvailableValue");}
        }

        public static string IdAvailableValueColumn {
            get{return @"IdAvailableValue";}
        }

        public static string IdAvailableValueColumnQualifiedName {
            get{
                string format = string.IsNullOrEmpty(TableSchemaName) ? @"`{2}`" : @"`{0}`.`{1}`.`{2}`";
                return string.Format(format, TableSchemaName, @"MatrixClauseValue", @"IdAvailableValue");
            }
        }

        public IColumn IdMatrixClauseColumn {
            get{return GetColumn(@"IdMatrixClauseColumn");}
        }

        /// <summary>
        /// The name doubles the word Column because the column is itself named
        /// IdMatrixClauseColumn, and every bare-name property here is the column name followed by
        /// Column.
        /// </summary>
        public static string IdMatrixClauseColumnColumn {
            get{return @"IdMatrixClauseColumn";}
        }

        /// <summary>
        /// Follows the same doubling. It returns `IdMatrixClauseColumn`, or the three-part backtick
        /// form once a schema is set.
        /// </summary>
        public static string IdMatrixClauseColumnColumnQualifiedName {
            get{
                string format = string.IsNullOrEmpty(TableSchemaName) ? @"`{2}`" : @"`{0}`.`{1}`.`{2}`";
                return string.Format(format, TableSchemaName, @"MatrixClauseValue", @"IdMatrixClauseColumn");
            }
        }

    }
}

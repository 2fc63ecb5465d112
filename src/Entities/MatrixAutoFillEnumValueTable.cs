/*
 * Describes the MatrixAutoFillEnumValue table to SubSonic. The constructor registers five column
 * definitions with the base DatabaseTable, and each column then gets three accessors. The instance
 * IColumn properties look up the registered column by name through GetColumn, so they only match
 * names the constructor added. The static Column properties give the bare name without needing an
 * instance. The static QualifiedName properties build a backtick-quoted identifier whose form
 * depends on the shared static TableSchemaName. Two required Int64 foreign-key columns tie each
 * row to other records by id.
 */
using System;
using SubSonic.Schema;
using System.Data;
using SubSonic.DataProviders;
using System.Data.Common;

namespace DataAccess.Entities{
    /// <summary>
    /// Table: MatrixAutoFillEnumValue
    /// Primary Key: Id
    /// </summary>

    public class MatrixAutoFillEnumValueTable: DatabaseTable {
        /// <summary>
        /// Shared by every instance of this class and read only by the QualifiedName properties.
        /// The constructor's schemaName argument does not assign it, so it stays null until set
        /// elsewhere. While it is null or empty, the qualified names carry no schema or table part.
        /// </summary>
        public static string TableSchemaName;

        /// <summary>
        /// The table name goes to the base class and is repeated as ClassName. The Columns.Add
        /// calls below fill the column list in this order. Each name string here must match the one
        /// the matching accessor passes to GetColumn, so a rename has to change both places.
        /// </summary>
        public MatrixAutoFillEnumValueTable(string schemaName, IDataProvider provider) : base(schemaName, @"MatrixAutoFillEnumValue", provider){
            ClassName = @"MatrixAutoFillEnumValue";

            // Auto-increment Int64 key, so inserts leave its value to the database. MaxLength 0 is
            // given for every Int64 column in this file.
            Columns.Add(new DatabaseColumn(@"Id", this) {
                            IsPrimaryKey = true, 
                            DataType = DbType.Int64,
                            IsNullable = false, 
                            AutoIncrement = true, 
                            IsForeignKey = false, 
							MaxLength = 0
                         });

            // Required link stored as an Int64 id. Like IdMatrixAutoFillFunction below, it cannot
            // be null, so an insert needs both ids.
            Columns.Add(new DatabaseColumn(@"IdEnumerableValue", this) {
                            IsPrimaryKey = false, 
                            DataType = DbType.Int64,
                            IsNullable = false, 
                            AutoIncrement = false, 
                            IsForeignKey = true, 
							MaxLength = 0
                         });

            // Required ANSI text capped at 255 characters. It is the only non-nullable string
            // column in this table.
            Columns.Add(new DatabaseColumn(@"ValueCode", this) {
                            IsPrimaryKey = false, 
                            DataType = DbType.AnsiString,
                            IsNullable = false, 
                            AutoIncrement = false, 
                            IsForeignKey = false, 
							MaxLength = 255
                         });

            Columns.Add(new DatabaseColumn(@"IdMatrixAutoFillFunction", this) {
                            IsPrimaryKey = false, 
                            DataType = DbType.Int64,
                            IsNullable = false, 
                            AutoIncrement = false, 
                            IsForeignKey = true, 
							MaxLength = 0
                         });

            // Optional, capped at 36 characters, which is the length of a GUID in its hyphenated
            // text form.
            Columns.Add(new DatabaseColumn(@"Guid", this) {
                            IsPrimaryKey = false, 
                            DataType = DbType.AnsiString,
                            IsNullable = true, 
                            AutoIncrement = false, 
                            IsForeignKey = false, 
							MaxLength = 36
                         });

        }

        public IColumn Id {
            get{return GetColumn(@"Id");}
        }

        public static string IdColumn {
            get{return @"Id";}
        }

        /// <summary>
        /// Worked example: with TableSchemaName null, the format is `{2}` and the result is `Id`.
        /// With TableSchemaName set to lab, the result is `lab`.`MatrixAutoFillEnumValue`.`Id`. In
        /// the first case string.Format simply ignores the unused schema and table arguments, so a
        /// null schema raises no error.
        /// </summary>
        public static string IdColumnQualifiedName {
            get{
                string format = string.IsNullOrEmpty(TableSchemaName) ? @"`{2}`" : @"`{0}`.`{1}`.`{2}`";
                return string.Format(format, TableSchemaName, @"MatrixAutoFillEnumValue", @"Id");
            }
        }

        public IColumn IdEnumerableValue {
            get{return GetColumn(@"IdEnumerableValue");}
        }

        public static string IdEnumerableValueColumn {
            get{return @"IdEnumerableValue";}
        }

        public static string IdEnumerableValueColumnQualifiedName {
            get{
                string format = string.IsNullOrEmpty(TableSchemaName) ? @"`{2}`" : @"`{0}`.`{1}`.`{2}`";
                return string.Format(format, TableSchemaName, @"MatrixAutoFillEnumValue", @"IdEnumerableValue");
            }
        }

        public IColumn ValueCode {
            get{return GetColumn(@"ValueCode");}
        }

        public static string ValueCodeColumn {
            get{return @"ValueCode";}
        }

        public static string ValueCodeColumnQualifiedName {
            get{
                string format = string.IsNullOrEmpty(TableSchemaName) ? @"`{2}`" : @"`{0}`.`{1}`.`{2}`";
                return string.Format(format, TableSchemaName, @"MatrixAutoFillEnumValue", @"ValueCode");
            }
        }

        public IColumn IdMatrixAutoFillFunction {
            get{return GetColumn(@"IdMatrixAutoFillFunction");}
        }

        public static string IdMatrixAutoFillFunctionColumn {
            get{return @"IdMatrixAutoFillFunction";}
        }

        public static string IdMatrixAutoFillFunctionColumnQualifiedName {
            get{
                string format = string.IsNullOrEmpty(TableSchemaName) ? @"`{2}`" : @"`{0}`.`{1}`.`{2}`";
                return string.Format(format, TableSchemaName, @"MatrixAutoFillEnumValue", @"IdMatrixAutoFillFunction");
            }
        }

        public IColumn Guid {
            get{return GetColumn(@"Guid");}
        }

        public static string GuidColumn {
            get{return @"Guid";}
        }

        /// <summary>
        /// Same pattern as IdColumnQualifiedName. The table name is a literal in each QualifiedName
        /// property, so renaming the table means editing every one of them as well as the
        /// constructor.
        /// </summary>
        public static string GuidColumnQualifiedName {
            get{
                string format = string.IsNullOrEmpty(TableSchemaName) ? @"`{2}`" : @"`{0}`.`{1}`.`{2}`";
                return string.Format(format, TableSchemaName, @"MatrixAutoFillEnumValue", @"Guid");
            }
        }

    }
}

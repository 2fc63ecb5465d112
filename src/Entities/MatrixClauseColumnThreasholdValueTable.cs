/*
 * Declares the MatrixClauseColumnThreasholdValue table to SubSonic with four columns: a generated
 * key, an optional ThreasholdValue string, and two optional Int64 links, IdResultFunctionParameter
 * and IdConfigurableParameter. Only the key is required, so a row may carry a bare value, either
 * link, both, or none of them. The constructor fills the base Columns list. Instance properties
 * fetch those entries by name, and static properties return the names either plain or qualified by
 * the class-wide TableSchemaName.
 */
using System;
using SubSonic.Schema;
using System.Data;
using SubSonic.DataProviders;
using System.Data.Common;

namespace DataAccess.Entities{
    /// <summary>
    /// Table: MatrixClauseColumnThreasholdValue
    /// Primary Key: Id
    /// </summary>

    public class MatrixClauseColumnThreasholdValueTable: DatabaseTable {
        /// <summary>
        /// Class-wide, and not set by the constructor. The QualifiedName getters below test it with
        /// string.IsNullOrEmpty on every read.
        /// </summary>
        public static string TableSchemaName;

        public MatrixClauseColumnThreasholdValueTable(string schemaName, IDataProvider provider) : base(schemaName, @"MatrixClauseColumnThreasholdValue", provider){
            ClassName = @"MatrixClauseColumnThreasholdValue";

            // Database-generated Int64 key, also marked IsForeignKey.
            Columns.Add(new DatabaseColumn(@"Id", this) {
                            IsPrimaryKey = true, 
                            DataType = DbType.Int64,
                            IsNullable = false, 
                            AutoIncrement = true, 
                            IsForeignKey = true, 
							MaxLength = 0
                         });

            // Optional text with MaxLength 0. Because the column is a string, any numeric meaning
            // is left to the code that reads it.
            Columns.Add(new DatabaseColumn(@"ThreasholdValue", this) {
                            IsPrimaryKey = false, 
                            DataType = DbType.AnsiString,
                            IsNullable = true, 
                            AutoIncrement = false, 
                            IsForeignKey = false, 
							MaxLength = 0
                         });

            // Both parameter links below are nullable Int64 ids, independent of each other.
            Columns.Add(new DatabaseColumn(@"IdResultFunctionParameter", this) {
                            IsPrimaryKey = false, 
                            DataType = DbType.Int64,
                            IsNullable = true, 
                            AutoIncrement = false, 
                            IsForeignKey = true, 
							MaxLength = 0
                         });

            Columns.Add(new DatabaseColumn(@"IdConfigurableParameter", this) {
                            IsPrimaryKey = false, 
                            DataType = DbType.Int64,
                            IsNullable = true, 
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
        /// Example: TableSchemaName = lab gives `lab`.`MatrixClauseColumnThreasholdValue`.`Id`;
        /// null or empty gives `Id`.
        /// </summary>
        public static string IdColumnQualifiedName {
            get{
                string format = string.IsNullOrEmpty(TableSchemaName) ? @"`{2}`" : @"`{0}`.`{1}`.`{2}`";
                return string.Format(format, TableSchemaName, @"MatrixClauseColumnThreasholdValue", @"Id");
            }
        }

        public IColumn ThreasholdValue {
            get{return GetColumn(@"ThreasholdValue");}
        }

        public static string ThreasholdValueColumn {
            get{return @"ThreasholdValue";}
        }

        public static string ThreasholdValueColumnQualifiedName {
            get{
                string format = string.IsNullOrEmpty(TableSchemaName) ? @"`{2}`" : @"`{0}`.`{1}`.`{2}`";
                return string.Format(format, TableSchemaName, @"MatrixClauseColumnThreasholdValue", @"ThreasholdValue");
            }
        }

        public IColumn IdResultFunctionParameter {
            get{return GetColumn(@"IdResultFunctionParameter");}
        }

        public static string IdResultFunctionParameterColumn {
            get{return @"IdResultFunctionParameter";}
        }

        public static string IdResultFunctionParameterColumnQualifiedName {
            get{
                string format = string.IsNullOrEmpty(TableSchemaName) ? @"`{2}`" : @"`{0}`.`{1}`.`{2}`";
                return string.Format(format, TableSchemaName, @"MatrixClauseColumnThreasholdValue", @"IdResultFunctionParameter");
            }
        }

        public IColumn IdConfigurableParameter {
            get{return GetColumn(@"IdConfigurableParameter");}
        }

        public static string IdConfigurableParameterColumn {
            get{return @"IdConfigurableParameter";}
        }

        /// <summary>
        /// With no schema set, this returns `IdConfigurableParameter`. With a schema set, it
        /// returns the schema, MatrixClauseColumnThreasholdValue and the column, each in backticks
        /// and joined by dots.
        /// </summary>
        public static string IdConfigurableParameterColumnQualifiedName {
            get{
                string format = string.IsNullOrEmpty(TableSchemaName) ? @"`{2}`" : @"`{0}`.`{1}`.`{2}`";
                return string.Format(format, TableSchemaName, @"MatrixClauseColumnThreasholdValue", @"IdConfigurableParameter");
            }
        }

    }
}

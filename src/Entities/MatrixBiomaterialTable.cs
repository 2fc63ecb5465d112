/*
 * Gives SubSonic the shape of the MatrixBiomaterial table, whose rows link to other records by
 * Int64 ids. IdMatrix and IdTest are required, while IdBiomaterial may be null. The constructor
 * registers the four columns in order. Afterwards each column can be reached as an IColumn from an
 * instance, as a bare name from a static property, or as a backtick-quoted name whose prefix
 * depends on the static TableSchemaName.
 */
using System;
using SubSonic.Schema;
using System.Data;
using SubSonic.DataProviders;
using System.Data.Common;

namespace DataAccess.Entities{
    /// <summary>
    /// Table: MatrixBiomaterial
    /// Primary Key: Id
    /// </summary>

    public class MatrixBiomaterialTable: DatabaseTable {
        /// <summary>
        /// Left unassigned by the constructor. Until other code gives it a non-empty value, every
        /// QualifiedName property here returns only the quoted column name.
        /// </summary>
        public static string TableSchemaName;

        public MatrixBiomaterialTable(string schemaName, IDataProvider provider) : base(schemaName, @"MatrixBiomaterial", provider){
            ClassName = @"MatrixBiomaterial";

            // Database-generated Int64 key, not flagged as a foreign key.
            Columns.Add(new DatabaseColumn(@"Id", this) {
                            IsPrimaryKey = true, 
                            DataType = DbType.Int64,
                            IsNullable = false, 
                            AutoIncrement = true, 
                            IsForeignKey = false, 
							MaxLength = 0
                         });

            Columns.Add(new DatabaseColumn(@"IdMatrix", this) {
                            IsPrimaryKey = false, 
                            DataType = DbType.Int64,
                            IsNullable = false, 
                            AutoIncrement = false, 
                            IsForeignKey = true, 
							MaxLength = 0
                         });

            // Nullable, so a row may hold IdMatrix and IdTest with no biomaterial link.
            Columns.Add(new DatabaseColumn(@"IdBiomaterial", this) {
                            IsPrimaryKey = false, 
                            DataType = DbType.Int64,
                            IsNullable = true, 
                            AutoIncrement = false, 
                            IsForeignKey = true, 
							MaxLength = 0
                         });

            Columns.Add(new DatabaseColumn(@"IdTest", this) {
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
        /// Example: TableSchemaName = lab gives `lab`.`MatrixBiomaterial`.`Id`. An empty string is
        /// treated like null and gives `Id`.
        /// </summary>
        public static string IdColumnQualifiedName {
            get{
                string format = string.IsNullOrEmpty(TableSchemaName) ? @"`{2}`" : @"`{0}`.`{1}`.`{2}`";
                return string.Format(format, TableSchemaName, @"MatrixBiomaterial", @"Id");
            }
        }

        public IColumn IdMatrix {
            get{return GetColumn(@"IdMatrix");}
        }

        public static string IdMatrixColumn {
            get{return @"IdMatrix";}
        }

        public static string IdMatrixColumnQualifiedName {
            get{
                string format = string.IsNullOrEmpty(TableSchemaName) ? @"`{2}`" : @"`{0}`.`{1}`.`{2}`";
                return string.Format(format, TableSchemaName, @"MatrixBiomaterial", @"IdMatrix");
            }
        }

        public IColumn IdBiomaterial {
            get{return GetColumn(@"IdBiomaterial");}
        }

        public static string IdBiomaterialColumn {
            get{return @"IdBiomaterial";}
        }

        public static string IdBiomaterialColumnQualifiedName {
            get{
                string format = string.IsNullOrEmpty(TableSchemaName) ? @"`{2}`" : @"`{0}`.`{1}`.`{2}`";
                return string.Format(format, TableSchemaName, @"MatrixBiomaterial", @"IdBiomaterial");
            }
        }

        /// <summary>
        /// Calls GetColumn on each read rather than caching, so it returns whatever column object
        /// the constructor registered under IdTest.
        /// </summary>
        public IColumn IdTest {
            get{return GetColumn(@"IdTest");}
        }

        public static string IdTestColumn {
            get{return @"IdTest";}
        }

        public static string IdTestColumnQualifiedName {
            get{
                string format = string.IsNullOrEmpty(TableSchemaName) ? @"`{2}`" : @"`{0}`.`{1}`.`{2}`";
                return string.Format(format, TableSchemaName, @"MatrixBiomaterial", @"IdTest");
            }
        }

    }
}

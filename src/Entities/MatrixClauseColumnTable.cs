/*
 * Defines the MatrixClauseColumn table for SubSonic. It has one auto-increment key, a required
 * IdMatrixSource link, four optional Int64 links, an optional channel name and a required Index
 * value. The constructor adds those definitions to the base Columns list, which the instance
 * IColumn properties then search by name through GetColumn. Static properties give either the bare
 * column name or a backtick-quoted name. The quoted form reads the class-wide TableSchemaName on
 * each call, so its output depends on whether that field was set before the call.
 */
using System;
using SubSonic.Schema;
using System.Data;
using SubSonic.DataProviders;
using System.Data.Common;

namespace DataAccess.Entities{
    /// <summary>
    /// Table: MatrixClauseColumn
    /// Primary Key: Id
    /// </summary>

    public class MatrixClauseColumnTable: DatabaseTable {
        /// <summary>
        /// Static and per class: setting it affects all instances of MatrixClauseColumnTable but
        /// not the other table classes, each of which declares its own field of this name.
        /// </summary>
        public static string TableSchemaName;

        /// <summary>
        /// The name strings added below are the keys the instance properties later pass to
        /// GetColumn, so each must be renamed in both places together.
        /// </summary>
        public MatrixClauseColumnTable(string schemaName, IDataProvider provider) : base(schemaName, @"MatrixClauseColumn", provider){
            ClassName = @"MatrixClauseColumn";

            // Auto-increment primary key, also flagged IsForeignKey, as in
            // MatrixAutoFillFunctionTable.
            Columns.Add(new DatabaseColumn(@"Id", this) {
                            IsPrimaryKey = true, 
                            DataType = DbType.Int64,
                            IsNullable = false, 
                            AutoIncrement = true, 
                            IsForeignKey = true, 
							MaxLength = 0
                         });

            // Required Int64 link; every row must name its IdMatrixSource.
            Columns.Add(new DatabaseColumn(@"IdMatrixSource", this) {
                            IsPrimaryKey = false, 
                            DataType = DbType.Int64,
                            IsNullable = false, 
                            AutoIncrement = false, 
                            IsForeignKey = true, 
							MaxLength = 0
                         });

            // IdReactionMix, the two Threashold ids and IdChannel are all nullable. Besides the
            // generated key, a row therefore needs only IdMatrixSource and Index.
            Columns.Add(new DatabaseColumn(@"IdReactionMix", this) {
                            IsPrimaryKey = false, 
                            DataType = DbType.Int64,
                            IsNullable = true, 
                            AutoIncrement = false, 
                            IsForeignKey = true, 
							MaxLength = 0
                         });

            // The positive and negative Threashold ids are separate nullable columns, so either,
            // both or neither may be set.
            Columns.Add(new DatabaseColumn(@"IdPositiveThreasholdValue", this) {
                            IsPrimaryKey = false, 
                            DataType = DbType.Int64,
                            IsNullable = true, 
                            AutoIncrement = false, 
                            IsForeignKey = true, 
							MaxLength = 0
                         });

            Columns.Add(new DatabaseColumn(@"IdNegativeThreasholdValue", this) {
                            IsPrimaryKey = false, 
                            DataType = DbType.Int64,
                            IsNullable = true, 
                            AutoIncrement = false, 
                            IsForeignKey = true, 
							MaxLength = 0
                         });

            Columns.Add(new DatabaseColumn(@"IdChannel", this) {
                            IsPrimaryKey = false, 
                            DataType = DbType.Int64,
                            IsNullable = true, 
                            AutoIncrement = false, 
                            IsForeignKey = true, 
							MaxLength = 0
                         });

            // Optional text of up to 255 characters, stored next to the IdChannel link. Both are
            // nullable, and nothing in this class ties one to the other.
            Columns.Add(new DatabaseColumn(@"ChannelName", this) {
                            IsPrimaryKey = false, 
                            DataType = DbType.AnsiString,
                            IsNullable = true, 
                            AutoIncrement = false, 
                            IsForeignKey = false, 
							MaxLength = 255
                         });

            // Required AnsiString with MaxLength 0. Index is a reserved word in MySQL, whose
            // backtick quoting the QualifiedName properties use. SQL built from
            // IndexColumnQualifiedName can name it safely, whereas the bare IndexColumn string
            // would need quoting added by the caller.
            Columns.Add(new DatabaseColumn(@"Index", this) {
                            IsPrimaryKey = false, 
                            DataType = DbType.AnsiString,
                            IsNullable = false, 
                            AutoIncrement = false, 
                            IsForeignKey = false, 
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
        /// Worked example: TableSchemaName = lab gives `lab`.`MatrixClauseColumn`.`Id`; null or
        /// empty gives `Id`.
        /// </summary>
        public static string IdColumnQualifiedName {
            get{
                string format = string.IsNullOrEmpty(TableSchemaName) ? @"`{2}`" : @"`{0}`.`{1}`.`{2}`";
                return string.Format(format, TableSchemaName, @"MatrixClauseColumn", @"Id");
            }
        }

        public IColumn IdMatrixSource {
            get{return GetColumn(@"IdMatrixSource");}
        }

        public static string IdMatrixSourceColumn {
            get{return @"IdMatrixSource";}
        }

        public static string IdMatrixSourceColumnQualifiedName {
            get{
                string format = string.IsNullOrEmpty(TableSchemaName) ? @"`{2}`" : @"`{0}`.`{1}`.`{2}`";
                return string.Format(format, TableSchemaName, @"MatrixClauseColumn", @"IdMatrixSource");
            }
        }

        public IColumn IdReactionMix {
            get{return GetColumn(@"IdReactionMix");}
        }

        public static string IdReactionMixColumn {
            get{return @"IdReactionMix";}
        }

        public static string IdReactionMixColumnQualifiedName {
            get{
                string format = string.IsNullOrEmpty(TableSchemaName) ? @"`{2}`" : @"`{0}`.`{1}`.`{2}`";
                return string.Format(format, TableSchemaName, @"MatrixClauseColumn", @"IdReactionMix");
            }
        }

        public IColumn IdPositiveThreasholdValue {
            get{return GetColumn(@"IdPositiveThreasholdValue");}
        }

        public static string IdPositiveThreasholdValueColumn {
            get{return @"IdPositiveThreasholdValue";}
        }

        public static string IdPositiveThreasholdValueColumnQualifiedName {
            get{
                string format = string.IsNullOrEmpty(TableSchemaName) ? @"`{2}`" : @"`{0}`.`{1}`.`{2}`";
                return string.Format(format, TableSchemaName, @"MatrixClauseColumn", @"IdPositiveThreasholdValue");
            }
        }

        public IColumn IdNegativeThreasholdValue {
            get{return GetColumn(@"IdNegativeThreasholdValue");}
        }

        public static string IdNegativeThreasholdValueColumn {
            get{return @"IdNegativeThreasholdValue";}
        }

        public static string IdNegativeThreasholdValueColumnQualifiedName {
            get{
                string format = string.IsNullOrEmpty(TableSchemaName) ? @"`{2}`" : @"`{0}`.`{1}`.`{2}`";
                return string.Format(format, TableSchemaName, @"MatrixClauseColumn", @"IdNegativeThreasholdValue");
            }
        }

        public IColumn IdChannel {
            get{return GetColumn(@"IdChannel");}
        }

        public static string IdChannelColumn {
            get{return @"IdChannel";}
        }

        /// <summary>
        /// Like every QualifiedName property, this builds a new string on each read. With
        /// TableSchemaName = lab, it yields `lab`.`MatrixClauseColumn`.`IdChannel`.
        /// </summary>
        public static string IdChannelColumnQualifiedName {
            get{
                string format = string.IsNullOrEmpty(TableSchemaName) ? @"`{2}`" : @"`{0}`.`{1}`.`{2}`";
                return string.Format(format, TableSchemaName, @"MatrixClauseColumn", @"IdChannel");
            }
        }

        public IColumn ChannelName {
            get{return GetColumn(@"ChannelName");}
        }

        public static string ChannelNameColumn {
            get{return @"ChannelName";}
        }

        public static string ChannelNameColumnQualifiedName {
            get{
                string format = string.IsNullOrEmpty(TableSchemaName) ? @"`{2}`" : @"`{0}`.`{1}`.`{2}`";
                return string.Format(format, TableSchemaName, @"MatrixClauseColumn", @"ChannelName");
            }
        }

        public IColumn Index {
            get{return GetColumn(@"Index");}
        }

        public static string IndexColumn {
            get{return @"Index";}
        }

        /// <summary>
        /// With no schema set, this still returns the quoted `Index`, so the reserved word stays
        /// usable in a query.
        /// </summary>
        public static string IndexColumnQualifiedName {
            get{
                string format = string.IsNullOrEmpty(TableSchemaName) ? @"`{2}`" : @"`{0}`.`{1}`.`{2}`";
                return string.Format(format, TableSchemaName, @"MatrixClauseColumn", @"Index");
            }
        }

    }
}

/*
 * Maps the MatrixAutoFillFunction table for SubSonic, registering eight column definitions in the
 * constructor. Each column is exposed three ways: an instance IColumn lookup, a static bare-name
 * property and a static qualified-name property. The instance lookups depend on the constructor
 * having run, because GetColumn resolves names against the Columns list it fills; the static
 * members need no instance. Qualified names are rebuilt on every read from the static
 * TableSchemaName, so changing that field changes every later result for this class. Other table
 * classes are unaffected, since each declares its own field.
 */
using System;
using SubSonic.Schema;
using System.Data;
using SubSonic.DataProviders;
using System.Data.Common;

namespace DataAccess.Entities{
    /// <summary>
    /// Table: MatrixAutoFillFunction
    /// Primary Key: Id
    /// </summary>

    public class MatrixAutoFillFunctionTable: DatabaseTable {
        /// <summary>
        /// One value per class, not per instance. Set it to a non-empty schema before building
        /// queries from the QualifiedName properties if the three-part schema.table.column form is
        /// wanted.
        /// </summary>
        public static string TableSchemaName;

        /// <summary>
        /// schemaName goes only to the base constructor. ClassName is given the same literal as the
        /// table name.
        /// </summary>
        public MatrixAutoFillFunctionTable(string schemaName, IDataProvider provider) : base(schemaName, @"MatrixAutoFillFunction", provider){
            ClassName = @"MatrixAutoFillFunction";

            // Int64 primary key generated by the database on insert. Unlike the key in
            // MatrixAutoFillEnumValueTable, it also carries IsForeignKey = true.
            Columns.Add(new DatabaseColumn(@"Id", this) {
                            IsPrimaryKey = true, 
                            DataType = DbType.Int64,
                            IsNullable = false, 
                            AutoIncrement = true, 
                            IsForeignKey = true, 
							MaxLength = 0
                         });

            // This is the only nullable Int64 column in this table, so a row can be stored without
            // an IdResource link.
            Columns.Add(new DatabaseColumn(@"IdResource", this) {
                            IsPrimaryKey = false, 
                            DataType = DbType.Int64,
                            IsNullable = true, 
                            AutoIncrement = false, 
                            IsForeignKey = true, 
							MaxLength = 0
                         });

            // Required text of up to 255 characters.
            Columns.Add(new DatabaseColumn(@"Name", this) {
                            IsPrimaryKey = false, 
                            DataType = DbType.AnsiString,
                            IsNullable = false, 
                            AutoIncrement = false, 
                            IsForeignKey = false, 
							MaxLength = 255
                         });

            // Optional, up to 1000 characters. ExePath below shares that limit, while Name and
            // ClassPath stop at 255.
            Columns.Add(new DatabaseColumn(@"Description", this) {
                            IsPrimaryKey = false, 
                            DataType = DbType.AnsiString,
                            IsNullable = true, 
                            AutoIncrement = false, 
                            IsForeignKey = false, 
							MaxLength = 1000
                         });

            // Declared as a required AnsiString with MaxLength 0, the same zero the Int64 columns
            // use. No length cap is therefore recorded for it here.
            Columns.Add(new DatabaseColumn(@"IsForEnumTest", this) {
                            IsPrimaryKey = false, 
                            DataType = DbType.AnsiString,
                            IsNullable = false, 
                            AutoIncrement = false, 
                            IsForeignKey = false, 
							MaxLength = 0
                         });

            // ExePath and ClassPath are both non-nullable, so an insert must supply a value for
            // each.
            Columns.Add(new DatabaseColumn(@"ExePath", this) {
                            IsPrimaryKey = false, 
                            DataType = DbType.AnsiString,
                            IsNullable = false, 
                            AutoIncrement = false, 
                            IsForeignKey = false, 
							MaxLength = 1000
                         });

            Columns.Add(new DatabaseColumn(@"ClassPath", this) {
                            IsPrimaryKey = false, 
                            DataType = DbType.AnsiString,
                            IsNullable = false, 
                            AutoIncrement = false, 
                            IsForeignKey = false, 
							MaxLength = 255
                         });

            // Optional, 36 characters: the length of a hyphenated GUID string.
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
        /// Worked example: TableSchemaName = lab gives `lab`.`MatrixAutoFillFunction`.`Id`. Null or
        /// an empty string both fall to the one-part form and give `Id`.
        /// </summary>
        public static string IdColumnQualifiedName {
            get{
                string format = string.IsNullOrEmpty(TableSchemaName) ? @"`{2}`" : @"`{0}`.`{1}`.`{2}`";
                return string.Format(format, TableSchemaName, @"MatrixAutoFillFunction", @"Id");
            }
        }

        public IColumn IdResource {
            get{return GetColumn(@"IdResource");}
        }

        public static string IdResourceColumn {
            get{return @"IdResource";}
        }

        public static string IdResourceColumnQualifiedName {
            get{
                string format = string.IsNullOrEmpty(TableSchemaName) ? @"`{2}`" : @"`{0}`.`{1}`.`{2}`";
                return string.Format(format, TableSchemaName, @"MatrixAutoFillFunction", @"IdResource");
            }
        }

        public IColumn Name {
            get{return GetColumn(@"Name");}
        }

        public static string NameColumn {
            get{return @"Name";}
        }

        public static string NameColumnQualifiedName {
            get{
                string format = string.IsNullOrEmpty(TableSchemaName) ? @"`{2}`" : @"`{0}`.`{1}`.`{2}`";
                return string.Format(format, TableSchemaName, @"MatrixAutoFillFunction", @"Name");
            }
        }

        public IColumn Description {
            get{return GetColumn(@"Description");}
        }

        public static string DescriptionColumn {
            get{return @"Description";}
        }

        public static string DescriptionColumnQualifiedName {
            get{
                string format = string.IsNullOrEmpty(TableSchemaName) ? @"`{2}`" : @"`{0}`.`{1}`.`{2}`";
                return string.Format(format, TableSchemaName, @"MatrixAutoFillFunction", @"Description");
            }
        }

        /// <summary>
        /// Returns the registered column object for use in queries. The name literal must stay
        /// identical to the one in the constructor, otherwise the lookup asks for a name that was
        /// never registered.
        /// </summary>
        public IColumn IsForEnumTest {
            get{return GetColumn(@"IsForEnumTest");}
        }

        public static string IsForEnumTestColumn {
            get{return @"IsForEnumTest";}
        }

        public static string IsForEnumTestColumnQualifiedName {
            get{
                string format = string.IsNullOrEmpty(TableSchemaName) ? @"`{2}`" : @"`{0}`.`{1}`.`{2}`";
                return string.Format(format, TableSchemaName, @"MatrixAutoFillFunction", @"IsForEnumTest");
            }
        }

        public IColumn ExePath {
            get{return GetColumn(@"ExePath");}
        }

        public static string ExePathColumn {
            get{return @"ExePath";}
        }

        public static string ExePathColumnQualifiedName {
            get{
                string format = string.IsNullOrEmpty(TableSchemaName) ? @"`{2}`" : @"`{0}`.`{1}`.`{2}`";
                return string.Format(format, TableSchemaName, @"MatrixAutoFillFunction", @"ExePath");
            }
        }

        public IColumn ClassPath {
            get{return GetColumn(@"ClassPath");}
        }

        public static string ClassPathColumn {
            get{return @"ClassPath";}
        }

        public static string ClassPathColumnQualifiedName {
            get{
                string format = string.IsNullOrEmpty(TableSchemaName) ? @"`{2}`" : @"`{0}`.`{1}`.`{2}`";
                return string.Format(format, TableSchemaName, @"MatrixAutoFillFunction", @"ClassPath");
            }
        }

        public IColumn Guid {
            get{return GetColumn(@"Guid");}
        }

        public static string GuidColumn {
            get{return @"Guid";}
        }

        /// <summary>
        /// Every QualifiedName property repeats the same choice of format. A non-empty schema
        /// yields three backtick-quoted parts joined by dots; anything else yields only the quoted
        /// column name.
        /// </summary>
        public static string GuidColumnQualifiedName {
            get{
                string format = string.IsNullOrEmpty(TableSchemaName) ? @"`{2}`" : @"`{0}`.`{1}`.`{2}`";
                return string.Format(format, TableSchemaName, @"MatrixAutoFillFunction", @"Guid");
            }
        }

    }
}

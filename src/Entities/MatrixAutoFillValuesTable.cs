/*
 * Describes the MatrixAutoFillValues table as SubSonic metadata. Each row holds an Id, two Int64
 * foreign-key columns, IdEnumerableValue and IdMatrixAutoFillFunction, and a text ValueCode. The
 * constructor registers the four columns in Columns, the instance properties return them by name
 * through GetColumn, and static properties give raw and backtick-qualified names for SQL text.
 */
using System;
using SubSonic.Schema;
using SubSonic.DataProviders;
using System.Data;

namespace DataAccess.Entities{
/// <summary>
/// Table: MatrixAutoFillValues
/// Primary Key: Id
/// </summary>

    public class MatrixAutoFillValuesTable: DatabaseTable {
        
        /// <summary>
        /// Forwards a null provider; the column set does not depend on which constructor is used.
        /// </summary>
        public MatrixAutoFillValuesTable():this(null) {}    
    
        public MatrixAutoFillValuesTable(IDataProvider provider):base("MatrixAutoFillValues",provider){
        ClassName = "MatrixAutoFillValue";
        SchemaName = "ROTOR_DB_dbo";
            // Id is the primary key, flagged AutoIncrement and also flagged as a foreign key.
            Columns.Add(new DatabaseColumn("Id", this) { 
	            IsPrimaryKey = true, 
	            DataType = DbType.Int64, 
	            IsNullable = false, 
	            AutoIncrement = true,
	            IsForeignKey = true,
	            MaxLength = 0,
	            DefaultSetting = null,
	            IsReadOnly = false
            });
        
            // Both reference columns are non-nullable Int64 foreign keys, so the metadata requires
            // every row to name both targets.
            Columns.Add(new DatabaseColumn("IdEnumerableValue", this) { 
	            IsPrimaryKey = false, 
	            DataType = DbType.Int64, 
	            IsNullable = false, 
	            AutoIncrement = false,
	            IsForeignKey = true,
	            MaxLength = 0,
	            DefaultSetting = null,
	            IsReadOnly = false
            });
        
            Columns.Add(new DatabaseColumn("IdMatrixAutoFillFunction", this) { 
	            IsPrimaryKey = false, 
	            DataType = DbType.Int64, 
	            IsNullable = false, 
	            AutoIncrement = false,
	            IsForeignKey = true,
	            MaxLength = 0,
	            DefaultSetting = null,
	            IsReadOnly = false
            });
        
            // ValueCode is non-nullable fixed-length text of up to 255 characters with no default.
            Columns.Add(new DatabaseColumn("ValueCode", this) { 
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
        /// Must stay equal to the name given to the base constructor.
        /// </summary>
        public static string TableName { get { return "MatrixAutoFillValues"; } }
        public  IColumn Id {
            get { return GetColumn("Id"); }
        }
                             
        public static string IdColumn { get { return "Id"; } }
        public static string IdColumnQualifiedName { get { return "`ROTOR_DB_dbo`.`MatrixAutoFillValues`.`Id`"; } }
                              
        public  IColumn IdEnumerableValue {
            get { return GetColumn("IdEnumerableValue"); }
        }
                             
        public static string IdEnumerableValueColumn { get { return "IdEnumerableValue"; } }
        public static string IdEnumerableValueColumnQualifiedName { get { return "`ROTOR_DB_dbo`.`MatrixAutoFillValues`.`IdEnumerableValue`"; } }
                              
        public  IColumn IdMatrixAutoFillFunction {
            get { return GetColumn("IdMatrixAutoFillFunction"); }
        }
                             
        public static string IdMatrixAutoFillFunctionColumn { get { return "IdMatrixAutoFillFunction"; } }
        public static string IdMatrixAutoFillFunctionColumnQualifiedName { get { return "`ROTOR_DB_dbo`.`MatrixAutoFillValues`.`IdMatrixAutoFillFunction`"; } }
                              
        public  IColumn ValueCode {
            get { return GetColumn("ValueCode"); }
        }
                             
        public static string ValueCodeColumn { get { return "ValueCode"; } }
        /// <summary>
        /// The backtick quoting and schema are fixed in the literal, so renaming the table or a
        /// column has to be repeated here too.
        /// </summary>
        public static string ValueCodeColumnQualifiedName { get { return "`ROTOR_DB_dbo`.`MatrixAutoFillValues`.`ValueCode`"; } }
            }
}

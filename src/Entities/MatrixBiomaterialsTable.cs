/*
 * Describes the MatrixBiomaterials table as SubSonic metadata. Each row holds an auto-increment Id
 * and three Int64 foreign-key columns: IdMatrix, IdTest and IdBiomaterial. The constructor
 * registers them in Columns, the instance properties return them by name through GetColumn, and
 * static properties give raw and backtick-qualified names.
 */
using System;
using SubSonic.Schema;
using SubSonic.DataProviders;
using System.Data;

namespace DataAccess.Entities{
/// <summary>
/// Table: MatrixBiomaterials
/// Primary Key: Id
/// </summary>

    public class MatrixBiomaterialsTable: DatabaseTable {
        
        /// <summary>
        /// Forwards null as the provider to the main constructor.
        /// </summary>
        public MatrixBiomaterialsTable():this(null) {}    
    
        public MatrixBiomaterialsTable(IDataProvider provider):base("MatrixBiomaterials",provider){
        ClassName = "MatrixBiomaterial";
        SchemaName = "ROTOR_DB_dbo";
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
        
            // IdMatrix and IdTest are required references, marked non-nullable in the metadata.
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
        
            Columns.Add(new DatabaseColumn("IdTest", this) { 
	            IsPrimaryKey = false, 
	            DataType = DbType.Int64, 
	            IsNullable = false, 
	            AutoIncrement = false,
	            IsForeignKey = true,
	            MaxLength = 0,
	            DefaultSetting = null,
	            IsReadOnly = false
            });
        
            // IdBiomaterial is the only nullable column in this table, so a row may have its
            // matrix and test set but no biomaterial. Code reading this column must allow for a
            // missing value.
            Columns.Add(new DatabaseColumn("IdBiomaterial", this) { 
	            IsPrimaryKey = false, 
	            DataType = DbType.Int64, 
	            IsNullable = true, 
	            AutoIncrement = false,
	            IsForeignKey = true,
	            MaxLength = 0,
	            DefaultSetting = null,
	            IsReadOnly = false
            });
        }
        /// <summary>
        /// Repeats the base-constructor literal and must match it.
        /// </summary>
        public static string TableName { get { return "MatrixBiomaterials"; } }
        public  IColumn Id {
            get { return GetColumn("Id"); }
        }
                             
        public static string IdColumn { get { return "Id"; } }
        public static string IdColumnQualifiedName { get { return "`ROTOR_DB_dbo`.`MatrixBiomaterials`.`Id`"; } }
                              
        public  IColumn IdMatrix {
            get { return GetColumn("IdMatrix"); }
        }
                             
        public static string IdMatrixColumn { get { return "IdMatrix"; } }
        public static string IdMatrixColumnQualifiedName { get { return "`ROTOR_DB_dbo`.`MatrixBiomaterials`.`IdMatrix`"; } }
                              
        public  IColumn IdTest {
            get { return GetColumn("IdTest"); }
        }
                             
        public static string IdTestColumn { get { return "IdTest"; } }
        public static string IdTestColumnQualifiedName { get { return "`ROTOR_DB_dbo`.`MatrixBiomaterials`.`IdTest`"; } }
                              
        public  IColumn IdBiomaterial {
            get { return GetColumn("IdBiomaterial"); }
        }
                             
        public static string IdBiomaterialColumn { get { return "IdBiomaterial"; } }
        /// <summary>
        /// The qualified name hard-codes the schema and table with backtick quoting, so it stays
        /// the same whatever provider the instance was built with.
        /// </summary>
        public static string IdBiomaterialColumnQualifiedName { get { return "`ROTOR_DB_dbo`.`MatrixBiomaterials`.`IdBiomaterial`"; } }
            }
}

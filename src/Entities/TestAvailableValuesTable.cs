/*
 * Describes the TestAvailableValues table of schema ROTOR_DB_dbo to SubSonic, mapped to the
 * TestAvailableValue class. It has three 64-bit integer columns: an auto-increment primary key and
 * two required foreign keys. Instance properties return the registered column objects by name, and
 * static properties give bare and qualified names. The name strings have to stay in step across
 * all of them.
 */
using System;
using SubSonic;
using SubSonic.Schema;
using SubSonic.DataProviders;
using System.Data;

namespace DataAccess.Entities {
    /// <summary>
    /// Table: TestAvailableValues
    /// Primary Key: Id
    /// </summary>

    public class TestAvailableValuesTable: DatabaseTable {

        /// <summary>
        /// Chains with a null provider, so the column set is the same with or without one.
        /// </summary>
        public TestAvailableValuesTable(): this(null) { }

        public TestAvailableValuesTable(IDataProvider provider) : base("TestAvailableValues", provider){
            ClassName = "TestAvailableValue";
            SchemaName = "ROTOR_DB_dbo";
            
            Columns.Add(new DatabaseColumn("Id", this) {
				IsPrimaryKey = true,
				DataType = DbType.Int64,
				IsNullable = false,
				AutoIncrement = true,
				IsForeignKey = true,
				MaxLength = 0,
				DefaultSetting = null
				,
                IsReadOnly = false
				
			});

			// IdTest and IdEnumerableValue are both required with no default, so every row has to
			// set both links.
			Columns.Add(new DatabaseColumn("IdTest", this) {
				IsPrimaryKey = false,
				DataType = DbType.Int64,
				IsNullable = false,
				AutoIncrement = false,
				IsForeignKey = true,
				MaxLength = 0,
				DefaultSetting = null
				,
                IsReadOnly = false
				
			});

			Columns.Add(new DatabaseColumn("IdEnumerableValue", this) {
				IsPrimaryKey = false,
				DataType = DbType.Int64,
				IsNullable = false,
				AutoIncrement = false,
				IsForeignKey = true,
				MaxLength = 0,
				DefaultSetting = null
				,
                IsReadOnly = false
				
			});

			
			
        }

        public static string TableName {
            get {
                return "TestAvailableValues";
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
            return "`ROTOR_DB_dbo`.`TestAvailableValues`.`Id`";
          }
        }

        public IColumn IdTest {
            get {
                return GetColumn("IdTest");
            }
        }

	

        public static string IdTestColumn {
          get {
            return "IdTest";
          }
        }

        public static string IdTestColumnQualifiedName {
          get {
            return "`ROTOR_DB_dbo`.`TestAvailableValues`.`IdTest`";
          }
        }

        /// <summary>
        /// Fetches the column registered as "IdEnumerableValue"; the lookup string has to match the
        /// registration exactly.
        /// </summary>
        public IColumn IdEnumerableValue {
            get {
                return GetColumn("IdEnumerableValue");
            }
        }

	

        public static string IdEnumerableValueColumn {
          get {
            return "IdEnumerableValue";
          }
        }

        /// <summary>
        /// Literal qualified path; it has to be edited by hand if the schema or table name changes.
        /// </summary>
        public static string IdEnumerableValueColumnQualifiedName {
          get {
            return "`ROTOR_DB_dbo`.`TestAvailableValues`.`IdEnumerableValue`";
          }
        }

        
    }
}

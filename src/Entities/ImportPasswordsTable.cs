/*
 * Describes the two-column ImportPasswords table as SubSonic metadata. The constructor registers
 * Id and DeployPassword, the instance properties fetch them by name with GetColumn, and static
 * properties give their raw and backtick-qualified names.
 */
using System;
using SubSonic.Schema;
using SubSonic.DataProviders;
using System.Data;

namespace DataAccess.Entities{
/// <summary>
/// Table: ImportPasswords
/// Primary Key: Id
/// </summary>

    public class ImportPasswordsTable: DatabaseTable {
        
        public ImportPasswordsTable():this(null) {}    
    
        public ImportPasswordsTable(IDataProvider provider):base("ImportPasswords",provider){
        ClassName = "ImportPassword";
        SchemaName = "ROTOR_DB_dbo";
            // Id is flagged AutoIncrement and, alone among the Id columns in these tables, is not
            // flagged as a foreign key.
            Columns.Add(new DatabaseColumn("Id", this) { 
	            IsPrimaryKey = true, 
	            DataType = DbType.Int64, 
	            IsNullable = false, 
	            AutoIncrement = true,
	            IsForeignKey = false,
	            MaxLength = 0,
	            DefaultSetting = null,
	            IsReadOnly = false
            });
        
            // DeployPassword is non-nullable fixed-length text of up to 255 characters. It is the
            // only column across these tables with a non-null DefaultSetting.
            Columns.Add(new DatabaseColumn("DeployPassword", this) { 
	            IsPrimaryKey = false, 
	            DataType = DbType.StringFixedLength, 
	            IsNullable = false, 
	            AutoIncrement = false,
	            IsForeignKey = false,
	            MaxLength = 255,
	            DefaultSetting = @"",
	            IsReadOnly = false
            });
        }
        public static string TableName { get { return "ImportPasswords"; } }
        public  IColumn Id {
            get { return GetColumn("Id"); }
        }
                             
        public static string IdColumn { get { return "Id"; } }
        public static string IdColumnQualifiedName { get { return "`ROTOR_DB_dbo`.`ImportPasswords`.`Id`"; } }
                              
        public  IColumn DeployPassword {
            get { return GetColumn("DeployPassword"); }
        }
                             
        public static string DeployPasswordColumn { get { return "DeployPassword"; } }
        public static string DeployPasswordColumnQualifiedName { get { return "`ROTOR_DB_dbo`.`ImportPasswords`.`DeployPassword`"; } }
            }
}

/*
 * Describes the DBVersions table in SubSonic schema terms, registering four columns in the
 * constructor and offering per column the same three names as the other tables: an instance
 * IColumn lookup plus static bare and qualified strings. It differs from them in key handling,
 * since its Id is marked auto-increment and carries no foreign-key flag.
 */
using System;
using System.Data;
using System.Data.Common;
using SubSonic;
using SubSonic.DataProviders;
using SubSonic.Schema;
namespace DataAccess.Entities{
    public class DBVersionsTable: DatabaseTable {
        public DBVersionsTable() : this(null) {}
        
        /// <summary>
        /// The base gets the plural table name, matching TableName, and ClassName holds the
        /// singular DBVersion.
        /// </summary>
        public DBVersionsTable(IDataProvider provider): base("DBVersions", provider) {
        
        ClassName = "DBVersion";
        SchemaName = "ROTOR_DB_dbo";
        // Version is added first and Id third, so the column list keeps that order here, unlike
        // the other tables where Id comes first.
        Columns.Add(new DatabaseColumn("Version", this) {
            IsPrimaryKey = false, DataType = System.Data.DbType.StringFixedLength, IsNullable = false, AutoIncrement = false, IsForeignKey = false, MaxLength = 20, DefaultSetting = @"", IsReadOnly = false
        });
        
        // Comments is a required String whose MaxLength is 0, the value the numeric and date
        // columns carry, so no positive length limit is recorded for it.
        Columns.Add(new DatabaseColumn("Comments", this) {
            IsPrimaryKey = false, DataType = System.Data.DbType.String, IsNullable = false, AutoIncrement = false, IsForeignKey = false, MaxLength = 0, DefaultSetting = null , IsReadOnly = false
        });
        
        // Unlike the other tables, Id is marked AutoIncrement and not a foreign key, so the
        // metadata expects the database rather than the caller to produce it.
        Columns.Add(new DatabaseColumn("Id", this) {
            IsPrimaryKey = true, DataType = System.Data.DbType.Int64, IsNullable = false, AutoIncrement = true, IsForeignKey = false, MaxLength = 0, DefaultSetting = null , IsReadOnly = false
        });
        
        // UpdateType is an Int32 with a declared default of 0.
        Columns.Add(new DatabaseColumn("UpdateType", this) {
            IsPrimaryKey = false, DataType = System.Data.DbType.Int32, IsNullable = false, AutoIncrement = false, IsForeignKey = false, MaxLength = 0, DefaultSetting =0, IsReadOnly = false
        });
        
        }
        
        
        public static string TableName {
            get {
                return "DBVersions";
            }
        }
        //columns
        
        public IColumn Version {
            get {
                return GetColumn("Version");
            }
        }
        
        
        public static string VersionColumn {
            get {
                return "Version";
            }
        }
        
        public static string VersionColumnQualifiedName {
            get {
                return "`ROTOR_DB_dbo`.`DBVersions`.`Version`";
            }
        }
        
        
        public IColumn Comments {
            get {
                return GetColumn("Comments");
            }
        }
        
        
        public static string CommentsColumn {
            get {
                return "Comments";
            }
        }
        
        public static string CommentsColumnQualifiedName {
            get {
                return "`ROTOR_DB_dbo`.`DBVersions`.`Comments`";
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
                return "`ROTOR_DB_dbo`.`DBVersions`.`Id`";
            }
        }
        
        
        public IColumn UpdateType {
            get {
                return GetColumn("UpdateType");
            }
        }
        
        
        public static string UpdateTypeColumn {
            get {
                return "UpdateType";
            }
        }
        
        public static string UpdateTypeColumnQualifiedName {
            get {
                return "`ROTOR_DB_dbo`.`DBVersions`.`UpdateType`";
            }
        }
        
    }
}

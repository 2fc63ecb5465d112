/*
 * Gives SubSonic the schema for the Resources table. The constructors set the table, entity class
 * and schema names and register six columns: an auto-increment Id, a nullable Name and four audit
 * columns. Instance properties look those columns up by name. Static properties return the bare
 * and backtick-qualified names as constant strings, which must be kept in step with the registered
 * names by hand.
 */
using System;
using System.Data;
using SubSonic;
using SubSonic.Schema;
using SubSonic.SqlGeneration.Schema;
using SubSonic.DataProviders;

namespace DataAccess.Entities{
    /// <summary>
    /// Table item wapper class for easier references to it's columns.
    /// </summary>
	public class ResourcesTable:DatabaseTable {
	    /// <summary>
	    /// Overload without a provider; null is forwarded and the column setup is identical.
	    /// </summary>
	    public ResourcesTable():this(null){}
	    public ResourcesTable(IDataProvider provider):base("Resources",provider){
	        ClassName="Resource";
	        SchemaName="ROTOR_DB_dbo";

            // Unlike the Reagents table, this Id is auto-increment and not a foreign key, so the
            // metadata leaves its value to the database.
            Columns.Add(new DatabaseColumn("Id", this) { IsPrimaryKey = true, DataType = DbType.Int64, IsNullable = false, AutoIncrement = true, IsForeignKey = false, MaxLength = 0, DefaultSetting = null, IsReadOnly = false });

            // Name is the only nullable column here. It uses DbType.String with MaxLength 65535
            // rather than the 255-length fixed type used for the audit name columns.
            Columns.Add(new DatabaseColumn("Name", this) { IsPrimaryKey = false, DataType = DbType.String, IsNullable = true, AutoIncrement = false, IsForeignKey = false, MaxLength = 65535, DefaultSetting = null, IsReadOnly = false });

            // The audit columns are registered in the order CreatedOn, CreatedBy, ModifiedOn,
            // ModifiedBy, which differs from the Reagents table. A column's position in Columns is
            // therefore not the same across these tables.
            Columns.Add(new DatabaseColumn("CreatedOn", this) { IsPrimaryKey = false, DataType = DbType.DateTime, IsNullable = false, AutoIncrement = false, IsForeignKey = false, MaxLength = 0, DefaultSetting = null, IsReadOnly = false });

            Columns.Add(new DatabaseColumn("CreatedBy", this) { IsPrimaryKey = false, DataType = DbType.StringFixedLength, IsNullable = false, AutoIncrement = false, IsForeignKey = false, MaxLength = 255, DefaultSetting = null, IsReadOnly = false });

            Columns.Add(new DatabaseColumn("ModifiedOn", this) { IsPrimaryKey = false, DataType = DbType.DateTime, IsNullable = false, AutoIncrement = false, IsForeignKey = false, MaxLength = 0, DefaultSetting = null, IsReadOnly = false });

            Columns.Add(new DatabaseColumn("ModifiedBy", this) { IsPrimaryKey = false, DataType = DbType.StringFixedLength, IsNullable = false, AutoIncrement = false, IsForeignKey = false, MaxLength = 255, DefaultSetting = null, IsReadOnly = false });

        }
        
        /// <summary>
        /// Must match the name passed to the base constructor.
        /// </summary>
        public static string TableName{
	        get{
	            return "Resources";
	        }
	    }
	    
	    /// <summary>
	    /// Looks up the column added in the constructor by its name string.
	    /// </summary>
	    public IColumn Id{
	        get{
	            return GetColumn("Id");
	        }
	    }
	    
	    public static string IdColumn{
	        get{
	            return "Id";
	        }
	    }
	    
	    /// <summary>
	    /// Literal qualified name that repeats the schema and table strings instead of reading
	    /// SchemaName. All six QualifiedName properties must change together if either name is
	    /// renamed.
	    /// </summary>
	    public static string IdColumnQualifiedName{
            get{
                return "`ROTOR_DB_dbo`.`Resources`.`Id`";
            }
        }
        
	    
	    public IColumn Name{
	        get{
	            return GetColumn("Name");
	        }
	    }
	    
	    public static string NameColumn{
	        get{
	            return "Name";
	        }
	    }
	    
	    public static string NameColumnQualifiedName{
            get{
                return "`ROTOR_DB_dbo`.`Resources`.`Name`";
            }
        }
        
	    
	    public IColumn CreatedOn{
	        get{
	            return GetColumn("CreatedOn");
	        }
	    }
	    
	    public static string CreatedOnColumn{
	        get{
	            return "CreatedOn";
	        }
	    }
	    
	    public static string CreatedOnColumnQualifiedName{
            get{
                return "`ROTOR_DB_dbo`.`Resources`.`CreatedOn`";
            }
        }
        
	    
	    public IColumn CreatedBy{
	        get{
	            return GetColumn("CreatedBy");
	        }
	    }
	    
	    public static string CreatedByColumn{
	        get{
	            return "CreatedBy";
	        }
	    }
	    
	    public static string CreatedByColumnQualifiedName{
            get{
                return "`ROTOR_DB_dbo`.`Resources`.`CreatedBy`";
            }
        }
        
	    
	    public IColumn ModifiedOn{
	        get{
	            return GetColumn("ModifiedOn");
	        }
	    }
	    
	    public static string ModifiedOnColumn{
	        get{
	            return "ModifiedOn";
	        }
	    }
	    
	    public static string ModifiedOnColumnQualifiedName{
            get{
                return "`ROTOR_DB_dbo`.`Resources`.`ModifiedOn`";
            }
        }
        
	    
	    public IColumn ModifiedBy{
	        get{
	            return GetColumn("ModifiedBy");
	        }
	    }
	    
	    public static string ModifiedByColumn{
	        get{
	            return "ModifiedBy";
	        }
	    }
	    
	    public static string ModifiedByColumnQualifiedName{
            get{
                return "`ROTOR_DB_dbo`.`Resources`.`ModifiedBy`";
            }
        }
        
        
	}
}

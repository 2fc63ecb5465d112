/*
 * Maps the ResultCalculationFunctions table for SubSonic. The constructors set the table, entity
 * class and schema names and register an auto-increment Id, a nullable FileName and four audit
 * columns. Each column then gets an instance accessor that fetches its registered definition by
 * name. Each also gets two static string properties, one bare and one schema-qualified with
 * backticks, for callers that work with names as text.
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
	public class ResultCalculationFunctionsTable:DatabaseTable {
	    /// <summary>
	    /// Forwards a null provider, so both constructors build the same columns.
	    /// </summary>
	    public ResultCalculationFunctionsTable():this(null){}
	    /// <summary>
	    /// ClassName gives the entity name paired with this table. The table name passed to base
	    /// has to equal the TableName property and the middle segment of every QualifiedName
	    /// string.
	    /// </summary>
	    public ResultCalculationFunctionsTable(IDataProvider provider):base("ResultCalculationFunctions",provider){
	        ClassName="ResultCalculationFunction";
	        SchemaName="ROTOR_DB_dbo";

            // Id is the auto-increment primary key and is also flagged as a foreign key. The
            // auto-increment flag means the metadata leaves its value to the database.
            Columns.Add(new DatabaseColumn("Id", this) { IsPrimaryKey = true, DataType = DbType.Int64, IsNullable = false, AutoIncrement = true, IsForeignKey = true, MaxLength = 0, DefaultSetting = null, IsReadOnly = false });

            // FileName is the only nullable column, a String of up to 65535 characters.
            Columns.Add(new DatabaseColumn("FileName", this) { IsPrimaryKey = false, DataType = DbType.String, IsNullable = true, AutoIncrement = false, IsForeignKey = false, MaxLength = 65535, DefaultSetting = null, IsReadOnly = false });

            // The four audit columns are non-nullable with no default, so the metadata expects
            // every row to carry values for them.
            Columns.Add(new DatabaseColumn("CreatedOn", this) { IsPrimaryKey = false, DataType = DbType.DateTime, IsNullable = false, AutoIncrement = false, IsForeignKey = false, MaxLength = 0, DefaultSetting = null, IsReadOnly = false });

            Columns.Add(new DatabaseColumn("ModifiedOn", this) { IsPrimaryKey = false, DataType = DbType.DateTime, IsNullable = false, AutoIncrement = false, IsForeignKey = false, MaxLength = 0, DefaultSetting = null, IsReadOnly = false });

            Columns.Add(new DatabaseColumn("CreatedBy", this) { IsPrimaryKey = false, DataType = DbType.StringFixedLength, IsNullable = false, AutoIncrement = false, IsForeignKey = false, MaxLength = 255, DefaultSetting = null, IsReadOnly = false });

            Columns.Add(new DatabaseColumn("ModifiedBy", this) { IsPrimaryKey = false, DataType = DbType.StringFixedLength, IsNullable = false, AutoIncrement = false, IsForeignKey = false, MaxLength = 255, DefaultSetting = null, IsReadOnly = false });

        }
        
        /// <summary>
        /// Static, so the table name is usable without an instance.
        /// </summary>
        public static string TableName{
	        get{
	            return "ResultCalculationFunctions";
	        }
	    }
	    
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
	    
	    public static string IdColumnQualifiedName{
            get{
                return "`ROTOR_DB_dbo`.`ResultCalculationFunctions`.`Id`";
            }
        }
        
	    
	    /// <summary>
	    /// Resolves the FileName definition added in the constructor. The lookup string must match
	    /// the Columns.Add name exactly.
	    /// </summary>
	    public IColumn FileName{
	        get{
	            return GetColumn("FileName");
	        }
	    }
	    
	    public static string FileNameColumn{
	        get{
	            return "FileName";
	        }
	    }
	    
	    /// <summary>
	    /// Hard-coded rather than built from SchemaName and TableName, so it does not follow a
	    /// rename of either.
	    /// </summary>
	    public static string FileNameColumnQualifiedName{
            get{
                return "`ROTOR_DB_dbo`.`ResultCalculationFunctions`.`FileName`";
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
                return "`ROTOR_DB_dbo`.`ResultCalculationFunctions`.`CreatedOn`";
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
                return "`ROTOR_DB_dbo`.`ResultCalculationFunctions`.`ModifiedOn`";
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
                return "`ROTOR_DB_dbo`.`ResultCalculationFunctions`.`CreatedBy`";
            }
        }
        
	    
	    /// <summary>
	    /// The last column follows the same three-property pattern as the others. A new column
	    /// needs its own Columns.Add line plus all three properties.
	    /// </summary>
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
                return "`ROTOR_DB_dbo`.`ResultCalculationFunctions`.`ModifiedBy`";
            }
        }
        
        
	}
}

/*
 * Describes the Reagents table to SubSonic as a schema object. The constructors set the table,
 * entity class and schema names, then register eleven column definitions carrying type,
 * nullability, key, length and default metadata. Instance properties return those registered
 * columns by name for query building. Static properties give the bare and fully qualified column
 * names as plain strings. Each name string is written out separately in every place, so renaming a
 * column means changing its Columns.Add call, its GetColumn lookup and both static strings.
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
	public class ReagentsTable:DatabaseTable {
	    /// <summary>
	    /// Chains to the provider constructor with null, so the column metadata is built the same
	    /// way whether or not a provider is supplied.
	    /// </summary>
	    public ReagentsTable():this(null){}
	    /// <summary>
	    /// The table name passed to the base must equal the TableName property. SchemaName must
	    /// match the schema prefix written into every QualifiedName string below, because those
	    /// strings are not computed from it.
	    /// </summary>
	    public ReagentsTable(IDataProvider provider):base("Reagents",provider){
	        ClassName="Reagent";
	        SchemaName="ROTOR_DB_dbo";

            // Id is the primary key but is not marked auto-increment, so nothing in this metadata
            // declares it database-generated. It is also flagged as a foreign key.
            Columns.Add(new DatabaseColumn("Id", this) { IsPrimaryKey = true, DataType = DbType.Int64, IsNullable = false, AutoIncrement = false, IsForeignKey = true, MaxLength = 0, DefaultSetting = null, IsReadOnly = false });

            // StringFixedLength with MaxLength 255. The same type and length pair is used for
            // Designation, CreatedBy and ModifiedBy.
            Columns.Add(new DatabaseColumn("Name", this) { IsPrimaryKey = false, DataType = DbType.StringFixedLength, IsNullable = false, AutoIncrement = false, IsForeignKey = false, MaxLength = 255, DefaultSetting = null, IsReadOnly = false });
                        
            Columns.Add(new DatabaseColumn("Type", this) { IsPrimaryKey = false, DataType = DbType.Int32, IsNullable = false, AutoIncrement = false, IsForeignKey = false, MaxLength = 0, DefaultSetting = null, IsReadOnly = false });

            // IdMethodic is a required foreign-key column of the same Int64 type as Id.
            Columns.Add(new DatabaseColumn("IdMethodic", this) { IsPrimaryKey = false, DataType = DbType.Int64, IsNullable = false, AutoIncrement = false, IsForeignKey = true, MaxLength = 0, DefaultSetting = null, IsReadOnly = false });

            Columns.Add(new DatabaseColumn("Designation", this) { IsPrimaryKey = false, DataType = DbType.StringFixedLength, IsNullable = false, AutoIncrement = false, IsForeignKey = false, MaxLength = 255, DefaultSetting = null, IsReadOnly = false });

            // RequireConstraint and ReagentsOrder are the only columns in this table with a
            // DefaultSetting, both 0. Every other column carries null.
            Columns.Add(new DatabaseColumn("RequireConstraint", this) { IsPrimaryKey = false, DataType = DbType.Int32, IsNullable = false, AutoIncrement = false, IsForeignKey = false, MaxLength = 0, DefaultSetting = 0, IsReadOnly = false });

            // The four audit columns are all declared non-nullable with no default, so the
            // metadata expects a value in each of them on every row.
            Columns.Add(new DatabaseColumn("CreatedOn", this) { IsPrimaryKey = false, DataType = DbType.DateTime, IsNullable = false, AutoIncrement = false, IsForeignKey = false, MaxLength = 0, DefaultSetting = null, IsReadOnly = false });

            Columns.Add(new DatabaseColumn("ModifiedOn", this) { IsPrimaryKey = false, DataType = DbType.DateTime, IsNullable = false, AutoIncrement = false, IsForeignKey = false, MaxLength = 0, DefaultSetting = null, IsReadOnly = false });

            Columns.Add(new DatabaseColumn("CreatedBy", this) { IsPrimaryKey = false, DataType = DbType.StringFixedLength, IsNullable = false, AutoIncrement = false, IsForeignKey = false, MaxLength = 255, DefaultSetting = null, IsReadOnly = false });

            Columns.Add(new DatabaseColumn("ModifiedBy", this) { IsPrimaryKey = false, DataType = DbType.StringFixedLength, IsNullable = false, AutoIncrement = false, IsForeignKey = false, MaxLength = 255, DefaultSetting = null, IsReadOnly = false });

            Columns.Add(new DatabaseColumn("ReagentsOrder", this) { IsPrimaryKey = false, DataType = DbType.Int32, IsNullable = false, AutoIncrement = false, IsForeignKey = false, MaxLength = 0, DefaultSetting = 0, IsReadOnly = false });

        }
        
        /// <summary>
        /// Static so callers can name the table without constructing an instance. It must stay
        /// equal to the name passed to the base constructor.
        /// </summary>
        public static string TableName{
	        get{
	            return "Reagents";
	        }
	    }
	    
	    /// <summary>
	    /// Returns the column registered in the constructor under this name. The lookup string is
	    /// not checked at compile time, so it has to match the Columns.Add name exactly.
	    /// </summary>
	    public IColumn Id{
	        get{
	            return GetColumn("Id");
	        }
	    }
	    
	    /// <summary>
	    /// Bare column name, for callers that work with names as strings and have no table
	    /// instance.
	    /// </summary>
	    public static string IdColumn{
	        get{
	            return "Id";
	        }
	    }
	    
	    /// <summary>
	    /// Hard-coded schema, table and column name with backtick identifier quoting. It is not
	    /// derived from SchemaName or TableName, so changing either requires editing every
	    /// QualifiedName string in this class.
	    /// </summary>
	    public static string IdColumnQualifiedName{
            get{
                return "`ROTOR_DB_dbo`.`Reagents`.`Id`";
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
                return "`ROTOR_DB_dbo`.`Reagents`.`Name`";
            }
        }
        
	    
	    public IColumn Type{
	        get{
	            return GetColumn("Type");
	        }
	    }
	    
	    public static string TypeColumn{
	        get{
	            return "Type";
	        }
	    }
	    
	    public static string TypeColumnQualifiedName{
            get{
                return "`ROTOR_DB_dbo`.`Reagents`.`Type`";
            }
        }
        
	    
	    public IColumn IdMethodic{
	        get{
	            return GetColumn("IdMethodic");
	        }
	    }
	    
	    public static string IdMethodicColumn{
	        get{
	            return "IdMethodic";
	        }
	    }
	    
	    public static string IdMethodicColumnQualifiedName{
            get{
                return "`ROTOR_DB_dbo`.`Reagents`.`IdMethodic`";
            }
        }
        
	    
	    public IColumn Designation{
	        get{
	            return GetColumn("Designation");
	        }
	    }
	    
	    public static string DesignationColumn{
	        get{
	            return "Designation";
	        }
	    }
	    
	    public static string DesignationColumnQualifiedName{
            get{
                return "`ROTOR_DB_dbo`.`Reagents`.`Designation`";
            }
        }
        
	    
	    public IColumn RequireConstraint{
	        get{
	            return GetColumn("RequireConstraint");
	        }
	    }
	    
	    public static string RequireConstraintColumn{
	        get{
	            return "RequireConstraint";
	        }
	    }
	    
	    public static string RequireConstraintColumnQualifiedName{
            get{
                return "`ROTOR_DB_dbo`.`Reagents`.`RequireConstraint`";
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
                return "`ROTOR_DB_dbo`.`Reagents`.`CreatedOn`";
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
                return "`ROTOR_DB_dbo`.`Reagents`.`ModifiedOn`";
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
                return "`ROTOR_DB_dbo`.`Reagents`.`CreatedBy`";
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
                return "`ROTOR_DB_dbo`.`Reagents`.`ModifiedBy`";
            }
        }
        
	    
	    public IColumn ReagentsOrder{
	        get{
	            return GetColumn("ReagentsOrder");
	        }
	    }
	    
	    public static string ReagentsOrderColumn{
	        get{
	            return "ReagentsOrder";
	        }
	    }
	    
	    public static string ReagentsOrderColumnQualifiedName{
            get{
                return "`ROTOR_DB_dbo`.`Reagents`.`ReagentsOrder`";
            }
        }
        
        
	}
}

/*
 * Describes the ResultFunctionParameterValues table to SubSonic by registering thirteen columns.
 * These are an auto-increment Id, a required IdDeviceTaskMethodic link, optional link and position
 * fields, the Value text, a parameter name with a default, and four audit columns. Each column has
 * an instance property that fetches its registered definition by name and two static properties
 * with its bare and backtick-qualified names. PositionNum, ResultFunctionParameterName and
 * IdReagentRepeat are registered after the audit columns, and the accessors follow that same
 * order.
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
	public class ResultFunctionParameterValuesTable:DatabaseTable {
	    /// <summary>
	    /// Same column setup with no provider; null is forwarded to the other constructor.
	    /// </summary>
	    public ResultFunctionParameterValuesTable():this(null){}
	    /// <summary>
	    /// SchemaName must stay equal to the schema prefix in each QualifiedName literal, since
	    /// those literals are not computed from it.
	    /// </summary>
	    public ResultFunctionParameterValuesTable(IDataProvider provider):base("ResultFunctionParameterValues",provider){
	        ClassName="ResultFunctionParameterValue";
	        SchemaName="ROTOR_DB_dbo";

            // Auto-increment primary key, also flagged as a foreign key.
            Columns.Add(new DatabaseColumn("Id", this) { IsPrimaryKey = true, DataType = DbType.Int64, IsNullable = false, AutoIncrement = true, IsForeignKey = true, MaxLength = 0, DefaultSetting = null, IsReadOnly = false });

            // Apart from Id, IdDeviceTaskMethodic is the only foreign key declared non-nullable,
            // so every row has to carry it. IdReactionMix, IdSample and IdReagentRepeat are
            // nullable.
            Columns.Add(new DatabaseColumn("IdDeviceTaskMethodic", this) { IsPrimaryKey = false, DataType = DbType.Int64, IsNullable = false, AutoIncrement = false, IsForeignKey = true, MaxLength = 0, DefaultSetting = null, IsReadOnly = false });

            // ChannelName is optional fixed-length text capped at 255.
            Columns.Add(new DatabaseColumn("ChannelName", this) { IsPrimaryKey = false, DataType = DbType.StringFixedLength, IsNullable = true, AutoIncrement = false, IsForeignKey = false, MaxLength = 255, DefaultSetting = null, IsReadOnly = false });

            // IdReactionMix and IdSample are both nullable, so a row can be tied to either, both
            // or neither. Nothing in this metadata requires one of them.
            Columns.Add(new DatabaseColumn("IdReactionMix", this) { IsPrimaryKey = false, DataType = DbType.Int64, IsNullable = true, AutoIncrement = false, IsForeignKey = true, MaxLength = 0, DefaultSetting = null, IsReadOnly = false });

            Columns.Add(new DatabaseColumn("IdSample", this) { IsPrimaryKey = false, DataType = DbType.Int64, IsNullable = true, AutoIncrement = false, IsForeignKey = true, MaxLength = 0, DefaultSetting = null, IsReadOnly = false });

            // Value is required and stored as DbType.String with MaxLength 65535, the longer
            // string form, unlike the 255-length fixed strings.
            Columns.Add(new DatabaseColumn("Value", this) { IsPrimaryKey = false, DataType = DbType.String, IsNullable = false, AutoIncrement = false, IsForeignKey = false, MaxLength = 65535, DefaultSetting = null, IsReadOnly = false });

            // Audit columns, all non-nullable with no default.
            Columns.Add(new DatabaseColumn("CreatedOn", this) { IsPrimaryKey = false, DataType = DbType.DateTime, IsNullable = false, AutoIncrement = false, IsForeignKey = false, MaxLength = 0, DefaultSetting = null, IsReadOnly = false });

            Columns.Add(new DatabaseColumn("ModifiedOn", this) { IsPrimaryKey = false, DataType = DbType.DateTime, IsNullable = false, AutoIncrement = false, IsForeignKey = false, MaxLength = 0, DefaultSetting = null, IsReadOnly = false });

            Columns.Add(new DatabaseColumn("CreatedBy", this) { IsPrimaryKey = false, DataType = DbType.StringFixedLength, IsNullable = false, AutoIncrement = false, IsForeignKey = false, MaxLength = 255, DefaultSetting = null, IsReadOnly = false });

            Columns.Add(new DatabaseColumn("ModifiedBy", this) { IsPrimaryKey = false, DataType = DbType.StringFixedLength, IsNullable = false, AutoIncrement = false, IsForeignKey = false, MaxLength = 255, DefaultSetting = null, IsReadOnly = false });

            // PositionNum is a nullable Int32, so a row may have no position at all.
            Columns.Add(new DatabaseColumn("PositionNum", this) { IsPrimaryKey = false, DataType = DbType.Int32, IsNullable = true, AutoIncrement = false, IsForeignKey = false, MaxLength = 0, DefaultSetting = null, IsReadOnly = false });

            // The default is a verbatim string literal in which each doubled quote produces one
            // quote character. DefaultSetting therefore holds the two-character text of two double
            // quotes, not an empty string.
            Columns.Add(new DatabaseColumn("ResultFunctionParameterName", this) { IsPrimaryKey = false, DataType = DbType.StringFixedLength, IsNullable = false, AutoIncrement = false, IsForeignKey = false, MaxLength = 255, DefaultSetting = @"""""", IsReadOnly = false });

            // IdReagentRepeat is a nullable foreign key registered last, after the parameter name.
            Columns.Add(new DatabaseColumn("IdReagentRepeat", this) { IsPrimaryKey = false, DataType = DbType.Int64, IsNullable = true, AutoIncrement = false, IsForeignKey = true, MaxLength = 0, DefaultSetting = null, IsReadOnly = false });

        }
        
        /// <summary>
        /// Static table name, equal to the base constructor argument.
        /// </summary>
        public static string TableName{
	        get{
	            return "ResultFunctionParameterValues";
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
                return "`ROTOR_DB_dbo`.`ResultFunctionParameterValues`.`Id`";
            }
        }
        
	    
	    /// <summary>
	    /// Looks up the IdDeviceTaskMethodic definition registered in the constructor. A mistyped
	    /// string here is not caught at compile time.
	    /// </summary>
	    public IColumn IdDeviceTaskMethodic{
	        get{
	            return GetColumn("IdDeviceTaskMethodic");
	        }
	    }
	    
	    public static string IdDeviceTaskMethodicColumn{
	        get{
	            return "IdDeviceTaskMethodic";
	        }
	    }
	    
	    /// <summary>
	    /// Literal backtick-quoted schema, table and column, not derived from SchemaName or
	    /// TableName.
	    /// </summary>
	    public static string IdDeviceTaskMethodicColumnQualifiedName{
            get{
                return "`ROTOR_DB_dbo`.`ResultFunctionParameterValues`.`IdDeviceTaskMethodic`";
            }
        }
        
	    
	    public IColumn ChannelName{
	        get{
	            return GetColumn("ChannelName");
	        }
	    }
	    
	    public static string ChannelNameColumn{
	        get{
	            return "ChannelName";
	        }
	    }
	    
	    public static string ChannelNameColumnQualifiedName{
            get{
                return "`ROTOR_DB_dbo`.`ResultFunctionParameterValues`.`ChannelName`";
            }
        }
        
	    
	    public IColumn IdReactionMix{
	        get{
	            return GetColumn("IdReactionMix");
	        }
	    }
	    
	    public static string IdReactionMixColumn{
	        get{
	            return "IdReactionMix";
	        }
	    }
	    
	    public static string IdReactionMixColumnQualifiedName{
            get{
                return "`ROTOR_DB_dbo`.`ResultFunctionParameterValues`.`IdReactionMix`";
            }
        }
        
	    
	    public IColumn IdSample{
	        get{
	            return GetColumn("IdSample");
	        }
	    }
	    
	    public static string IdSampleColumn{
	        get{
	            return "IdSample";
	        }
	    }
	    
	    public static string IdSampleColumnQualifiedName{
            get{
                return "`ROTOR_DB_dbo`.`ResultFunctionParameterValues`.`IdSample`";
            }
        }
        
	    
	    public IColumn Value{
	        get{
	            return GetColumn("Value");
	        }
	    }
	    
	    public static string ValueColumn{
	        get{
	            return "Value";
	        }
	    }
	    
	    public static string ValueColumnQualifiedName{
            get{
                return "`ROTOR_DB_dbo`.`ResultFunctionParameterValues`.`Value`";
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
                return "`ROTOR_DB_dbo`.`ResultFunctionParameterValues`.`CreatedOn`";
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
                return "`ROTOR_DB_dbo`.`ResultFunctionParameterValues`.`ModifiedOn`";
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
                return "`ROTOR_DB_dbo`.`ResultFunctionParameterValues`.`CreatedBy`";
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
                return "`ROTOR_DB_dbo`.`ResultFunctionParameterValues`.`ModifiedBy`";
            }
        }
        
	    
	    public IColumn PositionNum{
	        get{
	            return GetColumn("PositionNum");
	        }
	    }
	    
	    public static string PositionNumColumn{
	        get{
	            return "PositionNum";
	        }
	    }
	    
	    public static string PositionNumColumnQualifiedName{
            get{
                return "`ROTOR_DB_dbo`.`ResultFunctionParameterValues`.`PositionNum`";
            }
        }
        
	    
	    /// <summary>
	    /// Resolves the column whose DefaultSetting is the two-quote text set in the constructor.
	    /// </summary>
	    public IColumn ResultFunctionParameterName{
	        get{
	            return GetColumn("ResultFunctionParameterName");
	        }
	    }
	    
	    public static string ResultFunctionParameterNameColumn{
	        get{
	            return "ResultFunctionParameterName";
	        }
	    }
	    
	    public static string ResultFunctionParameterNameColumnQualifiedName{
            get{
                return "`ROTOR_DB_dbo`.`ResultFunctionParameterValues`.`ResultFunctionParameterName`";
            }
        }
        
	    
	    /// <summary>
	    /// Accessor for the last registered column. New columns go through the same pattern of a
	    /// Columns.Add line plus three properties.
	    /// </summary>
	    public IColumn IdReagentRepeat{
	        get{
	            return GetColumn("IdReagentRepeat");
	        }
	    }
	    
	    public static string IdReagentRepeatColumn{
	        get{
	            return "IdReagentRepeat";
	        }
	    }
	    
	    /// <summary>
	    /// Like every QualifiedName in this class, the identifiers are backtick-quoted and the
	    /// schema and table segments repeat the constructor's strings.
	    /// </summary>
	    public static string IdReagentRepeatColumnQualifiedName{
            get{
                return "`ROTOR_DB_dbo`.`ResultFunctionParameterValues`.`IdReagentRepeat`";
            }
        }
        
        
	}
}

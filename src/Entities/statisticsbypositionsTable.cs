/*
 * Describes the statisticsbypositions table to SubSonic, so queries over per-position statistics
 * can use typed column objects. The constructor registers twenty columns under schema
 * ROTOR_DB_dbo: device, model, methodic and serie ids each followed by their names, then dtmid,
 * PointName, reagent and result flags, the position number, creation audit fields and two nullable
 * counters. No column is flagged as primary key, so this description names no key column. Each
 * column then gets an instance IColumn accessor looked up by name, a static bare name and a static
 * backtick-quoted qualified name. The constructor string and all three accessors must spell each
 * name identically, including lower-case names such as serie, dtmid and mixcount.
 */
using System;
using SubSonic.Schema;
using System.Data;
using SubSonic.DataProviders;

namespace DataAccess.Entities
{
    public class statisticsbypositionsTable:DatabaseTable
    {

        /// <summary>
        /// Chains to the provider constructor with null, so both constructors register the same
        /// twenty columns.
        /// </summary>
        public statisticsbypositionsTable():this(null){}
        /// <summary>
        /// The base receives the plural physical name, and TableName below returns that same plural
        /// form.
        /// </summary>
        public statisticsbypositionsTable(IDataProvider provider):base("statisticsbypositions",provider){
            // ClassName is the singular statisticsbyposition, so it is one letter shorter than the
            // table name passed to the base.
            ClassName = "statisticsbyposition";
            // Repeated verbatim as the first segment of every qualified name string in this class.
            SchemaName = "ROTOR_DB_dbo";
            
            // DeviceId is a required Int64 defaulting to 0 and, like every column here, is not a
            // key; ModelId, MethodicId, SerieId and dtmid use the same settings.
            Columns.Add(new DatabaseColumn("DeviceId", this)
                {
                    IsPrimaryKey = false, 
					DataType = DbType.Int64, 
					IsNullable = false, 
					AutoIncrement = false, 
					IsForeignKey = false, 
					MaxLength = 0,
					DefaultSetting = 0,
                    IsReadOnly = false
				});
            
            // DeviceName, ModelName, MethodicName, MethodicGroupName, MethodicshortName and serie
            // are all required 255-length strings whose default is the SQL literal of two single
            // quotes.
            Columns.Add(new DatabaseColumn("DeviceName", this)
                {
                    IsPrimaryKey = false, 
					DataType = DbType.StringFixedLength, 
					IsNullable = false, 
					AutoIncrement = false, 
					IsForeignKey = false, 
					MaxLength = 255,
					DefaultSetting = @"''",
                    IsReadOnly = false
				});
            
            Columns.Add(new DatabaseColumn("ModelId", this)
                {
                    IsPrimaryKey = false, 
					DataType = DbType.Int64, 
					IsNullable = false, 
					AutoIncrement = false, 
					IsForeignKey = false, 
					MaxLength = 0,
					DefaultSetting = 0,
                    IsReadOnly = false
				});
            
            Columns.Add(new DatabaseColumn("ModelName", this)
                {
                    IsPrimaryKey = false, 
					DataType = DbType.StringFixedLength, 
					IsNullable = false, 
					AutoIncrement = false, 
					IsForeignKey = false, 
					MaxLength = 255,
					DefaultSetting = @"''",
                    IsReadOnly = false
				});
            
            // MethodicId is followed by three text columns (name, group name and short name), so a
            // row holds those values directly alongside the id.
            Columns.Add(new DatabaseColumn("MethodicId", this)
                {
                    IsPrimaryKey = false, 
					DataType = DbType.Int64, 
					IsNullable = false, 
					AutoIncrement = false, 
					IsForeignKey = false, 
					MaxLength = 0,
					DefaultSetting = 0,
                    IsReadOnly = false
				});
            
            Columns.Add(new DatabaseColumn("MethodicName", this)
                {
                    IsPrimaryKey = false, 
					DataType = DbType.StringFixedLength, 
					IsNullable = false, 
					AutoIncrement = false, 
					IsForeignKey = false, 
					MaxLength = 255,
					DefaultSetting = @"''",
                    IsReadOnly = false
				});
            
            Columns.Add(new DatabaseColumn("MethodicGroupName", this)
                {
                    IsPrimaryKey = false, 
					DataType = DbType.StringFixedLength, 
					IsNullable = false, 
					AutoIncrement = false, 
					IsForeignKey = false, 
					MaxLength = 255,
					DefaultSetting = @"''",
                    IsReadOnly = false
				});
            
            // The name keeps its lower-case 's', and the accessors below must use the same
            // spelling.
            Columns.Add(new DatabaseColumn("MethodicshortName", this)
                {
                    IsPrimaryKey = false, 
					DataType = DbType.StringFixedLength, 
					IsNullable = false, 
					AutoIncrement = false, 
					IsForeignKey = false, 
					MaxLength = 255,
					DefaultSetting = @"''",
                    IsReadOnly = false
				});
            
            // SerieId and the lower-case serie that follows differ in both case and suffix; each
            // keeps its own spelling in the accessors.
            Columns.Add(new DatabaseColumn("SerieId", this)
                {
                    IsPrimaryKey = false, 
					DataType = DbType.Int64, 
					IsNullable = false, 
					AutoIncrement = false, 
					IsForeignKey = false, 
					MaxLength = 0,
					DefaultSetting = 0,
                    IsReadOnly = false
				});
            
            Columns.Add(new DatabaseColumn("serie", this)
                {
                    IsPrimaryKey = false, 
					DataType = DbType.StringFixedLength, 
					IsNullable = false, 
					AutoIncrement = false, 
					IsForeignKey = false, 
					MaxLength = 255,
					DefaultSetting = @"''",
                    IsReadOnly = false
				});
            
            // dtmid is a required Int64 defaulting to 0 with no name column of its own; PointName
            // follows it.
            Columns.Add(new DatabaseColumn("dtmid", this)
                {
                    IsPrimaryKey = false, 
					DataType = DbType.Int64, 
					IsNullable = false, 
					AutoIncrement = false, 
					IsForeignKey = false, 
					MaxLength = 0,
					DefaultSetting = 0,
                    IsReadOnly = false
				});
            
            // PointName is the only text column here that is nullable and has no default.
            Columns.Add(new DatabaseColumn("PointName", this)
                {
                    IsPrimaryKey = false, 
					DataType = DbType.StringFixedLength, 
					IsNullable = true, 
					AutoIncrement = false, 
					IsForeignKey = false, 
					MaxLength = 255,
					DefaultSetting = null,
                    IsReadOnly = false
				});
            
            // IsReagent is stored as a required Int64 defaulting to 0 rather than as a boolean
            // type, so readers get an integer value.
            Columns.Add(new DatabaseColumn("IsReagent", this)
                {
                    IsPrimaryKey = false, 
					DataType = DbType.Int64, 
					IsNullable = false, 
					AutoIncrement = false, 
					IsForeignKey = false, 
					MaxLength = 0,
					DefaultSetting = 0,
                    IsReadOnly = false
				});
            
            // ResultStatus is an Int32 that is nullable and has no default, so the schema allows
            // rows with no status.
            Columns.Add(new DatabaseColumn("ResultStatus", this)
                {
                    IsPrimaryKey = false, 
					DataType = DbType.Int32, 
					IsNullable = true, 
					AutoIncrement = false, 
					IsForeignKey = false, 
					MaxLength = 0,
					DefaultSetting = null,
                    IsReadOnly = false
				});
            
            // IsRepeat is a nullable Int64, so unlike IsReagent it may hold null as well as an
            // integer.
            Columns.Add(new DatabaseColumn("IsRepeat", this)
                {
                    IsPrimaryKey = false, 
					DataType = DbType.Int64, 
					IsNullable = true, 
					AutoIncrement = false, 
					IsForeignKey = false, 
					MaxLength = 0,
					DefaultSetting = null,
                    IsReadOnly = false
				});
            
            // positionnum is a required Int32 defaulting to 0 and is the only non-nullable Int32
            // in the table.
            Columns.Add(new DatabaseColumn("positionnum", this)
                {
                    IsPrimaryKey = false, 
					DataType = DbType.Int32, 
					IsNullable = false, 
					AutoIncrement = false, 
					IsForeignKey = false, 
					MaxLength = 0,
					DefaultSetting = 0,
                    IsReadOnly = false
				});
            
            // Only creation audit columns exist here, with no modification pair; CreatedOn is
            // required and has no default.
            Columns.Add(new DatabaseColumn("CreatedOn", this)
                {
                    IsPrimaryKey = false, 
					DataType = DbType.DateTime, 
					IsNullable = false, 
					AutoIncrement = false, 
					IsForeignKey = false, 
					MaxLength = 0,
					DefaultSetting = null,
                    IsReadOnly = false
				});
            
            // Here CreatedBy defaults to the quoted literal, while the CreatedBy column in
            // Sample_Patient has no default.
            Columns.Add(new DatabaseColumn("CreatedBy", this)
                {
                    IsPrimaryKey = false, 
					DataType = DbType.StringFixedLength, 
					IsNullable = false, 
					AutoIncrement = false, 
					IsForeignKey = false, 
					MaxLength = 255,
					DefaultSetting = @"''",
                    IsReadOnly = false
				});
            
            // mixcount and reagentid are nullable Int64 columns with no default; they are added
            // last, so they come last in Columns.
            Columns.Add(new DatabaseColumn("mixcount", this)
                {
                    IsPrimaryKey = false, 
					DataType = DbType.Int64, 
					IsNullable = true, 
					AutoIncrement = false, 
					IsForeignKey = false, 
					MaxLength = 0,
					DefaultSetting = null,
                    IsReadOnly = false
				});
            
            Columns.Add(new DatabaseColumn("reagentid", this)
                {
                    IsPrimaryKey = false, 
					DataType = DbType.Int64, 
					IsNullable = true, 
					AutoIncrement = false, 
					IsForeignKey = false, 
					MaxLength = 0,
					DefaultSetting = null,
                    IsReadOnly = false
				});
            
        }
				
		/// <summary>
		/// Returns the plural physical name, not the singular ClassName set in the constructor.
		/// </summary>
		public static string TableName {
			get{return "statisticsbypositions";}
		}
        
        /// <summary>
        /// Like every instance accessor here, this fetches through the base GetColumn with the same
        /// string used in the constructor.
        /// </summary>
        public IColumn DeviceId{
            get{
                return GetColumn("DeviceId");
            }
        }
        
		/// <summary>
		/// Bare column name; it must equal the DatabaseColumn name above.
		/// </summary>
		public static string DeviceIdColumn{
			get{
				return @"DeviceId";
			}
		}
		 
		/// <summary>
		/// Backtick-quoted schema.table.column form for raw SQL, such as joins where another table
		/// also has a DeviceId.
		/// </summary>
		public static string DeviceIdColumnQualifiedName{
			get{
				return @"`ROTOR_DB_dbo`.`statisticsbypositions`.`DeviceId`";
			}
		}
		
        public IColumn DeviceName{
            get{
                return GetColumn("DeviceName");
            }
        }
        
		public static string DeviceNameColumn{
			get{
				return @"DeviceName";
			}
		}
		 
		public static string DeviceNameColumnQualifiedName{
			get{
				return @"`ROTOR_DB_dbo`.`statisticsbypositions`.`DeviceName`";
			}
		}
		
        public IColumn ModelId{
            get{
                return GetColumn("ModelId");
            }
        }
        
		public static string ModelIdColumn{
			get{
				return @"ModelId";
			}
		}
		 
		public static string ModelIdColumnQualifiedName{
			get{
				return @"`ROTOR_DB_dbo`.`statisticsbypositions`.`ModelId`";
			}
		}
		
        public IColumn ModelName{
            get{
                return GetColumn("ModelName");
            }
        }
        
		public static string ModelNameColumn{
			get{
				return @"ModelName";
			}
		}
		 
		public static string ModelNameColumnQualifiedName{
			get{
				return @"`ROTOR_DB_dbo`.`statisticsbypositions`.`ModelName`";
			}
		}
		
        public IColumn MethodicId{
            get{
                return GetColumn("MethodicId");
            }
        }
        
		public static string MethodicIdColumn{
			get{
				return @"MethodicId";
			}
		}
		 
		public static string MethodicIdColumnQualifiedName{
			get{
				return @"`ROTOR_DB_dbo`.`statisticsbypositions`.`MethodicId`";
			}
		}
		
        public IColumn MethodicName{
            get{
                return GetColumn("MethodicName");
            }
        }
        
		public static string MethodicNameColumn{
			get{
				return @"MethodicName";
			}
		}
		 
		public static string MethodicNameColumnQualifiedName{
			get{
				return @"`ROTOR_DB_dbo`.`statisticsbypositions`.`MethodicName`";
			}
		}
		
        public IColumn MethodicGroupName{
            get{
                return GetColumn("MethodicGroupName");
            }
        }
        
		public static string MethodicGroupNameColumn{
			get{
				return @"MethodicGroupName";
			}
		}
		 
		public static string MethodicGroupNameColumnQualifiedName{
			get{
				return @"`ROTOR_DB_dbo`.`statisticsbypositions`.`MethodicGroupName`";
			}
		}
		
        public IColumn MethodicshortName{
            get{
                return GetColumn("MethodicshortName");
            }
        }
        
		public static string MethodicshortNameColumn{
			get{
				return @"MethodicshortName";
			}
		}
		 
		public static string MethodicshortNameColumnQualifiedName{
			get{
				return @"`ROTOR_DB_dbo`.`statisticsbypositions`.`MethodicshortName`";
			}
		}
		
        public IColumn SerieId{
            get{
                return GetColumn("SerieId");
            }
        }
        
		public static string SerieIdColumn{
			get{
				return @"SerieId";
			}
		}
		 
		public static string SerieIdColumnQualifiedName{
			get{
				return @"`ROTOR_DB_dbo`.`statisticsbypositions`.`SerieId`";
			}
		}
		
        /// <summary>
        /// The property and its two static names keep the lower-case serie, so C# member names here
        /// are not uniformly capitalised.
        /// </summary>
        public IColumn serie{
            get{
                return GetColumn("serie");
            }
        }
        
		public static string serieColumn{
			get{
				return @"serie";
			}
		}
		 
		public static string serieColumnQualifiedName{
			get{
				return @"`ROTOR_DB_dbo`.`statisticsbypositions`.`serie`";
			}
		}
		
        /// <summary>
        /// Returns the dtmid column using its name exactly as registered.
        /// </summary>
        public IColumn dtmid{
            get{
                return GetColumn("dtmid");
            }
        }
        
		public static string dtmidColumn{
			get{
				return @"dtmid";
			}
		}
		 
		public static string dtmidColumnQualifiedName{
			get{
				return @"`ROTOR_DB_dbo`.`statisticsbypositions`.`dtmid`";
			}
		}
		
        public IColumn PointName{
            get{
                return GetColumn("PointName");
            }
        }
        
		public static string PointNameColumn{
			get{
				return @"PointName";
			}
		}
		 
		public static string PointNameColumnQualifiedName{
			get{
				return @"`ROTOR_DB_dbo`.`statisticsbypositions`.`PointName`";
			}
		}
		
        /// <summary>
        /// Returns the Int64 IsReagent column; the accessor leaves how that integer is read as a
        /// flag to the caller.
        /// </summary>
        public IColumn IsReagent{
            get{
                return GetColumn("IsReagent");
            }
        }
        
		public static string IsReagentColumn{
			get{
				return @"IsReagent";
			}
		}
		 
		public static string IsReagentColumnQualifiedName{
			get{
				return @"`ROTOR_DB_dbo`.`statisticsbypositions`.`IsReagent`";
			}
		}
		
        public IColumn ResultStatus{
            get{
                return GetColumn("ResultStatus");
            }
        }
        
		public static string ResultStatusColumn{
			get{
				return @"ResultStatus";
			}
		}
		 
		public static string ResultStatusColumnQualifiedName{
			get{
				return @"`ROTOR_DB_dbo`.`statisticsbypositions`.`ResultStatus`";
			}
		}
		
        public IColumn IsRepeat{
            get{
                return GetColumn("IsRepeat");
            }
        }
        
		public static string IsRepeatColumn{
			get{
				return @"IsRepeat";
			}
		}
		 
		public static string IsRepeatColumnQualifiedName{
			get{
				return @"`ROTOR_DB_dbo`.`statisticsbypositions`.`IsRepeat`";
			}
		}
		
        /// <summary>
        /// positionnum keeps its all-lower-case spelling in the property and in both static names.
        /// </summary>
        public IColumn positionnum{
            get{
                return GetColumn("positionnum");
            }
        }
        
		public static string positionnumColumn{
			get{
				return @"positionnum";
			}
		}
		 
		public static string positionnumColumnQualifiedName{
			get{
				return @"`ROTOR_DB_dbo`.`statisticsbypositions`.`positionnum`";
			}
		}
		
        public IColumn CreatedOn{
            get{
                return GetColumn("CreatedOn");
            }
        }
        
		public static string CreatedOnColumn{
			get{
				return @"CreatedOn";
			}
		}
		 
		public static string CreatedOnColumnQualifiedName{
			get{
				return @"`ROTOR_DB_dbo`.`statisticsbypositions`.`CreatedOn`";
			}
		}
		
        public IColumn CreatedBy{
            get{
                return GetColumn("CreatedBy");
            }
        }
        
		public static string CreatedByColumn{
			get{
				return @"CreatedBy";
			}
		}
		 
		public static string CreatedByColumnQualifiedName{
			get{
				return @"`ROTOR_DB_dbo`.`statisticsbypositions`.`CreatedBy`";
			}
		}
		
        /// <summary>
        /// mixcount accessor; since the column is nullable, values read through it may be null.
        /// </summary>
        public IColumn mixcount{
            get{
                return GetColumn("mixcount");
            }
        }
        
		public static string mixcountColumn{
			get{
				return @"mixcount";
			}
		}
		 
		public static string mixcountColumnQualifiedName{
			get{
				return @"`ROTOR_DB_dbo`.`statisticsbypositions`.`mixcount`";
			}
		}
		
        public IColumn reagentid{
            get{
                return GetColumn("reagentid");
            }
        }
        
		public static string reagentidColumn{
			get{
				return @"reagentid";
			}
		}
		 
		/// <summary>
		/// The qualified name of the last registered column follows the same pattern as every other
		/// column.
		/// </summary>
		public static string reagentidColumnQualifiedName{
			get{
				return @"`ROTOR_DB_dbo`.`statisticsbypositions`.`reagentid`";
			}
		}
		
	}
}

/*
 * Describes the Sample_Patient table to the SubSonic query layer, so the rest of the code can
 * build queries from typed column objects. The constructor registers seventeen DatabaseColumn
 * entries under schema ROTOR_DB_dbo, each with its type, length, nullability, default and
 * read-only flag. For every column the class then gives three ways to refer to it: an instance
 * IColumn fetched from the base table by name, a static bare column name, and a static
 * backtick-quoted schema.table.column name for raw SQL. The same name string appears in the
 * constructor and in all three accessors, so renaming a column means changing all four places
 * together.
 */
using System;
using SubSonic.Schema;
using System.Data;
using SubSonic.DataProviders;

namespace DataAccess.Entities
{
    public class Sample_PatientTable:DatabaseTable
    {

        /// <summary>
        /// Chains to the provider constructor with null, so both constructors build the identical
        /// column list and differ only in the provider handed to the base.
        /// </summary>
        public Sample_PatientTable():this(null){}
        /// <summary>
        /// The physical table name goes to the base constructor, then Columns is filled; the Add
        /// calls run in the order written, so Columns lists the fields in exactly this sequence.
        /// </summary>
        public Sample_PatientTable(IDataProvider provider):base("Sample_Patient",provider){
            ClassName = "Sample_Patient";
            // This schema name is repeated verbatim as the first segment of every QualifiedName
            // string below, so changing it here alone leaves those strings pointing at the old
            // schema.
            SchemaName = "ROTOR_DB_dbo";
            
            // Id is the only column flagged as primary key; AutoIncrement is false, so this
            // description does not mark the key as database-generated, and its default is 0.
            Columns.Add(new DatabaseColumn("Id", this)
                {
                    IsPrimaryKey = true, 
					DataType = DbType.Int64, 
					IsNullable = false, 
					AutoIncrement = false, 
					IsForeignKey = false, 
					MaxLength = 0,
					DefaultSetting = 0,
                    IsReadOnly = false
				});
            
            // Prefix and Suffix are nullable while Number between them is not; all three are
            // fixed-length text of up to 1024 characters whose default is the SQL literal of two
            // single quotes rather than null.
            Columns.Add(new DatabaseColumn("Prefix", this)
                {
                    IsPrimaryKey = false, 
					DataType = DbType.StringFixedLength, 
					IsNullable = true, 
					AutoIncrement = false, 
					IsForeignKey = false, 
					MaxLength = 1024,
					DefaultSetting = @"''",
                    IsReadOnly = false
				});
            
            // Number is required (IsNullable false) yet carries the same quoted default as Prefix
            // and Suffix.
            Columns.Add(new DatabaseColumn("Number", this)
                {
                    IsPrimaryKey = false, 
					DataType = DbType.StringFixedLength, 
					IsNullable = false, 
					AutoIncrement = false, 
					IsForeignKey = false, 
					MaxLength = 1024,
					DefaultSetting = @"''",
                    IsReadOnly = false
				});
            
            Columns.Add(new DatabaseColumn("Suffix", this)
                {
                    IsPrimaryKey = false, 
					DataType = DbType.StringFixedLength, 
					IsNullable = true, 
					AutoIncrement = false, 
					IsForeignKey = false, 
					MaxLength = 1024,
					DefaultSetting = @"''",
                    IsReadOnly = false
				});
            
            // A required Int64 whose default is 1, unlike Id, whose default is 0.
            Columns.Add(new DatabaseColumn("IdBiomaterial", this)
                {
                    IsPrimaryKey = false, 
					DataType = DbType.Int64, 
					IsNullable = false, 
					AutoIncrement = false, 
					IsForeignKey = false, 
					MaxLength = 0,
					DefaultSetting = 1,
                    IsReadOnly = false
				});
            
            // BiomaterialName is one of four columns flagged IsReadOnly = true, together with
            // PatientInfo, PatientInfoEx and PatientExtId; every other column here is flagged
            // writable.
            Columns.Add(new DatabaseColumn("BiomaterialName", this)
                {
                    IsPrimaryKey = false, 
					DataType = DbType.StringFixedLength, 
					IsNullable = false, 
					AutoIncrement = false, 
					IsForeignKey = false, 
					MaxLength = 1024,
					DefaultSetting = @"''",
                    IsReadOnly = true
				});
            
            Columns.Add(new DatabaseColumn("SenderInfo", this)
                {
                    IsPrimaryKey = false, 
					DataType = DbType.StringFixedLength, 
					IsNullable = true, 
					AutoIncrement = false, 
					IsForeignKey = false, 
					MaxLength = 1024,
					DefaultSetting = @"''",
                    IsReadOnly = false
				});
            
            // Unlike SenderInfo above, this text column is not nullable; its MaxLength is 1025.
            Columns.Add(new DatabaseColumn("SenderOrganization", this)
                {
                    IsPrimaryKey = false, 
					DataType = DbType.StringFixedLength, 
					IsNullable = false, 
					AutoIncrement = false, 
					IsForeignKey = false, 
					MaxLength = 1025,
					DefaultSetting = @"''",
                    IsReadOnly = false
				});
            
            // SamplingDate, CreatedOn and ModifiedOn are non-nullable DateTime columns with a null
            // DefaultSetting, so nothing in this schema fills them in.
            Columns.Add(new DatabaseColumn("SamplingDate", this)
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
            
            Columns.Add(new DatabaseColumn("ModifiedOn", this)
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
            
            // CreatedBy and ModifiedBy are shorter required strings (255 characters) with no
            // default, unlike the 1024-length text columns above that default to the quoted
            // literal.
            Columns.Add(new DatabaseColumn("CreatedBy", this)
                {
                    IsPrimaryKey = false, 
					DataType = DbType.StringFixedLength, 
					IsNullable = false, 
					AutoIncrement = false, 
					IsForeignKey = false, 
					MaxLength = 255,
					DefaultSetting = null,
                    IsReadOnly = false
				});
            
            Columns.Add(new DatabaseColumn("ModifiedBy", this)
                {
                    IsPrimaryKey = false, 
					DataType = DbType.StringFixedLength, 
					IsNullable = false, 
					AutoIncrement = false, 
					IsForeignKey = false, 
					MaxLength = 255,
					DefaultSetting = null,
                    IsReadOnly = false
				});
            
            // IdPatient is the only nullable Int64 here, so the schema allows a sample row without
            // a patient id; IsForeignKey is false on it, as on every column in this table.
            Columns.Add(new DatabaseColumn("IdPatient", this)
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
            
            // PatientInfo and PatientInfoEx are both nullable, read-only text of up to 1024
            // characters.
            Columns.Add(new DatabaseColumn("PatientInfo", this)
                {
                    IsPrimaryKey = false, 
					DataType = DbType.StringFixedLength, 
					IsNullable = true, 
					AutoIncrement = false, 
					IsForeignKey = false, 
					MaxLength = 1024,
					DefaultSetting = @"''",
                    IsReadOnly = true
				});
            
            Columns.Add(new DatabaseColumn("PatientInfoEx", this)
                {
                    IsPrimaryKey = false, 
					DataType = DbType.StringFixedLength, 
					IsNullable = true, 
					AutoIncrement = false, 
					IsForeignKey = false, 
					MaxLength = 1024,
					DefaultSetting = @"''",
                    IsReadOnly = true
				});
            
            Columns.Add(new DatabaseColumn("PatientExtId", this)
                {
                    IsPrimaryKey = false, 
					DataType = DbType.StringFixedLength, 
					IsNullable = true, 
					AutoIncrement = false, 
					IsForeignKey = false, 
					MaxLength = 1024,
					DefaultSetting = @"''",
                    IsReadOnly = true
				});
            
        }
				
		/// <summary>
		/// Returns the same string passed to the base constructor; being static, it can be read
		/// without building a table object.
		/// </summary>
		public static string TableName {
			get{return "Sample_Patient";}
		}
        
        /// <summary>
        /// Fetches the column through the base GetColumn using the exact name registered in the
        /// constructor; every instance accessor below follows this pattern, so if one of the two
        /// strings is edited alone, that accessor no longer matches the registered column.
        /// </summary>
        public IColumn Id{
            get{
                return GetColumn("Id");
            }
        }
        
		/// <summary>
		/// Bare column name for code that builds conditions from strings; it has to equal the name
		/// given to DatabaseColumn above.
		/// </summary>
		public static string IdColumn{
			get{
				return @"Id";
			}
		}
		 
		/// <summary>
		/// Backtick-quoted schema.table.column form for splicing into SQL text, where a fully
		/// qualified name avoids ambiguity when several tables share a column name such as Id.
		/// </summary>
		public static string IdColumnQualifiedName{
			get{
				return @"`ROTOR_DB_dbo`.`Sample_Patient`.`Id`";
			}
		}
		
        public IColumn Prefix{
            get{
                return GetColumn("Prefix");
            }
        }
        
		public static string PrefixColumn{
			get{
				return @"Prefix";
			}
		}
		 
		public static string PrefixColumnQualifiedName{
			get{
				return @"`ROTOR_DB_dbo`.`Sample_Patient`.`Prefix`";
			}
		}
		
        /// <summary>
        /// Number, Prefix and Suffix each get the same three accessors; only the name string
        /// differs.
        /// </summary>
        public IColumn Number{
            get{
                return GetColumn("Number");
            }
        }
        
		public static string NumberColumn{
			get{
				return @"Number";
			}
		}
		 
		public static string NumberColumnQualifiedName{
			get{
				return @"`ROTOR_DB_dbo`.`Sample_Patient`.`Number`";
			}
		}
		
        public IColumn Suffix{
            get{
                return GetColumn("Suffix");
            }
        }
        
		public static string SuffixColumn{
			get{
				return @"Suffix";
			}
		}
		 
		public static string SuffixColumnQualifiedName{
			get{
				return @"`ROTOR_DB_dbo`.`Sample_Patient`.`Suffix`";
			}
		}
		
        public IColumn IdBiomaterial{
            get{
                return GetColumn("IdBiomaterial");
            }
        }
        
		public static string IdBiomaterialColumn{
			get{
				return @"IdBiomaterial";
			}
		}
		 
		public static string IdBiomaterialColumnQualifiedName{
			get{
				return @"`ROTOR_DB_dbo`.`Sample_Patient`.`IdBiomaterial`";
			}
		}
		
        /// <summary>
        /// Returns a column that the constructor flagged IsReadOnly, although the accessor itself
        /// is built exactly like the writable ones.
        /// </summary>
        public IColumn BiomaterialName{
            get{
                return GetColumn("BiomaterialName");
            }
        }
        
		public static string BiomaterialNameColumn{
			get{
				return @"BiomaterialName";
			}
		}
		 
		public static string BiomaterialNameColumnQualifiedName{
			get{
				return @"`ROTOR_DB_dbo`.`Sample_Patient`.`BiomaterialName`";
			}
		}
		
        public IColumn SenderInfo{
            get{
                return GetColumn("SenderInfo");
            }
        }
        
		public static string SenderInfoColumn{
			get{
				return @"SenderInfo";
			}
		}
		 
		public static string SenderInfoColumnQualifiedName{
			get{
				return @"`ROTOR_DB_dbo`.`Sample_Patient`.`SenderInfo`";
			}
		}
		
        public IColumn SenderOrganization{
            get{
                return GetColumn("SenderOrganization");
            }
        }
        
		public static string SenderOrganizationColumn{
			get{
				return @"SenderOrganization";
			}
		}
		 
		public static string SenderOrganizationColumnQualifiedName{
			get{
				return @"`ROTOR_DB_dbo`.`Sample_Patient`.`SenderOrganization`";
			}
		}
		
        public IColumn SamplingDate{
            get{
                return GetColumn("SamplingDate");
            }
        }
        
		public static string SamplingDateColumn{
			get{
				return @"SamplingDate";
			}
		}
		 
		public static string SamplingDateColumnQualifiedName{
			get{
				return @"`ROTOR_DB_dbo`.`Sample_Patient`.`SamplingDate`";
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
				return @"`ROTOR_DB_dbo`.`Sample_Patient`.`CreatedOn`";
			}
		}
		
        public IColumn ModifiedOn{
            get{
                return GetColumn("ModifiedOn");
            }
        }
        
		public static string ModifiedOnColumn{
			get{
				return @"ModifiedOn";
			}
		}
		 
		public static string ModifiedOnColumnQualifiedName{
			get{
				return @"`ROTOR_DB_dbo`.`Sample_Patient`.`ModifiedOn`";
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
				return @"`ROTOR_DB_dbo`.`Sample_Patient`.`CreatedBy`";
			}
		}
		
        public IColumn ModifiedBy{
            get{
                return GetColumn("ModifiedBy");
            }
        }
        
		public static string ModifiedByColumn{
			get{
				return @"ModifiedBy";
			}
		}
		 
		public static string ModifiedByColumnQualifiedName{
			get{
				return @"`ROTOR_DB_dbo`.`Sample_Patient`.`ModifiedBy`";
			}
		}
		
        /// <summary>
        /// Accessor for the nullable IdPatient column; the static names below are plain strings, so
        /// any null handling is left to the code that uses them.
        /// </summary>
        public IColumn IdPatient{
            get{
                return GetColumn("IdPatient");
            }
        }
        
		public static string IdPatientColumn{
			get{
				return @"IdPatient";
			}
		}
		 
		public static string IdPatientColumnQualifiedName{
			get{
				return @"`ROTOR_DB_dbo`.`Sample_Patient`.`IdPatient`";
			}
		}
		
        public IColumn PatientInfo{
            get{
                return GetColumn("PatientInfo");
            }
        }
        
		public static string PatientInfoColumn{
			get{
				return @"PatientInfo";
			}
		}
		 
		public static string PatientInfoColumnQualifiedName{
			get{
				return @"`ROTOR_DB_dbo`.`Sample_Patient`.`PatientInfo`";
			}
		}
		
        public IColumn PatientInfoEx{
            get{
                return GetColumn("PatientInfoEx");
            }
        }
        
		public static string PatientInfoExColumn{
			get{
				return @"PatientInfoEx";
			}
		}
		 
		public static string PatientInfoExColumnQualifiedName{
			get{
				return @"`ROTOR_DB_dbo`.`Sample_Patient`.`PatientInfoEx`";
			}
		}
		
        /// <summary>
        /// PatientExtId is the last column registered and the last one given accessors, so the
        /// accessors follow the same order as Columns.
        /// </summary>
        public IColumn PatientExtId{
            get{
                return GetColumn("PatientExtId");
            }
        }
        
		public static string PatientExtIdColumn{
			get{
				return @"PatientExtId";
			}
		}
		 
		public static string PatientExtIdColumnQualifiedName{
			get{
				return @"`ROTOR_DB_dbo`.`Sample_Patient`.`PatientExtId`";
			}
		}
		
	}
}

/*
 * Describes the ResultList table to SubSonic's schema layer. The constructor registers the schema,
 * the class name and thirty column definitions on the base DatabaseTable, each with its data type,
 * nullability, length and default. The instance IColumn properties fetch those registered
 * definitions back by name through GetColumn, so they only work on an instance built by one of the
 * constructors. The static string properties return bare column names and backtick-quoted
 * schema.table.column names as fixed literals that need no instance. None of those literals reads
 * the constructor's settings, so the constructor names, the lookup strings and the literals must
 * be kept in step by hand.
 */
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;
using System;
using SubSonic.Schema;
using SubSonic.DataProviders;

namespace DataAccess.Entities
{
    /// <summary>
    /// Table: ResultList
    /// </summary>

    public class ResultListTable : DatabaseTable
    {
        
        /// <summary>
        /// Chains into the provider overload with a null provider. The cast names the IDataProvider
        /// parameter type, so the call binds to that overload explicitly.
        /// </summary>
        public ResultListTable() : this((IDataProvider)null)
        {
        }
        
        /// <summary>
        /// Passes the table name to the base class and then fills in the metadata. The "ResultList"
        /// literal here must match TableName and the middle segment of every qualified name below,
        /// because nothing in the code ties them together.
        /// </summary>
        public ResultListTable(IDataProvider provider) : base("ResultList", provider)
        {
        
            // ClassName is set separately from the table name given to the base constructor; in
            // this class both are "ResultList".
            ClassName = "ResultList";
            // This schema name is also written out by hand inside each ...ColumnQualifiedName
            // literal. Changing it here leaves those strings with the old schema.
            SchemaName = "ROTOR_DB_dbo";
        
            // Columns enter the Columns collection in the order of these Add calls. None of the
            // thirty definitions sets IsPrimaryKey, IsForeignKey, AutoIncrement or IsReadOnly to
            // true, so every column is described as plain writable data. SampleId is a
            // non-nullable Int64 with a default of 0.
            Columns.Add(new DatabaseColumn("SampleId", this)
            {
                IsPrimaryKey = false, DataType = DbType.Int64, IsNullable = false, AutoIncrement = false, IsForeignKey = false, MaxLength = 0, DefaultSetting = 0, IsReadOnly = false
            });
        
            // Fixed-length text in the sample, biomaterial and patient groups uses MaxLength 1024
            // with an empty-string default. SamplePrefix is nullable, unlike SampleNumber below.
            Columns.Add(new DatabaseColumn("SamplePrefix", this)
            {
                IsPrimaryKey = false, DataType = DbType.StringFixedLength, IsNullable = true, AutoIncrement = false, IsForeignKey = false, MaxLength = 1024, DefaultSetting = "", IsReadOnly = false
            });
        
            // SampleNumber has the same type, length and empty default as the prefix, but it is
            // declared non-nullable.
            Columns.Add(new DatabaseColumn("SampleNumber", this)
            {
                IsPrimaryKey = false, DataType = DbType.StringFixedLength, IsNullable = false, AutoIncrement = false, IsForeignKey = false, MaxLength = 1024, DefaultSetting = "", IsReadOnly = false
            });
        
            // SampleSuffix mirrors SamplePrefix: it is nullable, fixed-length, 1024 characters,
            // with an empty-string default.
            Columns.Add(new DatabaseColumn("SampleSuffix", this)
            {
                IsPrimaryKey = false, DataType = DbType.StringFixedLength, IsNullable = true, AutoIncrement = false, IsForeignKey = false, MaxLength = 1024, DefaultSetting = "", IsReadOnly = false
            });
        
            // SampleAdditionalInfo is a variable-length String with MaxLength 0 and a null
            // default. This differs from the 1024-limited fixed-length text columns around it.
            Columns.Add(new DatabaseColumn("SampleAdditionalInfo", this)
            {
                IsPrimaryKey = false, DataType = DbType.String, IsNullable = true, AutoIncrement = false, IsForeignKey = false, MaxLength = 0, DefaultSetting = null, IsReadOnly = false
            });
        
            // SampleSenderInfo is nullable, while the organization column after it is declared
            // required.
            Columns.Add(new DatabaseColumn("SampleSenderInfo", this)
            {
                IsPrimaryKey = false, DataType = DbType.StringFixedLength, IsNullable = true, AutoIncrement = false, IsForeignKey = false, MaxLength = 1024, DefaultSetting = "", IsReadOnly = false
            });
        
            // SampleSenderOrganization is the only column registered with MaxLength 1025; every
            // other fixed-length text column uses 1024 or 255.
            Columns.Add(new DatabaseColumn("SampleSenderOrganization", this)
            {
                IsPrimaryKey = false, DataType = DbType.StringFixedLength, IsNullable = false, AutoIncrement = false, IsForeignKey = false, MaxLength = 1025, DefaultSetting = "", IsReadOnly = false
            });
        
            // Both sample dates are non-nullable DateTime columns with a null DefaultSetting, so
            // the metadata supplies no default date for them.
            Columns.Add(new DatabaseColumn("SampleSamplingDate", this)
            {
                IsPrimaryKey = false, DataType = DbType.DateTime, IsNullable = false, AutoIncrement = false, IsForeignKey = false, MaxLength = 0, DefaultSetting = null, IsReadOnly = false
            });
        
            // SampleRegisterDate has the same shape as SampleSamplingDate: a required DateTime
            // with no default.
            Columns.Add(new DatabaseColumn("SampleRegisterDate", this)
            {
                IsPrimaryKey = false, DataType = DbType.DateTime, IsNullable = false, AutoIncrement = false, IsForeignKey = false, MaxLength = 0, DefaultSetting = null, IsReadOnly = false
            });
        
            // BiomaterialId is a required Int64 with a null DefaultSetting. By contrast, SampleId,
            // PatientId, PatientSex and SampleResultId default to 0.
            Columns.Add(new DatabaseColumn("BiomaterialId", this)
            {
                IsPrimaryKey = false, DataType = DbType.Int64, IsNullable = false, AutoIncrement = false, IsForeignKey = false, MaxLength = 0, DefaultSetting = null, IsReadOnly = false
            });
        
            // BiomaterialName is required, with the 1024-character fixed length and empty default
            // used by the sample text columns.
            Columns.Add(new DatabaseColumn("BiomaterialName", this)
            {
                IsPrimaryKey = false, DataType = DbType.StringFixedLength, IsNullable = false, AutoIncrement = false, IsForeignKey = false, MaxLength = 1024, DefaultSetting = "", IsReadOnly = false
            });
        
            // Every patient column from here through PatientBirthday is declared nullable, so the
            // metadata allows a result row with no patient data. PatientId is nullable even though
            // its default is 0.
            Columns.Add(new DatabaseColumn("PatientId", this)
            {
                IsPrimaryKey = false, DataType = DbType.Int64, IsNullable = true, AutoIncrement = false, IsForeignKey = false, MaxLength = 0, DefaultSetting = 0, IsReadOnly = false
            });
        
            Columns.Add(new DatabaseColumn("PatientInfo", this)
            {
                IsPrimaryKey = false, DataType = DbType.StringFixedLength, IsNullable = true, AutoIncrement = false, IsForeignKey = false, MaxLength = 1024, DefaultSetting = "", IsReadOnly = false
            });
        
            Columns.Add(new DatabaseColumn("PatientAdditionalInfo", this)
            {
                IsPrimaryKey = false, DataType = DbType.StringFixedLength, IsNullable = true, AutoIncrement = false, IsForeignKey = false, MaxLength = 1024, DefaultSetting = "", IsReadOnly = false
            });
        
            // PatientInfo, PatientAdditionalInfo and PatientExternalId share the nullable
            // 1024-character fixed-length layout with empty defaults. The external id is
            // registered as text, not as an integer.
            Columns.Add(new DatabaseColumn("PatientExternalId", this)
            {
                IsPrimaryKey = false, DataType = DbType.StringFixedLength, IsNullable = true, AutoIncrement = false, IsForeignKey = false, MaxLength = 1024, DefaultSetting = "", IsReadOnly = false
            });
        
            // PatientSex is a nullable Int32 with default 0. It is the only 32-bit integer in the
            // table; every other integer column is Int64.
            Columns.Add(new DatabaseColumn("PatientSex", this)
            {
                IsPrimaryKey = false, DataType = DbType.Int32, IsNullable = true, AutoIncrement = false, IsForeignKey = false, MaxLength = 0, DefaultSetting = 0, IsReadOnly = false
            });
        
            // PatientBirthday is the only nullable DateTime here; both sample dates above are
            // required.
            Columns.Add(new DatabaseColumn("PatientBirthday", this)
            {
                IsPrimaryKey = false, DataType = DbType.DateTime, IsNullable = true, AutoIncrement = false, IsForeignKey = false, MaxLength = 0, DefaultSetting = null, IsReadOnly = false
            });
        
            // From MethodicId on, the fixed-length text columns switch to a 255-character limit
            // and a null DefaultSetting, instead of 1024 characters with "".
            Columns.Add(new DatabaseColumn("MethodicId", this)
            {
                IsPrimaryKey = false, DataType = DbType.Int64, IsNullable = false, AutoIncrement = false, IsForeignKey = false, MaxLength = 0, DefaultSetting = null, IsReadOnly = false
            });
        
            // MethodicName and MethodicShortName are both declared required, with no default value
            // to fall back on.
            Columns.Add(new DatabaseColumn("MethodicName", this)
            {
                IsPrimaryKey = false, DataType = DbType.StringFixedLength, IsNullable = false, AutoIncrement = false, IsForeignKey = false, MaxLength = 255, DefaultSetting = null, IsReadOnly = false
            });
        
            Columns.Add(new DatabaseColumn("MethodicShortName", this)
            {
                IsPrimaryKey = false, DataType = DbType.StringFixedLength, IsNullable = false, AutoIncrement = false, IsForeignKey = false, MaxLength = 255, DefaultSetting = null, IsReadOnly = false
            });
        
            // MethodicDescription is a nullable variable-length String capped at 65535.
            // SampleAdditionalInfo, the other nullable String, uses MaxLength 0 instead.
            Columns.Add(new DatabaseColumn("MethodicDescription", this)
            {
                IsPrimaryKey = false, DataType = DbType.String, IsNullable = true, AutoIncrement = false, IsForeignKey = false, MaxLength = 65535, DefaultSetting = null, IsReadOnly = false
            });
        
            // MethodicCode is nullable and limited to 255 characters.
            Columns.Add(new DatabaseColumn("MethodicCode", this)
            {
                IsPrimaryKey = false, DataType = DbType.StringFixedLength, IsNullable = true, AutoIncrement = false, IsForeignKey = false, MaxLength = 255, DefaultSetting = null, IsReadOnly = false
            });
        
            // MethodicGroupId and its name below are both required; the id has a null default like
            // the other method ids.
            Columns.Add(new DatabaseColumn("MethodicGroupId", this)
            {
                IsPrimaryKey = false, DataType = DbType.Int64, IsNullable = false, AutoIncrement = false, IsForeignKey = false, MaxLength = 0, DefaultSetting = null, IsReadOnly = false
            });
        
            Columns.Add(new DatabaseColumn("MethodicGroupName", this)
            {
                IsPrimaryKey = false, DataType = DbType.StringFixedLength, IsNullable = false, AutoIncrement = false, IsForeignKey = false, MaxLength = 255, DefaultSetting = null, IsReadOnly = false
            });
        
            // MethodicCompatibilitieId is required, while its name column below is nullable, so
            // the metadata allows an id with no name beside it.
            Columns.Add(new DatabaseColumn("MethodicCompatibilitieId", this)
            {
                IsPrimaryKey = false, DataType = DbType.Int64, IsNullable = false, AutoIncrement = false, IsForeignKey = false, MaxLength = 0, DefaultSetting = null, IsReadOnly = false
            });
        
            Columns.Add(new DatabaseColumn("MethodicCompatibilitieName", this)
            {
                IsPrimaryKey = false, DataType = DbType.StringFixedLength, IsNullable = true, AutoIncrement = false, IsForeignKey = false, MaxLength = 255, DefaultSetting = null, IsReadOnly = false
            });
        
            // ReagentSerie is required fixed-length text of up to 255 characters, with no default.
            Columns.Add(new DatabaseColumn("ReagentSerie", this)
            {
                IsPrimaryKey = false, DataType = DbType.StringFixedLength, IsNullable = false, AutoIncrement = false, IsForeignKey = false, MaxLength = 255, DefaultSetting = null, IsReadOnly = false
            });
        
            // SampleResultId is required and defaults to 0, like SampleId at the top of the list.
            Columns.Add(new DatabaseColumn("SampleResultId", this)
            {
                IsPrimaryKey = false, DataType = DbType.Int64, IsNullable = false, AutoIncrement = false, IsForeignKey = false, MaxLength = 0, DefaultSetting = 0, IsReadOnly = false
            });
        
            // SampleResultSetResultValue is required and holds up to 65535 characters. It is the
            // only non-nullable variable-length String in the table.
            Columns.Add(new DatabaseColumn("SampleResultSetResultValue", this)
            {
                IsPrimaryKey = false, DataType = DbType.String, IsNullable = false, AutoIncrement = false, IsForeignKey = false, MaxLength = 65535, DefaultSetting = null, IsReadOnly = false
            });
        
            // This is the last registered column. Its name is nullable, so the metadata allows a
            // result value recorded without a result name.
            Columns.Add(new DatabaseColumn("SampleResultSetResultName", this)
            {
                IsPrimaryKey = false, DataType = DbType.StringFixedLength, IsNullable = true, AutoIncrement = false, IsForeignKey = false, MaxLength = 255, DefaultSetting = null, IsReadOnly = false
            });
            
            
            
        }
        
        #region Columns Struct
        /// <summary>
        /// Returns a static copy of the table name. It repeats the literal passed to the base
        /// constructor rather than reading it, so the two must be renamed together.
        /// </summary>
        public static string TableName
        {
            get
            {
                return @"ResultList";
            }
        }
        
        /// <summary>
        /// Looks up the SampleId definition by name among the columns the constructor registered,
        /// so the string must match the DatabaseColumn name exactly. The property stores nothing
        /// and runs GetColumn on every access; the same pattern holds for each IColumn property
        /// below.
        /// </summary>
        public IColumn SampleId{ get{ return this.GetColumn("SampleId"); }}
        
        /// <summary>
        /// Static counterpart that returns only the bare name, for building queries without a table
        /// instance. It equals the string used in the GetColumn call above.
        /// </summary>
        public static string SampleIdColumn
        {
            get
            {
                return "SampleId";
            }
        }

        /// <summary>
        /// Joins three segments with dots, each wrapped in its own backticks. For example,
        /// ROTOR_DB_dbo comes from SchemaName, ResultList from the table name and SampleId from the
        /// column, giving the string below. The value is fixed text and is not built from
        /// SchemaName or TableName at run time.
        /// </summary>
        public static string SampleIdColumnQualifiedName
        {
            get
            {
                return @"`ROTOR_DB_dbo`.`ResultList`.`SampleId`";
            }
        }
        
        /// <summary>
        /// Works like SampleId, returning the registered SamplePrefix definition; callers that use
        /// it repeatedly can keep the returned IColumn instead of looking it up each time.
        /// </summary>
        public IColumn SamplePrefix{ get{ return this.GetColumn("SamplePrefix"); }}
        
        public static string SamplePrefixColumn
        {
            get
            {
                return "SamplePrefix";
            }
        }

        public static string SamplePrefixColumnQualifiedName
        {
            get
            {
                return @"`ROTOR_DB_dbo`.`ResultList`.`SamplePrefix`";
            }
        }
        
        public IColumn SampleNumber{ get{ return this.GetColumn("SampleNumber"); }}
        
        public static string SampleNumberColumn
        {
            get
            {
                return "SampleNumber";
            }
        }

        public static string SampleNumberColumnQualifiedName
        {
            get
            {
                return @"`ROTOR_DB_dbo`.`ResultList`.`SampleNumber`";
            }
        }
        
        public IColumn SampleSuffix{ get{ return this.GetColumn("SampleSuffix"); }}
        
        public static string SampleSuffixColumn
        {
            get
            {
                return "SampleSuffix";
            }
        }

        public static string SampleSuffixColumnQualifiedName
        {
            get
            {
                return @"`ROTOR_DB_dbo`.`ResultList`.`SampleSuffix`";
            }
        }
        
        public IColumn SampleAdditionalInfo{ get{ return this.GetColumn("SampleAdditionalInfo"); }}
        
        public static string SampleAdditionalInfoColumn
        {
            get
            {
                return "SampleAdditionalInfo";
            }
        }

        public static string SampleAdditionalInfoColumnQualifiedName
        {
            get
            {
                return @"`ROTOR_DB_dbo`.`ResultList`.`SampleAdditionalInfo`";
            }
        }
        
        public IColumn SampleSenderInfo{ get{ return this.GetColumn("SampleSenderInfo"); }}
        
        public static string SampleSenderInfoColumn
        {
            get
            {
                return "SampleSenderInfo";
            }
        }

        public static string SampleSenderInfoColumnQualifiedName
        {
            get
            {
                return @"`ROTOR_DB_dbo`.`ResultList`.`SampleSenderInfo`";
            }
        }
        
        public IColumn SampleSenderOrganization{ get{ return this.GetColumn("SampleSenderOrganization"); }}
        
        public static string SampleSenderOrganizationColumn
        {
            get
            {
                return "SampleSenderOrganization";
            }
        }

        public static string SampleSenderOrganizationColumnQualifiedName
        {
            get
            {
                return @"`ROTOR_DB_dbo`.`ResultList`.`SampleSenderOrganization`";
            }
        }
        
        public IColumn SampleSamplingDate{ get{ return this.GetColumn("SampleSamplingDate"); }}
        
        public static string SampleSamplingDateColumn
        {
            get
            {
                return "SampleSamplingDate";
            }
        }

        public static string SampleSamplingDateColumnQualifiedName
        {
            get
            {
                return @"`ROTOR_DB_dbo`.`ResultList`.`SampleSamplingDate`";
            }
        }
        
        public IColumn SampleRegisterDate{ get{ return this.GetColumn("SampleRegisterDate"); }}
        
        public static string SampleRegisterDateColumn
        {
            get
            {
                return "SampleRegisterDate";
            }
        }

        public static string SampleRegisterDateColumnQualifiedName
        {
            get
            {
                return @"`ROTOR_DB_dbo`.`ResultList`.`SampleRegisterDate`";
            }
        }
        
        public IColumn BiomaterialId{ get{ return this.GetColumn("BiomaterialId"); }}
        
        public static string BiomaterialIdColumn
        {
            get
            {
                return "BiomaterialId";
            }
        }

        public static string BiomaterialIdColumnQualifiedName
        {
            get
            {
                return @"`ROTOR_DB_dbo`.`ResultList`.`BiomaterialId`";
            }
        }
        
        public IColumn BiomaterialName{ get{ return this.GetColumn("BiomaterialName"); }}
        
        public static string BiomaterialNameColumn
        {
            get
            {
                return "BiomaterialName";
            }
        }

        public static string BiomaterialNameColumnQualifiedName
        {
            get
            {
                return @"`ROTOR_DB_dbo`.`ResultList`.`BiomaterialName`";
            }
        }
        
        /// <summary>
        /// The IColumn returned here carries the nullable Int64 with default 0 registered in the
        /// constructor. The property adds no checks of its own.
        /// </summary>
        public IColumn PatientId{ get{ return this.GetColumn("PatientId"); }}
        
        public static string PatientIdColumn
        {
            get
            {
                return "PatientId";
            }
        }

        public static string PatientIdColumnQualifiedName
        {
            get
            {
                return @"`ROTOR_DB_dbo`.`ResultList`.`PatientId`";
            }
        }
        
        public IColumn PatientInfo{ get{ return this.GetColumn("PatientInfo"); }}
        
        public static string PatientInfoColumn
        {
            get
            {
                return "PatientInfo";
            }
        }

        public static string PatientInfoColumnQualifiedName
        {
            get
            {
                return @"`ROTOR_DB_dbo`.`ResultList`.`PatientInfo`";
            }
        }
        
        public IColumn PatientAdditionalInfo{ get{ return this.GetColumn("PatientAdditionalInfo"); }}
        
        public static string PatientAdditionalInfoColumn
        {
            get
            {
                return "PatientAdditionalInfo";
            }
        }

        public static string PatientAdditionalInfoColumnQualifiedName
        {
            get
            {
                return @"`ROTOR_DB_dbo`.`ResultList`.`PatientAdditionalInfo`";
            }
        }
        
        public IColumn PatientExternalId{ get{ return this.GetColumn("PatientExternalId"); }}
        
        public static string PatientExternalIdColumn
        {
            get
            {
                return "PatientExternalId";
            }
        }

        public static string PatientExternalIdColumnQualifiedName
        {
            get
            {
                return @"`ROTOR_DB_dbo`.`ResultList`.`PatientExternalId`";
            }
        }
        
        /// <summary>
        /// The definition returned here reports DbType.Int32, unlike the Int64 reported by every id
        /// column.
        /// </summary>
        public IColumn PatientSex{ get{ return this.GetColumn("PatientSex"); }}
        
        public static string PatientSexColumn
        {
            get
            {
                return "PatientSex";
            }
        }

        public static string PatientSexColumnQualifiedName
        {
            get
            {
                return @"`ROTOR_DB_dbo`.`ResultList`.`PatientSex`";
            }
        }
        
        public IColumn PatientBirthday{ get{ return this.GetColumn("PatientBirthday"); }}
        
        public static string PatientBirthdayColumn
        {
            get
            {
                return "PatientBirthday";
            }
        }

        public static string PatientBirthdayColumnQualifiedName
        {
            get
            {
                return @"`ROTOR_DB_dbo`.`ResultList`.`PatientBirthday`";
            }
        }
        
        /// <summary>
        /// The method group of properties starts here. Its qualified names share the same
        /// ROTOR_DB_dbo and ResultList prefix as all the others.
        /// </summary>
        public IColumn MethodicId{ get{ return this.GetColumn("MethodicId"); }}
        
        public static string MethodicIdColumn
        {
            get
            {
                return "MethodicId";
            }
        }

        public static string MethodicIdColumnQualifiedName
        {
            get
            {
                return @"`ROTOR_DB_dbo`.`ResultList`.`MethodicId`";
            }
        }
        
        public IColumn MethodicName{ get{ return this.GetColumn("MethodicName"); }}
        
        public static string MethodicNameColumn
        {
            get
            {
                return "MethodicName";
            }
        }

        public static string MethodicNameColumnQualifiedName
        {
            get
            {
                return @"`ROTOR_DB_dbo`.`ResultList`.`MethodicName`";
            }
        }
        
        public IColumn MethodicShortName{ get{ return this.GetColumn("MethodicShortName"); }}
        
        public static string MethodicShortNameColumn
        {
            get
            {
                return "MethodicShortName";
            }
        }

        public static string MethodicShortNameColumnQualifiedName
        {
            get
            {
                return @"`ROTOR_DB_dbo`.`ResultList`.`MethodicShortName`";
            }
        }
        
        public IColumn MethodicDescription{ get{ return this.GetColumn("MethodicDescription"); }}
        
        public static string MethodicDescriptionColumn
        {
            get
            {
                return "MethodicDescription";
            }
        }

        public static string MethodicDescriptionColumnQualifiedName
        {
            get
            {
                return @"`ROTOR_DB_dbo`.`ResultList`.`MethodicDescription`";
            }
        }
        
        public IColumn MethodicCode{ get{ return this.GetColumn("MethodicCode"); }}
        
        public static string MethodicCodeColumn
        {
            get
            {
                return "MethodicCode";
            }
        }

        public static string MethodicCodeColumnQualifiedName
        {
            get
            {
                return @"`ROTOR_DB_dbo`.`ResultList`.`MethodicCode`";
            }
        }
        
        public IColumn MethodicGroupId{ get{ return this.GetColumn("MethodicGroupId"); }}
        
        public static string MethodicGroupIdColumn
        {
            get
            {
                return "MethodicGroupId";
            }
        }

        public static string MethodicGroupIdColumnQualifiedName
        {
            get
            {
                return @"`ROTOR_DB_dbo`.`ResultList`.`MethodicGroupId`";
            }
        }
        
        public IColumn MethodicGroupName{ get{ return this.GetColumn("MethodicGroupName"); }}
        
        public static string MethodicGroupNameColumn
        {
            get
            {
                return "MethodicGroupName";
            }
        }

        public static string MethodicGroupNameColumnQualifiedName
        {
            get
            {
                return @"`ROTOR_DB_dbo`.`ResultList`.`MethodicGroupName`";
            }
        }
        
        /// <summary>
        /// The spelling "MethodicCompatibilitie" is used the same way in the constructor, in this
        /// lookup string and in both static literals. The lookup only succeeds while all four
        /// places stay identical.
        /// </summary>
        public IColumn MethodicCompatibilitieId{ get{ return this.GetColumn("MethodicCompatibilitieId"); }}
        
        public static string MethodicCompatibilitieIdColumn
        {
            get
            {
                return "MethodicCompatibilitieId";
            }
        }

        public static string MethodicCompatibilitieIdColumnQualifiedName
        {
            get
            {
                return @"`ROTOR_DB_dbo`.`ResultList`.`MethodicCompatibilitieId`";
            }
        }
        
        public IColumn MethodicCompatibilitieName{ get{ return this.GetColumn("MethodicCompatibilitieName"); }}
        
        public static string MethodicCompatibilitieNameColumn
        {
            get
            {
                return "MethodicCompatibilitieName";
            }
        }

        public static string MethodicCompatibilitieNameColumnQualifiedName
        {
            get
            {
                return @"`ROTOR_DB_dbo`.`ResultList`.`MethodicCompatibilitieName`";
            }
        }
        
        public IColumn ReagentSerie{ get{ return this.GetColumn("ReagentSerie"); }}
        
        public static string ReagentSerieColumn
        {
            get
            {
                return "ReagentSerie";
            }
        }

        public static string ReagentSerieColumnQualifiedName
        {
            get
            {
                return @"`ROTOR_DB_dbo`.`ResultList`.`ReagentSerie`";
            }
        }
        
        public IColumn SampleResultId{ get{ return this.GetColumn("SampleResultId"); }}
        
        public static string SampleResultIdColumn
        {
            get
            {
                return "SampleResultId";
            }
        }

        public static string SampleResultIdColumnQualifiedName
        {
            get
            {
                return @"`ROTOR_DB_dbo`.`ResultList`.`SampleResultId`";
            }
        }
        
        /// <summary>
        /// Returns the required 65535-character result value column that the constructor
        /// registered.
        /// </summary>
        public IColumn SampleResultSetResultValue{ get{ return this.GetColumn("SampleResultSetResultValue"); }}
        
        public static string SampleResultSetResultValueColumn
        {
            get
            {
                return "SampleResultSetResultValue";
            }
        }

        public static string SampleResultSetResultValueColumnQualifiedName
        {
            get
            {
                // Like every qualified name in this class, this literal must be edited by hand if
                // SchemaName or the table name changes.
                return @"`ROTOR_DB_dbo`.`ResultList`.`SampleResultSetResultValue`";
            }
        }
        
        /// <summary>
        /// This is the last column accessor. A new column needs both an Add call in the constructor
        /// and its own three properties here; without the Add call, GetColumn has no matching
        /// definition to return.
        /// </summary>
        public IColumn SampleResultSetResultName{ get{ return this.GetColumn("SampleResultSetResultName"); }}
        
        public static string SampleResultSetResultNameColumn
        {
            get
            {
                return "SampleResultSetResultName";
            }
        }

        public static string SampleResultSetResultNameColumnQualifiedName
        {
            get
            {
                return @"`ROTOR_DB_dbo`.`ResultList`.`SampleResultSetResultName`";
            }
        }
        
        #endregion
        
        #region Foreign Keys
        
        #endregion
    }
}

/*
 * Describes the ArchivedDeviceTaskMethodics table to the SubSonic schema layer. The constructor
 * fills the inherited Columns list with twelve column definitions. These cover keys, state
 * numbers, an optional error text, and paired created/modified timestamps and author names. For
 * each column the class exposes an instance IColumn fetched from that list by name, plus static
 * bare and backtick-qualified names that callers can use without an instance. The table, schema
 * and column names appear as separate literals in the constructor, in TableName and in every
 * qualified name, so a rename has to update all of them together.
 */
using System;
using SubSonic;
using SubSonic.Schema;
using System.Data;
using SubSonic.DataProviders;
namespace DataAccess.Entities
{
    public class ArchivedDeviceTaskMethodicsTable : DatabaseTable
    {
        /// <summary>
        /// Passes a null provider to the main constructor, so the column list is built the same way
        /// whether or not a provider is supplied.
        /// </summary>
        public ArchivedDeviceTaskMethodicsTable() : this((IDataProvider)null) { }
        

        /// <summary>
        /// The base receives the plural table name, which must stay equal to TableName and to the
        /// middle part of every qualified name here.
        /// </summary>
        public ArchivedDeviceTaskMethodicsTable(IDataProvider provider): base("ArchivedDeviceTaskMethodics", provider)
        {
            // Singular entity name, distinct from the table name passed to the base.
            ClassName = "ArchivedDeviceTaskMethodic";
			// Repeated literally in each qualified name below; the two are not linked in code.
			SchemaName = "ROTOR_DB_dbo";
            
            // Primary key, also flagged as foreign key, and not AutoIncrement, unlike the Id of
            // the positions table; nothing here generates its value.
            Columns.Add(new DatabaseColumn("Id", this)
            {
                DataType = DbType.Int64,
				IsNullable = false,
				AutoIncrement = false,
				IsForeignKey = true,
				IsPrimaryKey = true,
				IsReadOnly = false,
				DefaultSetting = null,
			

				MaxLength = 0
			
			}
			);

            // IdTask and IdMethodic are both non-nullable foreign-key columns with no default, so
            // each row must name both.
            Columns.Add(new DatabaseColumn("IdTask", this)
            {
                DataType = DbType.Int64,
				IsNullable = false,
				AutoIncrement = false,
				IsForeignKey = true,
				IsPrimaryKey = false,
				IsReadOnly = false,
				DefaultSetting = null,
			

				MaxLength = 0
			
			}
			);

            Columns.Add(new DatabaseColumn("IdMethodic", this)
            {
                DataType = DbType.Int64,
				IsNullable = false,
				AutoIncrement = false,
				IsForeignKey = true,
				IsPrimaryKey = false,
				IsReadOnly = false,
				DefaultSetting = null,
			

				MaxLength = 0
			
			}
			);

            // The only nullable foreign-key column in this table; a row may leave it empty.
            Columns.Add(new DatabaseColumn("IdSerie", this)
            {
                DataType = DbType.Int64,
				IsNullable = true,
				AutoIncrement = false,
				IsForeignKey = true,
				IsPrimaryKey = false,
				IsReadOnly = false,
				DefaultSetting = null,
			

				MaxLength = 0
			
			}
			);

            // A plain 32-bit integer with no default; the meaning of its values is not defined
            // here.
            Columns.Add(new DatabaseColumn("ReagentsState", this)
            {
                DataType = DbType.Int32,
				IsNullable = false,
				AutoIncrement = false,
				IsForeignKey = false,
				IsPrimaryKey = false,
				IsReadOnly = false,
				DefaultSetting = null,
			

				MaxLength = 0
			
			}
			);

            // Same fixed-length, 9-character, empty-default definition as the Color column of the
            // positions table.
            Columns.Add(new DatabaseColumn("Color", this)
            {
                DataType = DbType.StringFixedLength,
				IsNullable = false,
				AutoIncrement = false,
				IsForeignKey = false,
				IsPrimaryKey = false,
				IsReadOnly = false,
				DefaultSetting = @"",
			

				MaxLength = 9
			
			}
			);

            // Non-nullable integer with no default, so every row must carry a status value.
            Columns.Add(new DatabaseColumn("Status", this)
            {
                DataType = DbType.Int32,
				IsNullable = false,
				AutoIncrement = false,
				IsForeignKey = false,
				IsPrimaryKey = false,
				IsReadOnly = false,
				DefaultSetting = null,
			

				MaxLength = 0
			
			}
			);

            // Nullable text with MaxLength 0, the same length setting as the non-string columns,
            // so no length limit is given here.
            Columns.Add(new DatabaseColumn("ErrorMessage", this)
            {
                DataType = DbType.String,
				IsNullable = true,
				AutoIncrement = false,
				IsForeignKey = false,
				IsPrimaryKey = false,
				IsReadOnly = false,
				DefaultSetting = null,
			

				MaxLength = 0
			
			}
			);

            // ACreatedOn and AModifiedOn are non-nullable DateTime columns with no default, so a
            // row needs both timestamps set.
            Columns.Add(new DatabaseColumn("ACreatedOn", this)
            {
                DataType = DbType.DateTime,
				IsNullable = false,
				AutoIncrement = false,
				IsForeignKey = false,
				IsPrimaryKey = false,
				IsReadOnly = false,
				DefaultSetting = null,
			

				MaxLength = 0
			
			}
			);

            Columns.Add(new DatabaseColumn("AModifiedOn", this)
            {
                DataType = DbType.DateTime,
				IsNullable = false,
				AutoIncrement = false,
				IsForeignKey = false,
				IsPrimaryKey = false,
				IsReadOnly = false,
				DefaultSetting = null,
			

				MaxLength = 0
			
			}
			);

            // Fixed-length text of up to 255 characters defaulting to an empty string; AModifiedBy
            // below has the identical definition.
            Columns.Add(new DatabaseColumn("ACreatedBy", this)
            {
                DataType = DbType.StringFixedLength,
				IsNullable = false,
				AutoIncrement = false,
				IsForeignKey = false,
				IsPrimaryKey = false,
				IsReadOnly = false,
				DefaultSetting = @"",
			

				MaxLength = 255
			
			}
			);

            Columns.Add(new DatabaseColumn("AModifiedBy", this)
            {
                DataType = DbType.StringFixedLength,
				IsNullable = false,
				AutoIncrement = false,
				IsForeignKey = false,
				IsPrimaryKey = false,
				IsReadOnly = false,
				DefaultSetting = @"",
			

				MaxLength = 255
			
			}
			);
            
            
            
        }
		
		
		/// <summary>
		/// Static copy of the table name, usable without constructing the table.
		/// </summary>
		public static string TableName
		{
	        get
	        {
		        return "ArchivedDeviceTaskMethodics";
	        }
        }
		
		
		
		/// <summary>
		/// Fetches the Id definition by name from Columns, so the string must match the one
		/// registered in the constructor.
		/// </summary>
		public IColumn Id
		{
		    get
		    {
			    return GetColumn("Id");
		    }
		}
		
		public static string IdColumn
		{
	        get
	        {
		        return "Id";
	        }
        }
        
        /// <summary>
        /// Backtick-quoted schema, table and column joined by dots, for example ROTOR_DB_dbo,
        /// ArchivedDeviceTaskMethodics and Id.
        /// </summary>
        public static string IdColumnQualifiedName
        {
            get
            {
            return "`ROTOR_DB_dbo`.`ArchivedDeviceTaskMethodics`.`Id`";
            }
        }
		
		
		
		public IColumn IdTask
		{
		    get
		    {
			    return GetColumn("IdTask");
		    }
		}
		
		public static string IdTaskColumn
		{
	        get
	        {
		        return "IdTask";
	        }
        }
        
        public static string IdTaskColumnQualifiedName
        {
            get
            {
            return "`ROTOR_DB_dbo`.`ArchivedDeviceTaskMethodics`.`IdTask`";
            }
        }
		
		
		
		public IColumn IdMethodic
		{
		    get
		    {
			    return GetColumn("IdMethodic");
		    }
		}
		
		public static string IdMethodicColumn
		{
	        get
	        {
		        return "IdMethodic";
	        }
        }
        
        public static string IdMethodicColumnQualifiedName
        {
            get
            {
            return "`ROTOR_DB_dbo`.`ArchivedDeviceTaskMethodics`.`IdMethodic`";
            }
        }
		
		
		
		/// <summary>
		/// Returns the nullable column, so code using it in conditions should allow for empty
		/// values.
		/// </summary>
		public IColumn IdSerie
		{
		    get
		    {
			    return GetColumn("IdSerie");
		    }
		}
		
		public static string IdSerieColumn
		{
	        get
	        {
		        return "IdSerie";
	        }
        }
        
        public static string IdSerieColumnQualifiedName
        {
            get
            {
            return "`ROTOR_DB_dbo`.`ArchivedDeviceTaskMethodics`.`IdSerie`";
            }
        }
		
		
		
		/// <summary>
		/// Same name lookup as the other instance accessors; the string must match "ReagentsState"
		/// exactly.
		/// </summary>
		public IColumn ReagentsState
		{
		    get
		    {
			    return GetColumn("ReagentsState");
		    }
		}
		
		public static string ReagentsStateColumn
		{
	        get
	        {
		        return "ReagentsState";
	        }
        }
        
        public static string ReagentsStateColumnQualifiedName
        {
            get
            {
            return "`ROTOR_DB_dbo`.`ArchivedDeviceTaskMethodics`.`ReagentsState`";
            }
        }
		
		
		
		public IColumn Color
		{
		    get
		    {
			    return GetColumn("Color");
		    }
		}
		
		public static string ColorColumn
		{
	        get
	        {
		        return "Color";
	        }
        }
        
        public static string ColorColumnQualifiedName
        {
            get
            {
            return "`ROTOR_DB_dbo`.`ArchivedDeviceTaskMethodics`.`Color`";
            }
        }
		
		
		
		public IColumn Status
		{
		    get
		    {
			    return GetColumn("Status");
		    }
		}
		
		public static string StatusColumn
		{
	        get
	        {
		        return "Status";
	        }
        }
        
        public static string StatusColumnQualifiedName
        {
            get
            {
            return "`ROTOR_DB_dbo`.`ArchivedDeviceTaskMethodics`.`Status`";
            }
        }
		
		
		
		/// <summary>
		/// Returns the only nullable text column in this table.
		/// </summary>
		public IColumn ErrorMessage
		{
		    get
		    {
			    return GetColumn("ErrorMessage");
		    }
		}
		
		public static string ErrorMessageColumn
		{
	        get
	        {
		        return "ErrorMessage";
	        }
        }
        
        public static string ErrorMessageColumnQualifiedName
        {
            get
            {
            return "`ROTOR_DB_dbo`.`ArchivedDeviceTaskMethodics`.`ErrorMessage`";
            }
        }
		
		
		
		/// <summary>
		/// Paired with AModifiedOn below; both are required timestamps and are read through the
		/// same lookup.
		/// </summary>
		public IColumn ACreatedOn
		{
		    get
		    {
			    return GetColumn("ACreatedOn");
		    }
		}
		
		public static string ACreatedOnColumn
		{
	        get
	        {
		        return "ACreatedOn";
	        }
        }
        
        public static string ACreatedOnColumnQualifiedName
        {
            get
            {
            return "`ROTOR_DB_dbo`.`ArchivedDeviceTaskMethodics`.`ACreatedOn`";
            }
        }
		
		
		
		public IColumn AModifiedOn
		{
		    get
		    {
			    return GetColumn("AModifiedOn");
		    }
		}
		
		public static string AModifiedOnColumn
		{
	        get
	        {
		        return "AModifiedOn";
	        }
        }
        
        public static string AModifiedOnColumnQualifiedName
        {
            get
            {
            return "`ROTOR_DB_dbo`.`ArchivedDeviceTaskMethodics`.`AModifiedOn`";
            }
        }
		
		
		
		/// <summary>
		/// Returns the 255-character author column registered with an empty-string default.
		/// </summary>
		public IColumn ACreatedBy
		{
		    get
		    {
			    return GetColumn("ACreatedBy");
		    }
		}
		
		public static string ACreatedByColumn
		{
	        get
	        {
		        return "ACreatedBy";
	        }
        }
        
        public static string ACreatedByColumnQualifiedName
        {
            get
            {
            return "`ROTOR_DB_dbo`.`ArchivedDeviceTaskMethodics`.`ACreatedBy`";
            }
        }
		
		
		
		public IColumn AModifiedBy
		{
		    get
		    {
			    return GetColumn("AModifiedBy");
		    }
		}
		
		public static string AModifiedByColumn
		{
	        get
	        {
		        return "AModifiedBy";
	        }
        }
        
        /// <summary>
        /// Last qualified name; like the others it is hard-coded rather than built from SchemaName
        /// and TableName.
        /// </summary>
        public static string AModifiedByColumnQualifiedName
        {
            get
            {
            return "`ROTOR_DB_dbo`.`ArchivedDeviceTaskMethodics`.`AModifiedBy`";
            }
        }
	}
}

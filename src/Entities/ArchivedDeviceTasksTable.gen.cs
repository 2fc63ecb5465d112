/*
 * Describes the ArchivedDeviceTasks table to the SubSonic schema layer. The constructor adds ten
 * column definitions to the inherited Columns list. These are an Id key, optional device, comment
 * and launch date, required rotor index, status, compatibility and archive flag, and a device
 * model and orientation that default to 0. Each column then has an instance IColumn fetched from
 * that list by name, and static bare and backtick-qualified names for use without an instance.
 * Every name is a separate literal, so the constructor, TableName and qualified names must be kept
 * in step by hand.
 */
using System;
using SubSonic;
using SubSonic.Schema;
using System.Data;
using SubSonic.DataProviders;
namespace DataAccess.Entities
{
    public class ArchivedDeviceTasksTable : DatabaseTable
    {
        /// <summary>
        /// Delegates with a null provider so that both constructors share the same column
        /// registration.
        /// </summary>
        public ArchivedDeviceTasksTable() : this((IDataProvider)null) { }
        

        /// <summary>
        /// The name given to the base must match TableName and the table part of each qualified
        /// name, which are written out separately.
        /// </summary>
        public ArchivedDeviceTasksTable(IDataProvider provider): base("ArchivedDeviceTasks", provider)
        {
            // Singular entity name used alongside the plural table name.
            ClassName = "ArchivedDeviceTask";
			// Repeated verbatim inside every qualified name below.
			SchemaName = "ROTOR_DB_dbo";
            
            // Primary key also flagged as foreign key, with AutoIncrement false, so its value is
            // not marked as generated.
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

            // Nullable, so a task row may have no device set.
            Columns.Add(new DatabaseColumn("IdDevice", this)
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

            // Nullable text with MaxLength 0; no length limit is declared for it here.
            Columns.Add(new DatabaseColumn("Comment", this)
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

            // RotorIndex and Status are required 32-bit integers with no default, so every row
            // must supply both.
            Columns.Add(new DatabaseColumn("RotorIndex", this)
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

            // Non-nullable foreign-key column without a default, unlike IdDeviceModel further
            // down.
            Columns.Add(new DatabaseColumn("IdCompatibility", this)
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

            // Nullable DateTime, so a task row can exist without a launch date.
            Columns.Add(new DatabaseColumn("LaunchDate", this)
            {
                DataType = DbType.DateTime,
				IsNullable = true,
				AutoIncrement = false,
				IsForeignKey = false,
				IsPrimaryKey = false,
				IsReadOnly = false,
				DefaultSetting = null,
			

				MaxLength = 0
			
			}
			);

            // Stored as a 16-bit integer rather than a boolean type, and required, so code reading
            // it compares numeric values.
            Columns.Add(new DatabaseColumn("IsArchived", this)
            {
                DataType = DbType.Int16,
				IsNullable = false,
				AutoIncrement = false,
				IsForeignKey = false,
				IsPrimaryKey = false,
				IsReadOnly = false,
				DefaultSetting = null,
			

				MaxLength = 0
			
			}
			);

            // The only foreign-key column in these tables that declares a default, 0.
            Columns.Add(new DatabaseColumn("IdDeviceModel", this)
            {
                DataType = DbType.Int64,
				IsNullable = false,
				AutoIncrement = false,
				IsForeignKey = true,
				IsPrimaryKey = false,
				IsReadOnly = false,
				DefaultSetting = 0,
			

				MaxLength = 0
			
			}
			);

            // Required integer whose default setting is 0.
            Columns.Add(new DatabaseColumn("Orientation", this)
            {
                DataType = DbType.Int32,
				IsNullable = false,
				AutoIncrement = false,
				IsForeignKey = false,
				IsPrimaryKey = false,
				IsReadOnly = false,
				DefaultSetting = 0,
			

				MaxLength = 0
			
			}
			);
            
            
            
        }
		
		
		/// <summary>
		/// Static table name, available without an instance.
		/// </summary>
		public static string TableName
		{
	        get
	        {
		        return "ArchivedDeviceTasks";
	        }
        }
		
		
		
		/// <summary>
		/// Looks up the Id definition by its registered name among the constructor's columns.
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
        /// Schema, table and column quoted in backticks and dot-joined, for example ROTOR_DB_dbo,
        /// ArchivedDeviceTasks and Id.
        /// </summary>
        public static string IdColumnQualifiedName
        {
            get
            {
            return "`ROTOR_DB_dbo`.`ArchivedDeviceTasks`.`Id`";
            }
        }
		
		
		
		/// <summary>
		/// Returns the nullable device column through the same name lookup.
		/// </summary>
		public IColumn IdDevice
		{
		    get
		    {
			    return GetColumn("IdDevice");
		    }
		}
		
		public static string IdDeviceColumn
		{
	        get
	        {
		        return "IdDevice";
	        }
        }
        
        public static string IdDeviceColumnQualifiedName
        {
            get
            {
            return "`ROTOR_DB_dbo`.`ArchivedDeviceTasks`.`IdDevice`";
            }
        }
		
		
		
		public IColumn Comment
		{
		    get
		    {
			    return GetColumn("Comment");
		    }
		}
		
		public static string CommentColumn
		{
	        get
	        {
		        return "Comment";
	        }
        }
        
        public static string CommentColumnQualifiedName
        {
            get
            {
            return "`ROTOR_DB_dbo`.`ArchivedDeviceTasks`.`Comment`";
            }
        }
		
		
		
		public IColumn RotorIndex
		{
		    get
		    {
			    return GetColumn("RotorIndex");
		    }
		}
		
		public static string RotorIndexColumn
		{
	        get
	        {
		        return "RotorIndex";
	        }
        }
        
        public static string RotorIndexColumnQualifiedName
        {
            get
            {
            return "`ROTOR_DB_dbo`.`ArchivedDeviceTasks`.`RotorIndex`";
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
            return "`ROTOR_DB_dbo`.`ArchivedDeviceTasks`.`Status`";
            }
        }
		
		
		
		public IColumn IdCompatibility
		{
		    get
		    {
			    return GetColumn("IdCompatibility");
		    }
		}
		
		public static string IdCompatibilityColumn
		{
	        get
	        {
		        return "IdCompatibility";
	        }
        }
        
        public static string IdCompatibilityColumnQualifiedName
        {
            get
            {
            return "`ROTOR_DB_dbo`.`ArchivedDeviceTasks`.`IdCompatibility`";
            }
        }
		
		
		
		/// <summary>
		/// Returns the nullable DateTime column, so filters on it should allow for rows without a
		/// date.
		/// </summary>
		public IColumn LaunchDate
		{
		    get
		    {
			    return GetColumn("LaunchDate");
		    }
		}
		
		public static string LaunchDateColumn
		{
	        get
	        {
		        return "LaunchDate";
	        }
        }
        
        public static string LaunchDateColumnQualifiedName
        {
            get
            {
            return "`ROTOR_DB_dbo`.`ArchivedDeviceTasks`.`LaunchDate`";
            }
        }
		
		
		
		/// <summary>
		/// Returns the Int16 column; its values are numbers, not booleans.
		/// </summary>
		public IColumn IsArchived
		{
		    get
		    {
			    return GetColumn("IsArchived");
		    }
		}
		
		public static string IsArchivedColumn
		{
	        get
	        {
		        return "IsArchived";
	        }
        }
        
        public static string IsArchivedColumnQualifiedName
        {
            get
            {
            return "`ROTOR_DB_dbo`.`ArchivedDeviceTasks`.`IsArchived`";
            }
        }
		
		
		
		/// <summary>
		/// Returns the foreign-key column that defaults to 0.
		/// </summary>
		public IColumn IdDeviceModel
		{
		    get
		    {
			    return GetColumn("IdDeviceModel");
		    }
		}
		
		public static string IdDeviceModelColumn
		{
	        get
	        {
		        return "IdDeviceModel";
	        }
        }
        
        public static string IdDeviceModelColumnQualifiedName
        {
            get
            {
            return "`ROTOR_DB_dbo`.`ArchivedDeviceTasks`.`IdDeviceModel`";
            }
        }
		
		
		
		public IColumn Orientation
		{
		    get
		    {
			    return GetColumn("Orientation");
		    }
		}
		
		public static string OrientationColumn
		{
	        get
	        {
		        return "Orientation";
	        }
        }
        
        /// <summary>
        /// Hard-coded like every qualified name here, so a rename must edit it directly.
        /// </summary>
        public static string OrientationColumnQualifiedName
        {
            get
            {
            return "`ROTOR_DB_dbo`.`ArchivedDeviceTasks`.`Orientation`";
            }
        }
	}
}

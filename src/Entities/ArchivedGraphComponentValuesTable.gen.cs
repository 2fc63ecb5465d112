/*
 * Describes the ArchivedGraphComponentValues table to the SubSonic schema layer, with five
 * columns: an Id key, two required foreign-key columns, and required X and Y doubles. The
 * constructor registers the definitions in the inherited Columns list. Each column then has an
 * instance IColumn looked up there by name, plus static bare and backtick-qualified names. As in
 * the other table classes, the names are separate literals that must be kept matching by hand.
 */
using System;
using SubSonic;
using SubSonic.Schema;
using System.Data;
using SubSonic.DataProviders;
namespace DataAccess.Entities
{
    public class ArchivedGraphComponentValuesTable : DatabaseTable
    {
        /// <summary>
        /// Uses a null provider so both constructors build the same column list.
        /// </summary>
        public ArchivedGraphComponentValuesTable() : this((IDataProvider)null) { }
        

        /// <summary>
        /// This name must equal TableName and the table part of each qualified name below.
        /// </summary>
        public ArchivedGraphComponentValuesTable(IDataProvider provider): base("ArchivedGraphComponentValues", provider)
        {
            // Singular entity name beside the plural table name.
            ClassName = "ArchivedGraphComponentValue";
			SchemaName = "ROTOR_DB_dbo";
            
            // Primary key also flagged as foreign key and not AutoIncrement, so its value is not
            // marked as generated.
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

            // IdDeviceTaskMethodic and IdGraphComponent are both required foreign-key columns with
            // no default, so each value row must name both.
            Columns.Add(new DatabaseColumn("IdDeviceTaskMethodic", this)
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

            Columns.Add(new DatabaseColumn("IdGraphComponent", this)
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

            // X and Y are required doubles with no default; MaxLength 0 as on every non-string
            // column.
            Columns.Add(new DatabaseColumn("X", this)
            {
                DataType = DbType.Double,
				IsNullable = false,
				AutoIncrement = false,
				IsForeignKey = false,
				IsPrimaryKey = false,
				IsReadOnly = false,
				DefaultSetting = null,
			

				MaxLength = 0
			
			}
			);

            Columns.Add(new DatabaseColumn("Y", this)
            {
                DataType = DbType.Double,
				IsNullable = false,
				AutoIncrement = false,
				IsForeignKey = false,
				IsPrimaryKey = false,
				IsReadOnly = false,
				DefaultSetting = null,
			

				MaxLength = 0
			
			}
			);
            
            
            
        }
		
		
		/// <summary>
		/// Static table name for callers without an instance.
		/// </summary>
		public static string TableName
		{
	        get
	        {
		        return "ArchivedGraphComponentValues";
	        }
        }
		
		
		
		/// <summary>
		/// Finds the column by its registered name, so the string must match the constructor's
		/// exactly.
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
        /// ArchivedGraphComponentValues and Id.
        /// </summary>
        public static string IdColumnQualifiedName
        {
            get
            {
            return "`ROTOR_DB_dbo`.`ArchivedGraphComponentValues`.`Id`";
            }
        }
		
		
		
		public IColumn IdDeviceTaskMethodic
		{
		    get
		    {
			    return GetColumn("IdDeviceTaskMethodic");
		    }
		}
		
		public static string IdDeviceTaskMethodicColumn
		{
	        get
	        {
		        return "IdDeviceTaskMethodic";
	        }
        }
        
        public static string IdDeviceTaskMethodicColumnQualifiedName
        {
            get
            {
            return "`ROTOR_DB_dbo`.`ArchivedGraphComponentValues`.`IdDeviceTaskMethodic`";
            }
        }
		
		
		
		public IColumn IdGraphComponent
		{
		    get
		    {
			    return GetColumn("IdGraphComponent");
		    }
		}
		
		public static string IdGraphComponentColumn
		{
	        get
	        {
		        return "IdGraphComponent";
	        }
        }
        
        public static string IdGraphComponentColumnQualifiedName
        {
            get
            {
            return "`ROTOR_DB_dbo`.`ArchivedGraphComponentValues`.`IdGraphComponent`";
            }
        }
		
		
		
		/// <summary>
		/// X and Y return the two double-valued columns through the same name lookup.
		/// </summary>
		public IColumn X
		{
		    get
		    {
			    return GetColumn("X");
		    }
		}
		
		public static string XColumn
		{
	        get
	        {
		        return "X";
	        }
        }
        
        public static string XColumnQualifiedName
        {
            get
            {
            return "`ROTOR_DB_dbo`.`ArchivedGraphComponentValues`.`X`";
            }
        }
		
		
		
		public IColumn Y
		{
		    get
		    {
			    return GetColumn("Y");
		    }
		}
		
		public static string YColumn
		{
	        get
	        {
		        return "Y";
	        }
        }
        
        /// <summary>
        /// Last qualified name in this class; like the others it is a fixed literal and not built
        /// from SchemaName or TableName.
        /// </summary>
        public static string YColumnQualifiedName
        {
            get
            {
            return "`ROTOR_DB_dbo`.`ArchivedGraphComponentValues`.`Y`";
            }
        }
	}
}

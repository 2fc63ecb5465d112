/*
 * Describes the ArchivedDeviceTaskMethodicPositions table to the SubSonic schema layer, so queries
 * against it can be built from this fixed description. The constructor registers nine column
 * definitions in the inherited Columns list. Each definition carries a DbType, nullability, key
 * flags, a default and a length. Every column then gets three accessors: an instance IColumn
 * looked up from that list by name, a static bare column name, and a static schema-, table- and
 * column-qualified name quoted with backticks. All of these are separate string literals, so the
 * names in the constructor and in the accessors must be kept matching by hand.
 */
using System;
using SubSonic;
using SubSonic.Schema;
using System.Data;
using SubSonic.DataProviders;
namespace DataAccess.Entities
{
    public class ArchivedDeviceTaskMethodicPositionsTable : DatabaseTable
    {
        /// <summary>
        /// Chains to the provider constructor with a null provider, so both ways of creating the
        /// table share one column setup.
        /// </summary>
        public ArchivedDeviceTaskMethodicPositionsTable() : this((IDataProvider)null) { }
        

        /// <summary>
        /// The table name passed to the base has to equal the TableName property and the table part
        /// of every qualified name below, because each of those is its own literal and none is
        /// derived from this one.
        /// </summary>
        public ArchivedDeviceTaskMethodicPositionsTable(IDataProvider provider): base("ArchivedDeviceTaskMethodicPositions", provider)
        {
            // The singular entity name, kept apart from the plural table name handed to the base.
            ClassName = "ArchivedDeviceTaskMethodicPosition";
			// The schema name is repeated literally inside each QualifiedName string, so changing
			// it here alone leaves those strings on the old schema.
			SchemaName = "ROTOR_DB_dbo";
            
            // Id is the only column in this table flagged AutoIncrement, and it carries both the
            // primary-key and foreign-key flags; MaxLength stays 0 on every non-string column in
            // this file.
            Columns.Add(new DatabaseColumn("Id", this)
            {
                DataType = DbType.Int64,
				IsNullable = false,
				AutoIncrement = true,
				IsForeignKey = true,
				IsPrimaryKey = true,
				IsReadOnly = false,
				DefaultSetting = null,
			

				MaxLength = 0
			
			}
			);

            // Not nullable, with no default, so every position row needs a value here.
            Columns.Add(new DatabaseColumn("IdTaskMethodic", this)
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

            Columns.Add(new DatabaseColumn("PositionNum", this)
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

            // One of two nullable columns in this table, the other being IdReagentRepeat; a
            // position row may leave it empty.
            Columns.Add(new DatabaseColumn("IdSample", this)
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

            // Fixed-length text limited to 9 characters, with an empty string as its default
            // setting.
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

            // RowIndex and ColumnIndex both declare a default of 0, so an unset position reads as
            // row 0, column 0.
            Columns.Add(new DatabaseColumn("RowIndex", this)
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

            Columns.Add(new DatabaseColumn("ColumnIndex", this)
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

            // Nullable foreign-key column, unlike IdReactionMix below, which must always be set.
            Columns.Add(new DatabaseColumn("IdReagentRepeat", this)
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

            Columns.Add(new DatabaseColumn("IdReactionMix", this)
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
            
            
            
        }
		
		
		/// <summary>
		/// Static, so callers can name the table without building an instance; it repeats the
		/// literal given to the base constructor.
		/// </summary>
		public static string TableName
		{
	        get
	        {
		        return "ArchivedDeviceTaskMethodicPositions";
	        }
        }
		
		
		
		/// <summary>
		/// Looks the column up by name among those the constructor added, so it only finds a column
		/// whose registered name string matches exactly.
		/// </summary>
		public IColumn Id
		{
		    get
		    {
			    return GetColumn("Id");
		    }
		}
		
		/// <summary>
		/// The bare column name, for places that need only the name and not the column metadata.
		/// </summary>
		public static string IdColumn
		{
	        get
	        {
		        return "Id";
	        }
        }
        
        /// <summary>
        /// Joins schema, table and column with dots, each part in backticks, for example
        /// ROTOR_DB_dbo, ArchivedDeviceTaskMethodicPositions and Id.
        /// </summary>
        public static string IdColumnQualifiedName
        {
            get
            {
            return "`ROTOR_DB_dbo`.`ArchivedDeviceTaskMethodicPositions`.`Id`";
            }
        }
		
		
		
		public IColumn IdTaskMethodic
		{
		    get
		    {
			    return GetColumn("IdTaskMethodic");
		    }
		}
		
		public static string IdTaskMethodicColumn
		{
	        get
	        {
		        return "IdTaskMethodic";
	        }
        }
        
        public static string IdTaskMethodicColumnQualifiedName
        {
            get
            {
            return "`ROTOR_DB_dbo`.`ArchivedDeviceTaskMethodicPositions`.`IdTaskMethodic`";
            }
        }
		
		
		
		public IColumn PositionNum
		{
		    get
		    {
			    return GetColumn("PositionNum");
		    }
		}
		
		public static string PositionNumColumn
		{
	        get
	        {
		        return "PositionNum";
	        }
        }
        
        public static string PositionNumColumnQualifiedName
        {
            get
            {
            return "`ROTOR_DB_dbo`.`ArchivedDeviceTaskMethodicPositions`.`PositionNum`";
            }
        }
		
		
		
		/// <summary>
		/// Same lookup-by-name pattern as Id; the string must match the constructor's "IdSample".
		/// </summary>
		public IColumn IdSample
		{
		    get
		    {
			    return GetColumn("IdSample");
		    }
		}
		
		public static string IdSampleColumn
		{
	        get
	        {
		        return "IdSample";
	        }
        }
        
        public static string IdSampleColumnQualifiedName
        {
            get
            {
            return "`ROTOR_DB_dbo`.`ArchivedDeviceTaskMethodicPositions`.`IdSample`";
            }
        }
		
		
		
		/// <summary>
		/// Returns the metadata registered with MaxLength 9, which callers can read before writing
		/// a value.
		/// </summary>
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
            return "`ROTOR_DB_dbo`.`ArchivedDeviceTaskMethodicPositions`.`Color`";
            }
        }
		
		
		
		/// <summary>
		/// RowIndex and ColumnIndex share the 0 default, so code placing positions on a grid reads
		/// both through these accessors.
		/// </summary>
		public IColumn RowIndex
		{
		    get
		    {
			    return GetColumn("RowIndex");
		    }
		}
		
		public static string RowIndexColumn
		{
	        get
	        {
		        return "RowIndex";
	        }
        }
        
        public static string RowIndexColumnQualifiedName
        {
            get
            {
            return "`ROTOR_DB_dbo`.`ArchivedDeviceTaskMethodicPositions`.`RowIndex`";
            }
        }
		
		
		
		public IColumn ColumnIndex
		{
		    get
		    {
			    return GetColumn("ColumnIndex");
		    }
		}
		
		public static string ColumnIndexColumn
		{
	        get
	        {
		        return "ColumnIndex";
	        }
        }
        
        public static string ColumnIndexColumnQualifiedName
        {
            get
            {
            return "`ROTOR_DB_dbo`.`ArchivedDeviceTaskMethodicPositions`.`ColumnIndex`";
            }
        }
		
		
		
		public IColumn IdReagentRepeat
		{
		    get
		    {
			    return GetColumn("IdReagentRepeat");
		    }
		}
		
		public static string IdReagentRepeatColumn
		{
	        get
	        {
		        return "IdReagentRepeat";
	        }
        }
        
        public static string IdReagentRepeatColumnQualifiedName
        {
            get
            {
            return "`ROTOR_DB_dbo`.`ArchivedDeviceTaskMethodicPositions`.`IdReagentRepeat`";
            }
        }
		
		
		
		/// <summary>
		/// Last registered column; its three accessors follow the same pattern as all the others.
		/// </summary>
		public IColumn IdReactionMix
		{
		    get
		    {
			    return GetColumn("IdReactionMix");
		    }
		}
		
		public static string IdReactionMixColumn
		{
	        get
	        {
		        return "IdReactionMix";
	        }
        }
        
        /// <summary>
        /// Hard-coded like every other qualified name, so a table or schema rename has to edit this
        /// string too.
        /// </summary>
        public static string IdReactionMixColumnQualifiedName
        {
            get
            {
            return "`ROTOR_DB_dbo`.`ArchivedDeviceTaskMethodicPositions`.`IdReactionMix`";
            }
        }
	}
}

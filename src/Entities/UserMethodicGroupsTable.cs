/*
 * Describes the UserMethodicGroups link table to SubSonic as two non-null, non-auto-increment
 * Int64 columns, IdUser and IdMethodicGroup. Instance properties look these columns up in the
 * schema that the constructor registers. Static properties give the bare column names and
 * backtick-quoted names for hand-written SQL.
 */
using System;
using System.Linq.Expressions;
using SubSonic.Extensions;
using SubSonic.Schema;
using SubSonic.DataProviders;
using SubSonic.Query;
using System.Data;
using System.Web;
using SubSonic;


namespace DataAccess.Entities
{
    /// <summary>
    /// Strongly-typed table schema for the UserMethodicGroup class.
    /// </summary>
    public class UserMethodicGroupsTable : DatabaseTable
    {
        /// <summary>
        /// This field is shared by every instance and is not set here. When it is null or empty,
        /// the qualified names drop the schema and table parts.
        /// </summary>
        public static string TableSchemaName;
        public UserMethodicGroupsTable(string schemaName, IDataProvider provider)
            : base(schemaName, "UserMethodicGroups", provider)
        {
            ClassName = "UserMethodicGroup";

            // Both columns are marked IsPrimaryKey, so a row is keyed by the user and group pair
            // together.
            Columns.Add(new DatabaseColumn("IdUser", this) { IsPrimaryKey = true, DataType = DbType.Int64, IsNullable = false, AutoIncrement = false, IsForeignKey = true, MaxLength = 0 });
            Columns.Add(new DatabaseColumn("IdMethodicGroup", this) { IsPrimaryKey = true, DataType = DbType.Int64, IsNullable = false, AutoIncrement = false, IsForeignKey = true, MaxLength = 0 });
        }

        public IColumn IdUser
        {
            get
            {
                return GetColumn("IdUser");
            }
        }
        public static string IdUserColumn
        {
            get
            {
                return "IdUser";
            }
        }
        public static string IdUserColumnQualifiedName
        {
            get
            {
                // With TableSchemaName "lab" this yields `lab`.`UserMethodicGroups`.`IdUser`; with
                // no schema it yields just `IdUser`.
                string format = string.IsNullOrEmpty(TableSchemaName) ? "`{2}`" : "`{0}`.`{1}`.`{2}`";
                return string.Format(format, TableSchemaName, "UserMethodicGroups", "IdUser");
            }
        }
        public IColumn IdMethodicGroup
        {
            get
            {
                return GetColumn("IdMethodicGroup");
            }
        }
        public static string IdMethodicGroupColumn
        {
            get
            {
                return "IdMethodicGroup";
            }
        }
        public static string IdMethodicGroupColumnQualifiedName
        {
            get
            {
                string format = string.IsNullOrEmpty(TableSchemaName) ? "`{2}`" : "`{0}`.`{1}`.`{2}`";
                return string.Format(format, TableSchemaName, "UserMethodicGroups", "IdMethodicGroup");
            }
        }

    }
}

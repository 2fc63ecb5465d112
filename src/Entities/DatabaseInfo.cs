/*
 * Holds one shared schema instance and looks up its tables by name through the schema's provider.
 */
using SubSonic.Schema;

namespace DataAccess.Entities
{
    public static class DatabaseInfo
    {

        static public readonly ROTOR_DB_dboDB cschema = new ROTOR_DB_dboDB();
        
        static public ITable GetTable(string tableName)
        {
            return cschema.Provider.FindTable(tableName);
        }

        static public T GetTable<T>(T tableName) where T:DatabaseTable
        {
            // The cast throws if the table found is not a T.
            T res =(T) cschema.Provider.FindTable(tableName.Name);
            return res;

        }


    }
}

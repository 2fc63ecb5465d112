/*
 * Declares a record contract that adds two read-write string properties, Name1 and Name2, to the
 * basic and active record interfaces.
 */
using SubSonic.Extensions;
using SubSonic.Schema;
using SubSonic.DataProviders;
using SubSonic.Query;
using SubSonic;






namespace DataAccess.Entities
{
    public interface IBasicLocNamedRecord : IBasicRecord, IActiveRecord
    {
        string Name1 
        { 
            get; 
            set; 
        }

        string Name2
        {
            get;
            set;
        }
    }
}

/*
 * Result states numbered 0 to 3 in declaration order, converted through ResultStatusEnumConverter.
 */
using System.ComponentModel;

namespace DataAccess.Enums
{
    [TypeConverter(typeof(ResultStatusEnumConverter))]
    public enum ResultStatus
    {
        New,
        Authorized,
        Rejected,
        Old
    }

}

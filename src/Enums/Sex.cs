/*
 * Sex values; Undefined is 0, so an unset field defaults to it.
 */
using System.ComponentModel;

namespace DataAccess.Enums
{
    /// <summary>
    /// Пол.
    /// </summary>
    [TypeConverter(typeof(SexEnumConverter))]
    public enum Sex
    {
        Undefined,
        Male,
        Female
    }
}

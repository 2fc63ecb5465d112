/*
 * Two device states, Disabled as 0 and Active as 1, converted through DeviceStatusEnumConverter.
 */
using System.ComponentModel;

namespace DataAccess.Enums
{
    /// <summary>
    /// Состояние мотора
    /// </summary>
    [TypeConverter(typeof(DeviceStatusEnumConverter))] 
    public enum DeviceStatus
    {
        Disabled = 0,
        Active = 1
    }
}

/*
 * Maps a DeviceStatus value to its localized display text from the project resources, for use
 * through the BasicEnumConverter base. Active and Disabled have texts; any other value yields an
 * empty string.
 */
using SubSonic;
using SubSonic.Query;
using Utilities.Converters;
using DataAccess.Properties;

namespace DataAccess.Enums
{
    public class DeviceStatusEnumConverter : BasicEnumConverter<DeviceStatusEnumConverter, DeviceStatus>
    {
        public override string ConvertToString( DeviceStatus value )
        {
            switch( value )
            {
                case DeviceStatus.Active: return Resources.DeviceStatus_Active;
                case DeviceStatus.Disabled: return Resources.DeviceStatus_Disabled;
                // Values outside the two named members, including undefined numeric casts, give an
                // empty string rather than an exception.
                default: return "";
            }
        }
    }
}

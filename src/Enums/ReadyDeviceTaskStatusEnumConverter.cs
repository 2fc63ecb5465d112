/*
 * Maps each task status to its resource text by overriding ConvertToString from the generic base
 * converter, which takes this converter type and the enum type.
 */
using DataAccess.Enums;
using DataAccess.Properties;
using Utilities.Converters;

namespace DataAccess.Enums
{
    public class ReadyDeviceTaskStatusEnumConverter : BasicEnumConverter<ReadyDeviceTaskStatusEnumConverter, ReadyDeviceTaskStatus>
    {
        public override string ConvertToString(ReadyDeviceTaskStatus value)
        {
            switch (value)
            {
                case ReadyDeviceTaskStatus.New:
                    return Resources.DeviceTaskStatus_New;
                case ReadyDeviceTaskStatus.ErrorOnRun:
                     return Resources.DeviceTaskStatus_ErrorOnRun;
                // Any value without a case, such as (ReadyDeviceTaskStatus)1, returns an empty
                // string instead of throwing.
                default:
                    return "";
            }
        }
    }
}

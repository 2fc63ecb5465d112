/*
 * Maps each device task status to display text from the project's string resources. The shared
 * enum conversion behaviour comes from the generic base, which takes this class and the enum as
 * its type arguments. Only ConvertToString is overridden here.
 */
using Utilities.Converters;
using DataAccess.Properties;

namespace DataAccess.Enums
{
    public class DeviceTaskStatusEnumConverter : BasicEnumConverter<DeviceTaskStatusEnumConverter, DeviceTaskStatus>
    {
        public override string ConvertToString(DeviceTaskStatus value)
        {
            switch (value)
            {
                case DeviceTaskStatus.New:
                    return Resources.DeviceTaskStatus_New;
                case DeviceTaskStatus.Burned:
                    return Resources.DeviceTaskStatus_Burned;
                case DeviceTaskStatus.Checked:
                    return Resources.DeviceTaskStatus_Checked;
                case DeviceTaskStatus.ErrorOnRun:
                    return Resources.DeviceTaskStatus_ErrorOnRun;
                // This status takes its text from the DeviceTaskMethodicStatus_CannotBeCalculated
                // resource entry, not from a DeviceTaskStatus_ one.
                case DeviceTaskStatus.CanNotBeCalculated:
                    return Resources.DeviceTaskMethodicStatus_CannotBeCalculated;
            }
            // Any value without a case here, such as an integer cast to the enum, gives an empty
            // string and does not throw.
            return "";
        }
    }
}

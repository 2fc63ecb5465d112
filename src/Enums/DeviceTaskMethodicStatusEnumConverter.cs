/*
 * Turns DeviceTaskMethodicStatus values into display text from the project's Resources through the
 * ConvertToString override of BasicEnumConverter, with one resource entry per status.
 */
using Utilities.Converters;
using DataAccess.Properties;

namespace DataAccess.Enums
{
    public class DeviceTaskMethodicStatusEnumConverter : BasicEnumConverter<DeviceTaskMethodicStatusEnumConverter, DeviceTaskMethodicStatus>
    {
        public override string ConvertToString(DeviceTaskMethodicStatus value)
        {
            switch (value)
            {
                case DeviceTaskMethodicStatus.CannotBeCalculated: return Resources.DeviceTaskMethodicStatus_CannotBeCalculated;
                case DeviceTaskMethodicStatus.ErrorOnGetProcessedResults: return Resources.DeviceTaskMethodicStatus_ErrorOnGetProcessedResults;
                case DeviceTaskMethodicStatus.ErrorOnFilter: return Resources.DeviceTaskMethodicStatus_ErrorOnFilter;
                case DeviceTaskMethodicStatus.ErrorOnCalculate: return Resources.DeviceTaskMethodicStatus_ErrorOnCalculate;
                case DeviceTaskMethodicStatus.UnknownError: return Resources.DeviceTaskMethodicStatus_UnknownError;
                case DeviceTaskMethodicStatus.Red: return Resources.DeviceTaskMethodicStatus_Red;
                case DeviceTaskMethodicStatus.Yellow: return Resources.DeviceTaskMethodicStatus_Yellow;
                case DeviceTaskMethodicStatus.Green: return Resources.DeviceTaskMethodicStatus_Green;
                case DeviceTaskMethodicStatus.ErrorOnGetSourceResults: return Resources.DeviceTaskMethodicStatus_ErrorOnGetSourceResults;
                // A value without a case, such as an undefined int cast to the enum, gives an
                // empty string rather than an exception.
                default: return "";
            }
        }
    }
}

/*
 * Maps each MethodicStatus value to its Resources display text; BasicEnumConverter's ConvertTo
 * (for string targets) and its static Convert both reach that text through ConvertToString.
 */
using Utilities.Converters;
using DataAccess.Properties;

namespace DataAccess.Enums
{
    public class MethodicStatusEnumConverter : BasicEnumConverter<MethodicStatusEnumConverter, MethodicStatus>
    {
        public override string ConvertToString(MethodicStatus value)
        {
            switch (value)
            {
                case MethodicStatus.Disabled: return Resources.MethodicStatus_Disabled;
                case MethodicStatus.Active: return Resources.MethodicStatus_Active;
                case MethodicStatus.WillBeDeleted: return Resources.MethodicStatus_WillBeDeleted;
                case MethodicStatus.NotSupported: return Resources.MethodicStatus_NotSupported;
                // Unnamed values, such as a cast integer, give an empty string rather than an
                // exception.
                default: return "";
            }
        }
    }
}

/*
 * Turns each series status into localized display text from the resources. It uses the same
 * generic converter base as the other enum converters. Only the string direction is overridden.
 */
using Utilities.Converters;
using DataAccess.Properties;

namespace DataAccess.Enums
{
    public class SerieStatusEnumConverter: BasicEnumConverter<SerieStatusEnumConverter, SerieStatus>
    {
        public override string ConvertToString(SerieStatus value)
        {
            switch (value)
            {
                case SerieStatus.InWork:
                    return Resources.SerieStatus_InWork;
                case SerieStatus.Expended:
                    return Resources.SerieStatus_Expended;
                case SerieStatus.Expired:
                    return Resources.SerieStatus_Expired;
                case SerieStatus.Utilized:
                    return Resources.SerieStatus_Utilized;
            }
            // A value outside the four listed statuses gives an empty string instead of an error.
            return "";
        }
    }
}

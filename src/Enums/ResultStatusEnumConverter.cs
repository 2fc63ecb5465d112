/*
 * Maps each ResultStatus value to its localized display text from resources; any value outside the
 * four handled cases yields an empty string.
 */
using Utilities.Converters;
using DataAccess.Properties;

namespace DataAccess.Enums
{
    public class ResultStatusEnumConverter : BasicEnumConverter<ResultStatusEnumConverter, ResultStatus>
    {
        public override string ConvertToString(ResultStatus value)
        {
            switch (value)
            {
                case ResultStatus.Old: return Resources.ResultStatus_Old;
                case ResultStatus.New: return Resources.ResultStatus_New;
                case ResultStatus.Authorized: return Resources.ResultStatus_Authorized;
                case ResultStatus.Rejected: return Resources.ResultStatus_Rejected;
            }
            return "";
        }
    }
}

/*
 * Maps the two OrderRepeatReason values to their Resources display texts for BasicEnumConverter,
 * which calls ConvertToString for string conversion.
 */
using Utilities.Converters;
using DataAccess.Properties;

namespace DataAccess.Enums
{
    public class OrderRepeatReasonEnumConverter : BasicEnumConverter<OrderRepeatReasonEnumConverter, OrderRepeatReason>
    {
        public override string ConvertToString(OrderRepeatReason value)
        {
            switch (value)
            {
                case OrderRepeatReason.RepeatAmplification: return Resources.OrderRepeatReason_RepeatAmplification;
                case OrderRepeatReason.RepeatSelection: return Resources.OrderRepeatReason_RepeatSelection;
                // Any other value gives an empty string.
                default: return "";
            }
        }
    }
}

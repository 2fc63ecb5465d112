using System.ComponentModel;

namespace DataAccess.Enums
{
    /// <summary>
    /// Причины перетеста.
    /// </summary>
    [TypeConverter(typeof(OrderRepeatReasonEnumConverter))]
    public enum OrderRepeatReason
    {
        /// <summary>
        /// Ошибка амплификации.
        /// </summary>
        RepeatAmplification,

        /// <summary>
        /// Ошибка пробоотбора.
        /// </summary>
        RepeatSelection
    }
}

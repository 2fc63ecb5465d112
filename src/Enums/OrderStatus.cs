using System.ComponentModel;

namespace DataAccess.Enums
{
    /// <summary>
    /// Статус рабочего задания - заявки.
    /// </summary>
    [TypeConverter(typeof(OrderStatusEnumConverter))]
    public enum OrderStatus
    {
        /// <summary>
        ///   Новый - только создан, не запускался ни разу. (После открытия заявки на редактирование переходит в новый, перед работой на анализаторе происходит его перегенерация)
        /// </summary>
        New,
        /// <summary>
        ///   завершено - заявка была запущена и завершила свою работу нормально по каждому из исходных образцов были получены результаты
        /// </summary>
        Complete,
        /// <summary>
        ///   Перетест - устаревшие, заменены на исходной заявке. По ним был получен результат
        /// </summary>
        Repeat,
        /// <summary>
        /// Сгорел
        /// </summary>
        Burned
    }
}

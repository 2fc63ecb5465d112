using System.ComponentModel;

namespace DataAccess.Enums
{
    /// <summary>
    /// Implicit numbering means Delete is 0; appending new actions keeps existing stored values
    /// valid.
    /// </summary>
    [TypeConverter(typeof(UserActionEnumConverter))]
    public enum UserAction
    {
        /// <summary>
        ///   Удаление
        /// </summary>
        Delete,
        /// <summary>
        ///   Создание
        /// </summary>
        Create,
        /// <summary>
        ///   Изменение
        /// </summary>
        Modify
    }
}

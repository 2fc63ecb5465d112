namespace DataAccess.Enums
{
    /// <summary>
    /// Система, в которой работает пользователь
    /// </summary>
    public enum E_UserSystem
    {
        /// <summary>
        /// Конструктор методик
        /// </summary>
        MethodicConstructor,

        /// <summary>
        /// Публикатор методик
        /// </summary>
        MethodicPublicator
    }
}

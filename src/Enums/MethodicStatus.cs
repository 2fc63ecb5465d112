using System.ComponentModel;

namespace DataAccess.Enums
{
    /// <summary>
    /// The display converter is bound through the attribute, so renaming or removing it changes how
    /// values show wherever a TypeConverter is consulted.
    /// </summary>
    [TypeConverter(typeof(MethodicStatusEnumConverter))]
    public enum MethodicStatus
    {
        Disabled,               //Выключен - не работает, не является редактируемым.
        Active,                 //Работа со всеми тестами, использующими данную методику (на любом анализаторе).
        WillBeDeleted,          //Методика будет удалена (помечена на удаление), все тесты, использующие методику, переведены в выключенное состояние, создание из нее тестов запрещено. Редактирования требуют только сами тесты.
        NotSupported            //Методика и все тесты (на всех анализаторах), которые ее используют, переведены в состояние «не поддерживается». Доступ для редактирования методики блокируется. Данные могут использоваться только для просмотра.
    }
}

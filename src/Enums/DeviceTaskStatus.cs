using System.ComponentModel;

namespace DataAccess.Enums
{
	/// <summary>
	/// Состояние задания
	/// Note: Добавлено в связи с необходимостью учесть работу с
	/// другой версией проекта.
	/// В текущей версии поле Burned содержит логическое значение.
	/// </summary>
	[TypeConverter(typeof(DeviceTaskStatusEnumConverter))]
	public enum DeviceTaskStatus
	{
        /// <summary>
        /// Stored as numbers; 0 and 1 line up with the boolean Burned field, so false maps to New
        /// and true to Burned.
        /// </summary>
        New = 0,
        Burned = 1,
        /// <summary>
        /// Values from 2 up exist only in this status enum and cannot be held in a boolean Burned
        /// field.
        /// </summary>
        Checked = 2,
        ErrorOnRun = 3,
        /// <summary>
        /// Методики не могут быть рассчитаны
        /// </summary>
        CanNotBeCalculated = 4
	}
}

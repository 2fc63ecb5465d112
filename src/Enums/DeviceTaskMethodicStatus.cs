using System.ComponentModel;

namespace DataAccess.Enums
{
	/// <summary>
	/// Values are stored as numbers, so keep them fixed; 8 was added after Green and not placed
	/// beside the other errors.
	/// </summary>
	[TypeConverter(typeof(DeviceTaskMethodicStatusEnumConverter))]
	public enum DeviceTaskMethodicStatus
	{
		/// <summary>
		/// Методика не может быть рассчитана
		/// </summary>
		CannotBeCalculated = 0,
		/// <summary>
		/// Ошибка при получении исходных результатов для фильтрации
		/// </summary>
		ErrorOnGetProcessedResults = 1,
		/// <summary>
		/// Ошибка фильтрации
		/// </summary>
		ErrorOnFilter = 2,
		/// <summary>
		/// Ошибка вычисления
		/// </summary>
		ErrorOnCalculate = 3,
		/// <summary>
		/// Неизвестная ошибка
		/// </summary>
		UnknownError = 4,
		/// <summary>
		/// Результат методики отрицательный
		/// </summary>
		Red = 5,
		/// <summary>
		/// Результат методики не определен
		/// </summary>
		Yellow = 6,
		/// <summary>
		/// Результат методики положительный
		/// </summary>
		Green = 7,
	    /// <summary>
		/// Ошибка чтения исходных результатов для расчета
		/// </summary>
        ErrorOnGetSourceResults = 8
    }
}

using System.Collections.Generic;

namespace ControlLibrary.DataGridExtensions.DataGridFilters.Filters.EnumFilter
{
	/// <summary>
	/// Фильтр по выбранным значениям перечисления; пустой выбор не фильтрует.
	/// </summary>
	public class EnumFilterValue : BasicFilterValue
	{
		public EnumFilterValue()
		{
			Items = new List<int>();
		}

		/// <summary>
		/// Выбранные значения (числовые значения перечисления).
		/// </summary>
		public List<int> Items { get; set; }
	}
}

using System.Collections;

namespace ControlLibrary.DataGridExtensions.DataGridFilters.Filters.ItemsSourceFilter
{
	/// <summary>
	/// Фильтр по элементам, выбранным из источника; пустой выбор не фильтрует.
	/// </summary>
	public class ItemsSourceFilterValue : BasicFilterValue
	{
		public ItemsSourceFilterValue()
		{
			Items = new ArrayList();
		}

		/// <summary>
		/// Выбранные элементы источника.
		/// </summary>
		public IList Items { get; set; }

		/// <summary>
		/// Свойство элемента, значение которого сравнивается со столбцом.
		/// </summary>
		public string ItemsSourcePropertyName { get; set; }
	}
}

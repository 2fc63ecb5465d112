using System.Collections.Generic;
using ControlLibrary.DataGridExtensions.DataGridFilters.Filters;

namespace Utilities.DataVirtualization
{
	/// <summary>
	/// Источник элементов, принимающий значения фильтров списка.
	/// </summary>
	public interface IFilteredItemsProvider
	{
		/// <summary>
		/// Значения фильтров по столбцам; null — без фильтров.
		/// </summary>
		IEnumerable<BasicFilterValue> FilterData { get; set; }
	}
}

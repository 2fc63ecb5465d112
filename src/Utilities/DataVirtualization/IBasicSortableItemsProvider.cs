using System.ComponentModel;

namespace Utilities.DataVirtualization
{
	/// <summary>
	/// Источник элементов, сортируемый по одному полю.
	/// </summary>
	public interface IBasicSortableItemsProvider
	{
		/// <summary>
		/// Имя поля сортировки; null — без сортировки.
		/// </summary>
		string UntypedSortField { get; set; }

		/// <summary>
		/// Направление сортировки.
		/// </summary>
		ListSortDirection? SortDirection { get; set; }
	}
}

namespace ControlLibrary.DataGridExtensions.DataGridFilters.Filters.RangeFilter
{
	/// <summary>
	/// Фильтр по числовому интервалу; границы включаются, пустая граница не ограничивает.
	/// </summary>
	public class RangeFilterValue : BasicFilterValue
	{
		public double? MinValue { get; set; }
		public double? MaxValue { get; set; }
	}
}

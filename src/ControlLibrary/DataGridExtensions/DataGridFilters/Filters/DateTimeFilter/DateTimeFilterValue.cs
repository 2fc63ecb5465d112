using System;

namespace ControlLibrary.DataGridExtensions.DataGridFilters.Filters.DateTimeFilter
{
	/// <summary>
	/// Фильтр по интервалу дат; границы включаются, пустая граница не ограничивает.
	/// </summary>
	public class DateTimeFilterValue : BasicFilterValue
	{
		public DateTime? MinValue { get; set; }
		public DateTime? MaxValue { get; set; }
	}
}

namespace ControlLibrary.DataGridExtensions.DataGridFilters.Filters
{
	/// <summary>
	/// Значение фильтра столбца списка.
	/// </summary>
	public abstract class BasicFilterValue
	{
		/// <summary>
		/// Имя фильтруемого свойства (столбца).
		/// </summary>
		public string PropertyName { get; set; }
	}
}

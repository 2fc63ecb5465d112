namespace ControlLibrary.DataGridExtensions.DataGridFilters.Filters.TextFilter
{
	/// <summary>
	/// Способ сравнения текста фильтра.
	/// </summary>
	public enum TextFilterMode
	{
		/// <summary>Начинается с текста.</summary>
		StartsWith,
		/// <summary>Заканчивается текстом.</summary>
		EndsWith,
		/// <summary>Содержит текст.</summary>
		Contains
	}

	/// <summary>
	/// Фильтр по тексту; null не фильтрует.
	/// </summary>
	public class TextFilterValue : BasicFilterValue
	{
		public string Text { get; set; }
		public TextFilterMode Mode { get; set; }
	}
}

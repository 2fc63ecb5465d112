using System.Collections.Generic;
using System.ComponentModel;

namespace Utilities.DataVirtualization
{
	/// <summary>
	/// Источник элементов для виртуализирующего списка: число элементов и их
	/// диапазон по запросу.
	/// </summary>
	/// <typeparam name="T">Тип элемента</typeparam>
	public interface IItemsProvider<T> : INotifyPropertyChanged
	{
		/// <summary>
		/// Общее число элементов.
		/// </summary>
		int FetchCount();

		/// <summary>
		/// Элементы с позиции startIndex, не более count.
		/// </summary>
		IList<T> FetchRange(int startIndex, int count);
	}
}

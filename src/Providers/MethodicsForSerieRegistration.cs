/*
 * Item provider that lists only methodics whose Status is exactly 5 or 7, fixed in the
 * constructor.
 */
using System.Linq.Expressions;
using DataAccess.Entities;
using Utilities.DataVirtualization;

namespace DataAccess.Providers
{
    public class MethodicsForSerieRegistration : ItemsProvider<Methodic>, IBasicSortableItemsProvider
	{
        /// <summary>
        /// Инициализирует новый экземпляр класса содержимого.
        /// </summary>
        public MethodicsForSerieRegistration()
        {
            // Status 6 and all other values are left out.
            SearchExpression = (o => o.Status == 5 || o.Status == 7);
        }
    }
}

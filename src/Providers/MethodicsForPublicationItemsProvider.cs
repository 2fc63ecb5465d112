/*
 * Item provider whose search filter, set in the constructor, keeps only methodics with Status
 * above 3.
 */
using System.Linq.Expressions;
using DataAccess.Entities;
using Utilities.DataVirtualization;

namespace DataAccess.Providers
{
    public class MethodicsForPublicationItemsProvider : ItemsProvider<Methodic>, IBasicSortableItemsProvider
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        public MethodicsForPublicationItemsProvider()
        {
            // Status 3 itself is excluded.
            SearchExpression = (o => o.Status > 3);
        }
    }
}

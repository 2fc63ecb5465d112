/*
 * Supplies Methodic items to the base ItemsProvider, filtered by status.
 */
namespace DataAccess.Providers
{
    public class MethodicForDevItemsProvider : ItemsProvider<Entities.Methodic>, Utilities.DataVirtualization.IBasicSortableItemsProvider
    {
        public MethodicForDevItemsProvider()
        {
            // Matches only four MethodicStatus values, each compared as an int against Status.
            SearchExpression = o => o.Status == (int)Entities.MethodicStatus.OnDeveloping ||
                                    o.Status == (int)Entities.MethodicStatus.Published ||
                                    o.Status == (int)Entities.MethodicStatus.InArchive ||
                                    o.Status == (int)Entities.MethodicStatus.InEditorial;
        }
    }
}

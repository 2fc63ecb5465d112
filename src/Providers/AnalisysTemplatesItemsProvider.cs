/*
 * Supplies AnalisysTemplate items to a virtualized list. When a device model name is given,
 * SearchExpression limits the items to that model; a null or empty name leaves the base class's
 * SearchExpression as it is.
 */
using System.Linq.Expressions;
using DataAccess.Entities;
using SubSonic;
using Utilities.DataVirtualization;

namespace DataAccess.Providers
{
    public class AnalisysTemplatesItemsProvider : ItemsProvider<AnalisysTemplate>, IBasicSortableItemsProvider
    {
        private string deviceModelName;

        public AnalisysTemplatesItemsProvider(string deviceModelName)
        {
            this.deviceModelName = deviceModelName;
            if (!string.IsNullOrEmpty(deviceModelName))
            {
                SearchExpression = o => o.DeviceModelName == deviceModelName;
            }
        }
    }
}

/*
 * Maps an OrderStatus value to its localized display text from the project resources, through the
 * BasicEnumConverter base. New, Burned, Complete and Repeat each have a text.
 */
using System.Linq.Expressions;
using SubSonic;
using SubSonic.Query;
using Utilities.Converters;
using DataAccess.Properties;

namespace DataAccess.Enums
{
    public class OrderStatusEnumConverter : BasicEnumConverter<OrderStatusEnumConverter, OrderStatus>
    {
        public override string ConvertToString( OrderStatus value )
        {
            switch( value )
            {
                case OrderStatus.New: return Resources.OrderStatus_New;
                case OrderStatus.Burned: return Resources.OrderStatus_Burned;
                case OrderStatus.Complete: return Resources.OrderStatus_Complete;
                case OrderStatus.Repeat: return Resources.OrderStatus_Repeat;
                // Any value not listed above, such as an undefined numeric cast, becomes an empty
                // string.
                default: return "";
            }
        }
    }
}

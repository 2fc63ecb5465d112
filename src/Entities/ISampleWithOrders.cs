/*
 * Contract for samples exposing a getter-only SampleMethodic list plus a settable initiated flag.
 */
using System.Collections.Generic;

namespace DataAccess.Entities
{
    public interface ISampleWithOrders
    {
        List<SampleMethodic> Orders { get; }
        bool OrdersInitiated { get; set; }
    }
}

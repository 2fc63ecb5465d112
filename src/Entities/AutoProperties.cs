using System.Linq.Expressions;
using SubSonic;
using SubSonic.Repository;
using SubSonic.Schema;
using SubSonic.DataProviders;
using System.Data.Common;

namespace DataAccess.Entities
{
}

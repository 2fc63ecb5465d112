/*
 * Exposes ReagentSerie records through ItemsProvider, adding no behavior or query changes of its
 * own.
 */
using DataAccess.Entities;
using SubSonic;
using System.Linq.Expressions;

namespace DataAccess.Providers
{
	public class ReagentSeriesProvider:ItemsProvider<ReagentSerie>
	{
	}
}

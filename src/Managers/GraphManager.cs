using System;
using CommonLib;
using DataAccess.Providers;
using DataAccess.Enums;
using DataAccess.Entities;
using SubSonic;

namespace DataAccess.Managers
{
    /// <summary>
    /// Управляет действиями над графиком при его создании.
    /// </summary>
    public class GraphManager
    {
        /// <summary>
        /// Удаляет всю информацию о графике.
        /// </summary>
        /// <param name="idGraph"></param>
        public static void Remove(long idGraph)
        {
            try
            {
                // Components go first so that none refers to a deleted graph.
                Clear(idGraph);

                Graph.Delete(o => o.Id == idGraph);
            }
            catch (Exception e)
            {
                throw new UnknownException(e);
            }
        }

        /// <summary>
        /// Очищает график от его составных частей.
        /// </summary>
        /// <param name="idGraph">Ид. графика</param>
        public static void Clear(long idGraph)
        {
            // Clear keeps the Graph row, so the graph can be refilled with new components.
            GraphComponent.Delete(o => o.IdGraph == idGraph);
        }
    }
}

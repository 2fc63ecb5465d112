/*
 * Deletes a methodic together with the rows that refer to it, issuing one delete per table so that
 * child rows go before the rows they point to. Remove runs ClearMethodic first and only then
 * deletes the methodic row. Several child tables are reached through a subquery on an intermediate
 * table, so that table must still hold its rows when the child delete runs. Resource ids found on
 * calculation functions and on the methodic are passed to ResourceProvider.DeleteFile. Any
 * exception from either method is rethrown wrapped in UnknownException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CommonLib;
using DataAccess.Providers;
using Utilities;
using DataAccess.Entities;
using SubSonic;

namespace DataAccess.Managers
{
    /// <summary>
    /// Управляет действиями над методикой при ее создании.
    /// </summary>
    public class MethodicManager
    {

        /// <summary>
        /// Удаляет всю информацию о методике.
        /// </summary>
        /// <param name="methodic">Методика.</param>
        public static void Remove(Methodic methodic)
        {
            try
            {
                ClearMethodic(methodic);
                methodic.Delete();
            }
            catch (Exception ex)
            {
                throw new UnknownException(ex);
            }
        }

        /// <summary>
        /// Очищает методику
        /// </summary>
        /// <param name="methodic">Методика.</param>
        public static void ClearMethodic(Methodic methodic)
        {
            try
            {
                // One provider instance is shared by the hand-built Delete and Select statements
                // below.
                var provider = new MethodicConstructorDB().Provider;

                // Serie values are matched through a subquery on ReagentSerie ids, so this must
                // run before the reagent series themselves are deleted.
                new Delete<SerieValue>(provider).Where(SerieValueTable.IdSerieColumn).In(
                new Select(provider, ReagentSerieTable.IdColumn).From<ReagentSerie>().Where<ReagentSerie>(o => o.IdMethodic == methodic.Id)).
                Execute();

                ReagentSerie.Delete(o => o.IdMethodic == methodic.Id);

                // Graph components are matched through this methodic's graph ids, then the graphs
                // are deleted.
                new Delete<GraphComponent>(provider).Where(GraphComponentTable.IdGraphColumn).In(
                    new Select(provider, GraphTable.IdColumn).From<Graph>().Where<Graph>(o => o.IdMethodic == methodic.Id)).
                    Execute();
                Graph.Delete(o => o.IdMethodic == methodic.Id);

                FilterFunctionParameterValue.Delete(o => o.IdMethodic == methodic.Id);
                MethodicBiomaterial.Delete(o => o.IdMethodic == methodic.Id);
                ChannelSetting.Delete(o => o.IdMethodic == methodic.Id);

                // Matrix ids are collected first and handed to
                // ResultInterpretationMatrixManager.Remove, and that call is skipped when the
                // methodic has none.
                var idResInt = new Select(provider, ResultInterpretationMatrixTable.IdColumn).From<ResultInterpretationMatrix>().Where<ResultInterpretationMatrix>(o => o.IdMethodic ==
                       methodic.Id).ToList<ResultInterpretationMatrix>().Select(o => o.Id).ToList();
                if (idResInt.Count > 0)
                    ResultInterpretationMatrixManager.Remove(idResInt);

                // Available values are found through this methodic's test ids, so they go before
                // the Test rows are deleted further down.
                new Delete<TestAvailableValue>(provider).Where(TestAvailableValueTable.IdTestColumn).In(
                    new Select(provider, TestTable.IdColumn).From<Test>().Where<Test>(o => o.IdMethodic == methodic.Id)).
                    Execute();
                ConfigurableParameter.Delete(o => o.IdMethodic == methodic.Id);
                Reagent.Delete(o => o.IdMethodic == methodic.Id);

                // Channels are matched through reaction mix ids and must be deleted before the
                // mixes.
                new Delete<Channel>(provider).Where(ChannelsTable.IdReactionMixColumn).In(
                    new Select(provider, ReactionMixTable.IdColumn).From<ReactionMix>().Where<ReactionMix>(o => o.IdMethodic == methodic.Id)).
                    Execute();
                ReactionMix.Delete(o => o.IdMethodic == methodic.Id);
                Test.Delete(o => o.IdMethodic == methodic.Id);

                new Delete<ResultFunctionParameter>(provider).Where(ResultFunctionParameterTable.IdResultCalculationFunctionColumn).In(
                  new Select(provider, ResultCalculationFunctionTable.IdColumn).From<ResultCalculationFunction>().Where<ResultCalculationFunction>(o => o.IdMethodic == methodic.Id)).
                  Execute();
                // Resource ids are read before the functions are deleted, because the rows that
                // hold them are gone afterwards. Null ids are skipped in the loop.
                var idRes = new Select(provider, ResultCalculationFunctionTable.IdResourceColumn).From<ResultCalculationFunction>().Where<ResultCalculationFunction>(o =>
                    o.IdMethodic == methodic.Id).ToList<ResultCalculationFunction>().Select(o => o.IdResource).ToList();
                ResultCalculationFunction.Delete(o => o.IdMethodic == methodic.Id);
                foreach (long? idres in idRes)
                {
                    if (idres.HasValue)
                        ResourceProvider.DeleteFile(idres.Value);
                }

                new Delete<GraphComponent>(provider).Where(GraphComponentTable.IdGraphColumn).In(
                    new Select(provider, GraphTable.IdColumn).From<Graph>().Where<Graph>(o => o.IdMethodic == methodic.Id)).
                    Execute();
                Graph.Delete(o => o.IdMethodic == methodic.Id);

                // Each of the methodic's two optional resources is deleted as a row and as a
                // stored file. A null id skips that resource.
                if (methodic.IdResource != null)
                {
                    var resId = methodic.IdResource.Value;
                    Resource.Delete(o => o.Id == resId);
                    ResourceProvider.DeleteFile(resId);
                }
                if (methodic.IdResource2 != null)
                {
                    var resId = methodic.IdResource2.Value;
                    Resource.Delete(o => o.Id == resId);
                    ResourceProvider.DeleteFile(resId);
                }
            }
            catch (Exception ex)
            {
                throw new UnknownException(ex);
            }
        }
    }
}

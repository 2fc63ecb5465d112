/*
 * Builds the query that lists samples, optionally narrowed to those ordered for one methodic. The
 * ordering comes first, then the search expression. When a methodic id is set, the query joins
 * sample orders and filters on it, and the task methodic id narrows it further. The shared filter
 * and exclusion steps run last.
 */
using System;
using SubSonic;
using SubSonic.Query;
using DataAccess.Entities;

namespace DataAccess.Providers
{
    public class MethodicSamplesProvider : ItemsProvider<DataAccess.Entities.Sample>
    {
        public Nullable<Int64> MethodicId { get; set; }
        public Nullable<Int64> TaskMethodicId { get; set; }

        protected override SqlQuery ConstructQuery()
        {
            SqlQuery query = AddOrderBy(NewQuery());
            query = query.Where<Sample>(SearchExpression);
            // TaskMethodicId only has an effect inside this branch, so setting it without
            // MethodicId leaves the results unfiltered by task.
            if (MethodicId.HasValue)
            {
                query = query.InnerJoin(DatabaseInfo.cschema.SamplesDef.Id,
                                         DatabaseInfo.cschema.SampleOrdersDef.IdSample);
                // A search expression already opened a WHERE clause, so the methodic condition is
                // chained with And; otherwise it has to start the clause with Where.
                if (SearchExpression != null)
                    query.And(SampleOrdersTable.IdMethodicColumn).IsEqualTo(MethodicId.Value);
                else
                    query.Where(SampleOrdersTable.IdMethodicColumn).IsEqualTo(MethodicId.Value);
                // With no task methodic, only orders not yet tied to a task match. With
                // TaskMethodicId = 5, orders with a null task or task 5 match, and the grouped
                // expression keeps the Or from escaping the other conditions.
                if (TaskMethodicId == null)
                    query.And(SampleOrdersTable.IdTaskMethodicColumn).IsNull();
                else
                    query.AndExpression(SampleOrdersTable.IdTaskMethodicColumn)
                        .IsNull().Or(SampleOrdersTable.IdTaskMethodicColumn)
                        .IsEqualTo(TaskMethodicId).CloseExpression();
            }
            // These run after the joins and conditions above, so their clauses are added to the
            // complete query.
            query = AddFilterCondition(query);
            query = AddNotInItems(query);
            return query;
        }
    }
}

/*
 * Extends the base filter of an items provider with optional conditions on SampleResults columns:
 * creator, a creation-time range and a zero print count. Each condition is added only when its
 * property is set, so leaving all of them unset keeps the base filter unchanged.
 */
using System;
using CommonLib;
using SubSonic;
using DataAccess.Entities;
using SubSonic.Schema;

namespace DataAccess.Providers
{
    public class WithResultsProvider<T>: ItemsProvider<T>
        where T: class, new()
    {
        public DateTime? ResultsFrom { get; set; }
        public DateTime? ResultsTo { get; set; }
        public bool OnlyNPrinted { get; set; }
        public string CreatedBy { get; set; }

        protected override SubSonic.Query.SqlQuery AddFilterCondition(SubSonic.Query.SqlQuery query)
        {
            // The base conditions come first, and each setting below is appended with And.
            query = base.AddFilterCondition(query);
            if (!String.IsNullOrEmpty(CreatedBy))
                query.And(DatabaseInfo.cschema.SampleResultsDef.CreatedBy).IsEqualTo(CreatedBy);
            // Both bounds are inclusive. Example: setting From and To to the same instant matches
            // only rows created at exactly that instant.
            if (ResultsFrom.HasValue)
                query.And(DatabaseInfo.cschema.SampleResultsDef.CreatedOn).IsGreaterThanOrEqualTo(ResultsFrom.Value);
            if (ResultsTo.HasValue)
                query.And(DatabaseInfo.cschema.SampleResultsDef.CreatedOn).IsLessThanOrEqualTo(ResultsTo.Value);
            // When true, keeps only results whose PrintsCount equals 0.
            if(OnlyNPrinted)
                query.And(DatabaseInfo.cschema.SampleResultsDef.PrintsCount).IsEqualTo(0);


            return query;
        }
    }
}

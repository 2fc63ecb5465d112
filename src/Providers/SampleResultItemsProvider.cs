/*
 * Supplies the query behind a list of sample results, one row per result. Each row carries the
 * result's Id and creation time, the sample's prefix, number and suffix, the patient's external
 * code and info, and the method name. ConstructQuery takes the base select and adds ordering, then
 * the search expression, the filter condition and the not-in exclusions, in that order.
 */
using System.Linq;
using SubSonic.Extensions;
using SubSonic.Query;
using SubSonic;
using DataAccess.Entities;
using SubSonic.Schema;

namespace DataAccess.Providers
{
    public class SampleResultItemsProvider: ItemsProvider<SampleResultList>
    {
        protected override SubSonic.Query.SqlQuery NewQuery()
        {
            // The inner joins drop results that lack an order, sample or method. The patient join
            // is a left outer join, so results whose sample has no patient still appear, with null
            // patient columns.
            var q = new SubSonic.Query.Select(new ROTOR_DB_dboDB().Provider, 
                SampleResultsTable.IdColumnQualifiedName + " AS Id",
                SampleResultsTable.CreatedOnColumnQualifiedName + " AS CreatedOn",
                SamplesTable.PrefixColumnQualifiedName + " AS Prefix",
                SamplesTable.NumberColumnQualifiedName + " AS Number",
                SamplesTable.SuffixColumnQualifiedName + " AS Suffix",
                PatientsTable.ExternalIdColumnQualifiedName + " AS PatientExtCode",
                PatientsTable.InfoColumnQualifiedName + " AS PatientFIO",
                MethodicsTable.NameColumnQualifiedName + " AS MethodicName")
                .From<SampleResult>()
                .InnerJoin(DatabaseInfo.cschema.SampleResultsDef.IdOrder, DatabaseInfo.cschema.SampleOrdersDef.Id)
                .InnerJoin(DatabaseInfo.cschema.SampleOrdersDef.IdSample, DatabaseInfo.cschema.SamplesDef.Id)
                .LeftOuterJoin(DatabaseInfo.cschema.SamplesDef.IdPatient, DatabaseInfo.cschema.PatientsDef.Id)
                .InnerJoin(DatabaseInfo.cschema.SampleOrdersDef.IdMethodic, DatabaseInfo.cschema.MethodicsDef.Id);
            return q;
        }

        protected override SubSonic.Query.SqlQuery ConstructQuery()
        {
            var query = AddOrderBy(NewQuery());
            query = query.Where<SampleResultList>(SearchExpression);
            query = AddFilterCondition(query);
            query = AddNotInItems(query);
            return query;
        }
    }
}

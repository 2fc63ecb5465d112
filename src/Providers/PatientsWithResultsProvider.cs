/*
 * Supplies the base query for a WithResultsProvider over Patient. The query selects the distinct
 * patients that have at least one authorized sample result, reached through their samples and
 * those samples' orders.
 */
using System.Data;
using DataAccess.Entities;
using DataAccess.Enums;
using SubSonic;
using SubSonic.Extensions;
using System.Linq.Expressions;
using SubSonic.Query;

namespace DataAccess.Providers
{
    public class PatientsWithResultsProvider : WithResultsProvider<Patient>
    {
        protected override SqlQuery NewQuery() 
        {
            // The inner joins Patients→Samples→SampleOrders→SampleResults drop patients with no
            // result rows. Distinct collapses a patient with several authorized results to one
            // row, e.g. two samples with one authorized result each still give one patient.
            return new Select(new ROTOR_DB_dboDB().Provider, DatabaseInfo.cschema.PatientsDef.Columns) { Distinct = true }.From<Patient>().InnerJoin(DatabaseInfo.cschema.PatientsDef.Id, DatabaseInfo.cschema.SamplesDef.IdPatient).InnerJoin(DatabaseInfo.cschema.SamplesDef.Id, DatabaseInfo.cschema.SampleOrdersDef.IdSample).InnerJoin(DatabaseInfo.cschema.SampleOrdersDef.Id, DatabaseInfo.cschema.SampleResultsDef.IdOrder).Where(DatabaseInfo.cschema.SampleResultsDef.ResultStatus).IsEqualTo((int)ResultStatus.Authorized);
        }
    }
}

/*
 * Builds the query behind a WithResultsProvider over SampleTask. It returns one row per authorized
 * sample result, joined with its order, sample, methodic and optional patient, with columns
 * aliased to names such as PatientInfo, IdResult and IdOrder. IdTask and IdPatient are optional
 * filters that AddFilterCondition appends after the base class's own conditions.
 */
using System.Data;
using DataAccess.Entities;
using DataAccess.Enums;
using SubSonic;
using System.Linq.Expressions;
using SubSonic.Query;
using LinqExpression = System.Linq.Expressions.Expression;

namespace DataAccess.Providers
{
    public class SampleTaskProvider : WithResultsProvider<SampleTask>
	{
		public long? IdTask { get; set; }
		public long? IdPatient { get; set; }

		protected override SqlQuery NewQuery()
		{
			// Starts from SampleOrders. Inner joins to Samples, SampleResults and Methodics drop
			// orders missing any of them, while the left outer join keeps samples with no patient,
			// whose patient columns come back null. An order with three authorized results yields
			// three rows.
			SqlQuery q = new Select(new ROTOR_DB_dboDB().Provider, new string[]{
                    SamplesTable.IdColumnQualifiedName + " AS Id",
                    SamplesTable.PrefixColumnQualifiedName,
                    SamplesTable.NumberColumnQualifiedName,
                    SamplesTable.SuffixColumnQualifiedName,
                    SamplesTable.CreatedOnColumnQualifiedName,
                    SamplesTable.SamplingDateColumnQualifiedName,
                    PatientsTable.InfoColumnQualifiedName       + " AS PatientInfo",
                    PatientsTable.AdditionalInfoColumnQualifiedName + " AS PatientInfoEx",
                    PatientsTable.ExternalIdColumnQualifiedName + " AS PatientExtId",
                    PatientsTable.IdColumnQualifiedName         + " AS IdPatient",
                    MethodicsTable.ShortNameColumn              + " AS MethodicName",
                    MethodicsTable.IdColumnQualifiedName        + " AS IdMethodic",
                    SampleResultsTable.ResultStatusColumnQualifiedName,
                    SampleResultsTable.IdTaskColumnQualifiedName,
                    SampleResultsTable.IdColumnQualifiedName + " AS IdResult",
                    SampleOrdersTable.IdColumnQualifiedName + " AS IdOrder"
                })
                .From<SampleOrder>()
                   .InnerJoin( DatabaseInfo.cschema.SampleOrdersDef.IdSample, DatabaseInfo.cschema.SamplesDef.Id )
                   .InnerJoin( DatabaseInfo.cschema.SampleOrdersDef.Id, DatabaseInfo.cschema.SampleResultsDef.IdOrder )
                   .LeftOuterJoin( DatabaseInfo.cschema.SamplesDef.IdPatient, DatabaseInfo.cschema.PatientsDef.Id )
                   .InnerJoin( DatabaseInfo.cschema.SampleOrdersDef.IdMethodic, DatabaseInfo.cschema.MethodicsDef.Id );
			// The authorized-status test is the query's Where, so every later condition has to be
			// attached with And.
			return q.Where<SampleResult>( o => o.ResultStatus == (int)ResultStatus.Authorized );
		}

		/// <summary>
		/// Applies the base filters first, then one equality per filter that has a value; a null
		/// property leaves that column unfiltered.
		/// </summary>
		protected override SqlQuery AddFilterCondition(SqlQuery q)
		{
			q = base.AddFilterCondition(q);
			if ( IdTask.HasValue )
			{
				q.And( DatabaseInfo.cschema.SampleResultsDef.IdTask ).IsEqualTo( IdTask.Value );
			}
			if ( IdPatient.HasValue )
			{
				// Setting IdPatient also drops rows whose sample has no patient, since the null
				// from the outer join never equals a value.
				q.And( DatabaseInfo.cschema.PatientsDef.Id ).IsEqualTo( IdPatient.Value );
			}

			return q;
		}

	}
}

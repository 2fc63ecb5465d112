/*
 * Sorts the patient-sample list. A sort on "ID" becomes an ordering by the Prefix, Number and
 * Suffix columns in turn.
 */
using System.ComponentModel;
using SubSonic.Query;
using DataAccess.Entities;

namespace DataAccess.Providers
{
    public class SamplePatientItemsProvider : ItemsProvider<Sample_Patient>
    {

        protected override SqlQuery AddOrderBy(SqlQuery query)
        {
            // This override never calls the base ordering, so a null sort field or any field other
            // than "ID" leaves the query unsorted.
            if (this.UntypedSortField != null)
            {
                if (UntypedSortField == "ID")
                {
                    // Prefix is compared first, and Number and Suffix only break ties. Two rows
                    // with equal Prefix are ordered by Number, and so on.
                    if (SortDirection == ListSortDirection.Ascending)
                    {
                        query = query.OrderAsc("Prefix");
                        query = query.OrderAsc("Number");
                        query = query.OrderAsc("Suffix");
                    }
                    if (SortDirection == ListSortDirection.Descending)
                    {
                        query = query.OrderDesc("Prefix");
                        query = query.OrderDesc("Number");
                        query = query.OrderDesc("Suffix");
                    }
                }
            }
            return query;
        }
    }
}

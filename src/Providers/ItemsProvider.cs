/*
 * Builds SubSonic select queries over entities of type T, then pages, counts or fetches them for a
 * virtualized list. ConstructQuery starts from NewQuery and adds the sort order, an optional LINQ
 * search expression, the grid's column filters, an Id exclusion list and an Id inclusion list, in
 * that order. It then hands the finished query to OnQueryConstructed subscribers. FetchRange,
 * FetchAll and FetchCount each rebuild the query from the current property values, so changes to
 * SortDirection, FilterData, MinusItems or PlusItems take effect on the next fetch.
 * SampleMethodicsProvider overrides NewQuery and ConstructQuery to query a three-table join
 * instead of a single table.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Collections.Generic;
using ControlLibrary.DataGridExtensions.DataGridFilters.Filters;
using ControlLibrary.DataGridExtensions.DataGridFilters.Filters.DateTimeFilter;
using ControlLibrary.DataGridExtensions.DataGridFilters.Filters.EnumFilter;
using ControlLibrary.DataGridExtensions.DataGridFilters.Filters.ItemsSourceFilter;
using ControlLibrary.DataGridExtensions.DataGridFilters.Filters.RangeFilter;
using ControlLibrary.DataGridExtensions.DataGridFilters.Filters.TextFilter;
using DataAccess.Entities;
using SubSonic.Query;
using SubSonic.Schema;
using Utilities.DataVirtualization;

namespace DataAccess.Providers
{
    /// <summary>
    /// The class and new() constraints let ExecuteTypedList and ExecuteSingle create T instances
    /// for result rows.
    /// </summary>
    public class ItemsProvider<T> : IItemsProvider<T>, IFilteredItemsProvider where T: class, new()
    {
        #region IItemsIndexOfProvider<T> 

        /// <summary>
        /// Raised at the end of ConstructQuery with the finished query, after every condition has
        /// been added, so a subscriber sees the exact query that will be paged, counted or fetched.
        /// </summary>
        public event Action<SqlQuery> OnQueryConstructed;

        /// <summary>
        /// Optional predicate on T; ConstructQuery adds it before any column filter, so it becomes
        /// the first WHERE condition and the filters that follow take their And branch.
        /// </summary>
        public Expression<Func<T, bool>> SearchExpression { get; set; }

        public ItemsProvider()
        {
            // Both lists start empty rather than null, so AddNotInItems and AddAndInItems add
            // nothing until ids are put in.
            MinusItems = new List<long?>();
            PlusItems = new List<long?>();
        }

        /// <summary>
        /// Ordering is added only when a sort column is named; a null SortDirection leaves the
        /// query unsorted even if UntypedSortField is set.
        /// </summary>
        protected virtual SqlQuery AddOrderBy(SqlQuery query)
        {
            if (UntypedSortField != null)
            {
                if (SortDirection == ListSortDirection.Ascending)
                    query = query.OrderAsc(UntypedSortField);
                if (SortDirection == ListSortDirection.Descending)
                    query = query.OrderDesc(UntypedSortField);
            }
            return query;
        }

        /// <summary>
        /// Folds each filter value into the query in FilterData's order, reassigning the query
        /// after every call because each constraint method returns the query to continue from.
        /// </summary>
        protected virtual SqlQuery AddFilterCondition(SqlQuery query)
        {
            if (FilterData != null)
            {
                foreach (BasicFilterValue filterValue in FilterData)
                    query = AddFilterConstraint(query, filterValue);
            }
            return query;
        }

        /// <summary>
        /// Excludes rows whose Id is in MinusItems. Where is used only when the query has no
        /// constraints yet, because the first condition has to open the WHERE clause; otherwise the
        /// NOT IN is joined with And.
        /// </summary>
        protected SqlQuery AddNotInItems(SqlQuery query)
        {
            if (MinusItems != null && MinusItems.Count != 0)
            {
                if (query.Constraints.Count == 0)
                    query = query.Where(query.FindColumn("Id")).NotIn(MinusItems);
                else
                    query = query.And(query.FindColumn("Id")).NotIn(MinusItems);
            }

            return query;
        }

        /// <summary>
        /// Adds rows whose Id is in PlusItems. When other constraints exist, this is joined with
        /// Or, so these ids match as an alternative to the earlier conditions rather than being
        /// narrowed by them.
        /// </summary>
        protected SqlQuery AddAndInItems(SqlQuery query)
        {
            if (PlusItems != null && PlusItems.Count != 0)
            {
                query = (query.Constraints.Count == 0) ? query.Where("Id").In(PlusItems) : query.Or("Id").In(PlusItems);
            }

            return query;
        }

        /// <summary>
        /// Each call makes a fresh Select over T's table, so constraints never carry over from one
        /// fetch to the next.
        /// </summary>
        protected virtual SqlQuery NewQuery()
        {
            return new Select(new ROTOR_DB_dboDB().Provider).From<T>();
        }

        protected virtual SqlQuery ConstructQuery()
        {
            // Ordering is attached before any condition; each later step then checks
            // Constraints.Count to decide whether it opens the WHERE clause or joins it with And.
            SqlQuery query = AddOrderBy(NewQuery());
            if (SearchExpression != null)
            {
                query = query.WhereExpression(SearchExpression);
                query = query.CloseExpression();
            }

            query = AddFilterCondition(query);
            query = AddNotInItems(query);
            query = AddAndInItems(query);

            if (OnQueryConstructed != null)
                OnQueryConstructed(query);

            return query;
        }

        /// <summary>
        /// Every fetch goes through here and gets a newly built query, so OnQueryConstructed fires
        /// once per FetchRange, FetchAll or FetchCount call.
        /// </summary>
        public SqlQuery GetQuery()
        {
            SqlQuery query = ConstructQuery();
            return query;
        }

        public virtual IList<T> FetchRange(int startIndex, int count)
        {
            SqlQuery query = GetQuery();
            // Paged takes a page number counted from 1, derived by integer division: startIndex 40
            // with count 20 gives page 3, rows 41 to 60; startIndex 45 also gives page 3, so an
            // offset that is not a multiple of count is rounded down to the start of its page.
            return query.Paged(startIndex/count + 1, count).ExecuteTypedList<T>();
        }

        public virtual IList<T> FetchAll()
        {
            SqlQuery query = GetQuery();
            return query.ExecuteTypedList<T>();
        }

        /// <summary>
        /// Checks only whether a row with the item's Id exists in T's table. The check starts from
        /// NewQuery, so SearchExpression, FilterData and the Id lists are not applied. A null item
        /// returns false without querying.
        /// </summary>
        public bool Contains(T item)
        {
            if (item == null)
                return false;
            SqlQuery query = NewQuery();
            // The row is looked up by the item's Id, the column that MinusItems and PlusItems use.
            object id = typeof(T).GetProperty("Id").GetValue(item, null);
            return query.Where(query.FindColumn("Id")).IsEqualTo(id).ExecuteSingle<T>() != null;
        }

        public virtual int FetchCount()
        {
            SqlQuery query = GetQuery();
            // Counts with the same query that FetchRange pages, so the list's reported length
            // matches the rows it can load.
            return query.GetRecordCount();
        }

        /// <summary>
        /// Passed straight to OrderAsc or OrderDesc as a column name; null means no ordering.
        /// </summary>
        public string UntypedSortField { get; set; }

        public ListSortDirection? SortDirection { get; set; }

        /// <summary>
        /// Ids removed from results by a NOT IN clause; a null or empty list adds nothing.
        /// </summary>
        public List<long?> MinusItems { get; set; }

        /// <summary>
        /// Ids added to results by an IN clause joined with Or; a null or empty list adds nothing.
        /// </summary>
        public List<long?> PlusItems { get; set; }

        #endregion

        #region IItemsProvider<T> 

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        private IEnumerable<BasicFilterValue> filterData;

        /// <summary>
        /// Read once per query build; setting it raises no PropertyChanged event.
        /// </summary>
        public IEnumerable<BasicFilterValue> FilterData
        {
            get
            {
                return filterData;
            }
            set
            {
                filterData = value;
            }
        }

        /// <summary>
        /// Dispatches on the filter's runtime type. An unrecognized type throws an exception with
        /// its full type name instead of being ignored, so any new filter kind needs its own branch
        /// here.
        /// </summary>
        private static SqlQuery AddFilterConstraint(SqlQuery query, BasicFilterValue filterValue)
        {
            if (filterValue is EnumFilterValue)
                return AddEnumFilterConstraint(query, (EnumFilterValue) filterValue);
            if (filterValue is RangeFilterValue)
                return AddRangeFilterConstraint(query, (RangeFilterValue) filterValue);
            if (filterValue is TextFilterValue)
                return AddTextFilterConstraint(query, (TextFilterValue) filterValue);
            if (filterValue is DateTimeFilterValue)
                return AddDateTimeFilterConstraint(query, (DateTimeFilterValue) filterValue);
            if (filterValue is ItemsSourceFilterValue)
                return AddItemsSourceFilterValueConstraint(query, (ItemsSourceFilterValue) filterValue);

            throw new Exception("Неизвестный тип фильтра: " + filterValue.GetType().FullName);
        }

        /// <summary>
        /// ORs the selected enum values, as integers, against one column. An empty selection adds
        /// nothing, so all rows pass this filter.
        /// </summary>
        private static SqlQuery AddEnumFilterConstraint(SqlQuery query, EnumFilterValue filterValue)
        {
            if (filterValue.Items.Count == 0)
                return query;
            // A null PropertyName leaves the query unchanged, here and in every other filter
            // method.
            if (filterValue.PropertyName != null)
            {
                IColumn column = query.FindColumn(filterValue.PropertyName);

                Constraint nextConstraint = null;
                bool needAddGroupParenthesis = false;
                // With no earlier condition, the first comparison is built by hand as a Where
                // constraint whose text starts with an opening parenthesis, and a closing
                // constraint is appended after the loop, so values 1 and 2 give roughly (col = 1
                // OR col = 2).
                if (query.Constraints.Count == 0)
                {
                    nextConstraint = new Constraint(ConstraintType.Where, column.Name, column.QualifiedName, "(" + column, query);                    
                    needAddGroupParenthesis = true;
                }
                else
                {
                    // With earlier conditions, AndExpression joins the first value with AND, and
                    // the remaining values follow with Or.
                    nextConstraint = query.AndExpression(column.QualifiedName);
                }

                foreach (int item in filterValue.Items)
                {
                    // nextConstraint holds the prepared first comparison; it is used once and then
                    // cleared, so every later value takes the Or branch.
                    if (nextConstraint != null)
                    {
                        query = nextConstraint.IsEqualTo(item);
                        nextConstraint = null;
                    }
                    else
                        query = query.Or(column).IsEqualTo(item);
                }

                if (needAddGroupParenthesis)
                {
                    // This constraint names no real column; it only closes the parenthesis opened
                    // in the first Where constraint.
                    query.Constraints.Add(new Constraint(ConstraintType.Where, "##", "##", "##", query)
                                              {
                                                  Comparison = Comparison.CloseParentheses
                                              });
                }
            }
            return query;
        }

        /// <summary>
        /// Bounds are inclusive. Only MinValue gives col &gt;= min, only MaxValue gives col &lt;=
        /// max, and both give col &gt;= min AND col &lt;= max, so 5 and 10 match 5 through 10. With
        /// no bound at all, the query is returned unchanged.
        /// </summary>
        private static SqlQuery AddRangeFilterConstraint(SqlQuery query, RangeFilterValue filterValue)
        {
            if (!filterValue.MinValue.HasValue && !filterValue.MaxValue.HasValue)
                return query;
            if (filterValue.PropertyName != null)
            {
                IColumn column = query.FindColumn(filterValue.PropertyName);
                if (!filterValue.MaxValue.HasValue)
                {
                    if (query.Constraints.Count == 0)
                        return query.Where(column).IsGreaterThanOrEqualTo(filterValue.MinValue);
                    else
                        return query.And(column).IsGreaterThanOrEqualTo(filterValue.MinValue);
                }
                if (!filterValue.MinValue.HasValue)
                {
                    if (query.Constraints.Count == 0)
                        return query.Where(column).IsLessThanOrEqualTo(filterValue.MaxValue);
                    else
                        return query.And(column).IsLessThanOrEqualTo(filterValue.MaxValue);
                }
                if (query.Constraints.Count == 0)
                    return query.Where(column).IsGreaterThanOrEqualTo(filterValue.MinValue).And(column).IsLessThanOrEqualTo(filterValue.MaxValue);
                else
                    return query.And(column).IsGreaterThanOrEqualTo(filterValue.MinValue).And(column).IsLessThanOrEqualTo(filterValue.MaxValue);
            }
            return query;
        }

        /// <summary>
        /// Turns the text into a LIKE pattern: for "ab", StartsWith gives ab%, EndsWith gives %ab,
        /// and Contains gives %ab%. Any other mode uses the text unchanged as the pattern. Null
        /// text adds nothing, but an empty string still adds a LIKE condition.
        /// </summary>
        private static SqlQuery AddTextFilterConstraint(SqlQuery query, TextFilterValue filterValue)
        {
            if (filterValue.Text == null)
                return query;
            if (filterValue.PropertyName != null)
            {
                IColumn column = query.FindColumn(filterValue.PropertyName);
                string text = filterValue.Text;
                switch (filterValue.Mode)
                {
                    case TextFilterMode.StartsWith:
                        text += "%";
                        break;
                    case TextFilterMode.EndsWith:
                        text = "%" + text;
                        break;
                    case TextFilterMode.Contains:
                        text = "%" + text + "%";
                        break;
                }
                if (query.Constraints.Count == 0)
                    return query.Where(column).Like(text);
                else
                    return query.And(column).Like(text);
            }
            return query;
        }

        /// <summary>
        /// Uses the same bound logic as AddRangeFilterConstraint, applied to DateTime values, so
        /// both ends are inclusive.
        /// </summary>
        private static SqlQuery AddDateTimeFilterConstraint(SqlQuery query, DateTimeFilterValue filterValue)
        {
            if (!filterValue.MinValue.HasValue && !filterValue.MaxValue.HasValue)
                return query;
            if (filterValue.PropertyName != null)
            {
                IColumn column = query.FindColumn(filterValue.PropertyName);
                if (!filterValue.MaxValue.HasValue)
                {
                    if (query.Constraints.Count == 0)
                        return query.Where(column).IsGreaterThanOrEqualTo(filterValue.MinValue);
                    else
                        return query.And(column).IsGreaterThanOrEqualTo(filterValue.MinValue);
                }
                if (!filterValue.MinValue.HasValue)
                {
                    if (query.Constraints.Count == 0)
                        return query.Where(column).IsLessThanOrEqualTo(filterValue.MaxValue);
                    else
                        return query.And(column).IsLessThanOrEqualTo(filterValue.MaxValue);
                }
                if (query.Constraints.Count == 0)
                    return query.Where(column).IsGreaterThanOrEqualTo(filterValue.MinValue).And(column).IsLessThanOrEqualTo(filterValue.MaxValue);
                else
                    return query.And(column).IsGreaterThanOrEqualTo(filterValue.MinValue).And(column).IsLessThanOrEqualTo(filterValue.MaxValue);
            }
            return query;
        }

        /// <summary>
        /// Builds the same parenthesized OR group as AddEnumFilterConstraint. Each compared value
        /// is read by reflection from the selected item's property named by
        /// ItemsSourcePropertyName; for example, when that name is "Id", each item's Id is
        /// compared.
        /// </summary>
        private static SqlQuery AddItemsSourceFilterValueConstraint(SqlQuery query, ItemsSourceFilterValue filterValue)
        {
            if (filterValue.Items.Count == 0)
                return query;
            if (filterValue.PropertyName != null)
            {
                IColumn column = query.FindColumn(filterValue.PropertyName);

                Constraint nextConstraint = null;
                bool needAddGroupParenthesis = false;
                if (query.Constraints.Count == 0)
                {
                    nextConstraint = new Constraint(ConstraintType.Where, column.Name, column.QualifiedName, "(" + column, query);                    
                    needAddGroupParenthesis = true;
                }
                else
                {
                    nextConstraint = query.AndExpression(column.QualifiedName);
                }

                foreach (object item in filterValue.Items)
                {
                    if (nextConstraint != null)
                    {
                        query = nextConstraint.IsEqualTo(item.GetType().GetProperty(filterValue.ItemsSourcePropertyName).GetValue(item, null));
                        nextConstraint = null;
                    }
                    else
                        query = query.Or(column).IsEqualTo(item.GetType().GetProperty(filterValue.ItemsSourcePropertyName).GetValue(item, null));
                }

                if (needAddGroupParenthesis)
                {
                    query.Constraints.Add(new Constraint(ConstraintType.Where, "##", "##", "##", query)
                                              {
                                                  Comparison = Comparison.CloseParentheses
                                              });
                }
            }
            return query;
        }
    }

    /// <summary>
    /// Queries sample orders joined to their methodics and samples, with each selected column given
    /// an alias, and optionally restricts the rows to one sample.
    /// </summary>
    public class SampleMethodicsProvider : ItemsProvider<SampleMethodic> 
    {
        /// <summary>
        /// When set, only orders belonging to this sample are returned.
        /// </summary>
        public long? SampleId { get; set; }

        protected override SqlQuery NewQuery()
        {
            return new Select(
                                        new ROTOR_DB_dboDB().Provider,
                                        SampleOrdersTable.IdColumnQualifiedName + " AS Id",
                                        SampleOrdersTable.IdSampleColumnQualifiedName + " AS SampleId",
                                        MethodicsTable.IdColumnQualifiedName + " AS MethodicId",
                                        MethodicsTable.CodeColumnQualifiedName + " AS Code",
                                        MethodicsTable.ShortNameColumnQualifiedName + " AS ShortName",
                                        MethodicsTable.StatusColumnQualifiedName + " AS MethodicStatus",
                                        SampleOrdersTable.StatusColumnQualifiedName + " AS OrderStatus",
                                        SampleOrdersTable.IdTaskMethodicColumnQualifiedName + " AS IdTaskMethodic")
                .From<Methodic>()
                    .InnerJoin(DatabaseInfo.cschema.MethodicsDef.Id, DatabaseInfo.cschema.SampleOrdersDef.IdMethodic)
                    .InnerJoin(DatabaseInfo.cschema.SampleOrdersDef.IdSample, DatabaseInfo.cschema.SamplesDef.Id);
        }

        /// <summary>
        /// Hides the base SearchExpression with a predicate on SampleOrder, so a value set through
        /// the base type is not read by this ConstructQuery.
        /// </summary>
        public new Expression<Func<SampleOrder, bool>> SearchExpression { get; set; }

        /// <summary>
        /// Replaces the base build. The search expression is passed straight to Where. When
        /// SampleId is set, it is joined with And if a search expression exists, and otherwise
        /// opens the WHERE clause. The column filters and MinusItems follow; PlusItems and
        /// OnQueryConstructed are not applied here.
        /// </summary>
        protected override SqlQuery ConstructQuery()
        {
            SqlQuery query = AddOrderBy(NewQuery()); 
            query = query.Where(SearchExpression);
            if (SampleId != null)
            {
                if (SearchExpression != null)
                {
                    query.And(SampleOrdersTable.IdSampleColumn).IsEqualTo(SampleId.Value);
                }
                else
                {
                    query.Where(SampleOrdersTable.IdSampleColumn).IsEqualTo(SampleId.Value);
                }
            }
             
            query = AddFilterCondition(query);
            query = AddNotInItems(query);
            return query;
        }
    }
}

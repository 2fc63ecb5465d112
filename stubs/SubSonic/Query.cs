// Stand-in for the SubSonic ORM, written for this project from its callers.
// Query builder: SELECT / DELETE / UPDATE / INSERT rendered for MySQL with parameters.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Text;
using SubSonic.DataProviders;
using SubSonic.Schema;

namespace SubSonic.Query
{
	/// <summary>
	/// The database context that repositories and queries work against.
	/// </summary>
	public interface IQuerySurface
	{
		IDataProvider Provider { get; }
	}

	/// <summary>
	/// A query that can be queued in a batch.
	/// </summary>
	public interface ISqlQuery
	{
	}

	public enum ConstraintType
	{
		Where,
		And,
		Or
	}

	public enum Comparison
	{
		Equals,
		GreaterOrEquals,
		LessOrEquals,
		Like,
		In,
		NotIn,
		Is,
		CloseParentheses
	}

	public enum AggregateFunction
	{
		Count,
		Sum,
		Avg,
		Min,
		Max,
		StDev,
		Var
	}

	/// <summary>
	/// An aggregate over one column of the FROM table.
	/// </summary>
	public class Aggregate
	{
		public Aggregate(string columnName, AggregateFunction aggregateType)
		{
			ColumnName = columnName;
			AggregateType = aggregateType;
		}

		internal string ColumnName { get; private set; }
		internal AggregateFunction AggregateType { get; private set; }

		internal string ToSql(SqlQuery query)
		{
			string function;
			switch (AggregateType)
			{
				case AggregateFunction.Count:
					function = "COUNT";
					break;
				case AggregateFunction.Sum:
					function = "SUM";
					break;
				case AggregateFunction.Avg:
					function = "AVG";
					break;
				case AggregateFunction.Min:
					function = "MIN";
					break;
				case AggregateFunction.Max:
					function = "MAX";
					break;
				case AggregateFunction.StDev:
					function = "STDDEV_SAMP";
					break;
				default:
					function = "VAR_SAMP";
					break;
			}
			return function + "(" + query.ResolveColumn(ColumnName) + ") AS " + Sql.Quote(ColumnName);
		}
	}

	/// <summary>
	/// One condition of a query. Where/And/Or on the query create it; the comparison methods
	/// (IsEqualTo, In, Like, ...) add it to the query and return the query. A construction
	/// fragment that starts with "(" opens a parenthesised group; a constraint whose Comparison
	/// is CloseParentheses closes it.
	/// </summary>
	public class Constraint
	{
		private readonly SqlQuery query;

		public Constraint(ConstraintType condition, string columnName, string qualifiedColumnName, string constructionFragment, SqlQuery query)
		{
			Condition = condition;
			ColumnName = columnName;
			QualifiedColumnName = qualifiedColumnName;
			ConstructionFragment = constructionFragment;
			this.query = query;
		}

		internal Constraint(ConstraintType condition, LambdaExpression lambda, SqlFragment fragment, bool opensGroup, SqlQuery query)
			: this(condition, null, null, opensGroup ? "(" : null, query)
		{
			Lambda = lambda;
			Fragment = fragment;
		}

		internal ConstraintType Condition { get; set; }
		internal string ColumnName { get; set; }
		internal string QualifiedColumnName { get; set; }
		internal string ConstructionFragment { get; set; }
		public Comparison Comparison { get; set; }
		internal object ParameterValue { get; set; }

		internal IEnumerable InValues { get; set; }
		internal SqlQuery InSelect { get; set; }
		internal LambdaExpression Lambda { get; set; }
		internal SqlFragment Fragment { get; set; }

		internal bool OpensGroup
		{
			get { return ConstructionFragment != null && ConstructionFragment.StartsWith("(", StringComparison.Ordinal); }
		}

		public SqlQuery IsEqualTo(object value)
		{
			return Set(Comparison.Equals, value);
		}

		public SqlQuery IsGreaterThanOrEqualTo(object value)
		{
			return Set(Comparison.GreaterOrEquals, value);
		}

		public SqlQuery IsLessThanOrEqualTo(object value)
		{
			return Set(Comparison.LessOrEquals, value);
		}

		public SqlQuery Like(string value)
		{
			return Set(Comparison.Like, value);
		}

		public SqlQuery IsNull()
		{
			return Set(Comparison.Is, null);
		}

		public SqlQuery In(IEnumerable values)
		{
			InValues = values;
			return Set(Comparison.In, null);
		}

		public SqlQuery In(SqlQuery subSelect)
		{
			InSelect = subSelect;
			return Set(Comparison.In, null);
		}

		public SqlQuery NotIn(IEnumerable values)
		{
			InValues = values;
			return Set(Comparison.NotIn, null);
		}

		private SqlQuery Set(Comparison comparison, object value)
		{
			Comparison = comparison;
			ParameterValue = value;
			if (!query.Constraints.Contains(this))
				query.Constraints.Add(this);
			return query;
		}

		/// <summary>The condition itself (without AND/OR and without the group parenthesis).</summary>
		internal SqlFragment ToSql(SqlQuery owner)
		{
			if (Fragment != null)
				return Fragment;
			if (Lambda != null)
			{
				SqlFragment fragment = owner.TranslateLambda(Lambda);
				if (fragment == null)
					throw new NotSupportedException("The expression cannot be turned into SQL: " + Lambda);
				return fragment;
			}
			string column = owner.ResolveConstraintColumn(this);
			var sql = new SqlFragment();
			switch (Comparison)
			{
				case Comparison.Equals:
					if (ParameterValue == null)
						return sql.Text(column + " IS NULL");
					return sql.Text(column + " = ").Param(ParameterValue);
				case Comparison.GreaterOrEquals:
					return sql.Text(column + " >= ").Param(ParameterValue);
				case Comparison.LessOrEquals:
					return sql.Text(column + " <= ").Param(ParameterValue);
				case Comparison.Like:
					return sql.Text(column + " LIKE ").Param(ParameterValue);
				case Comparison.Is:
					return sql.Text(column + " IS NULL");
				case Comparison.In:
					if (InSelect != null)
						return sql.Text(column + " IN (").Append(InSelect.SelectSql(false, false)).Text(")");
					return ExprTranslator.In(column, InValues);
				case Comparison.NotIn:
				{
					var values = new List<object>();
					if (InValues != null)
						values.AddRange(InValues.Cast<object>().Where(v => v != null));
					if (values.Count == 0)
						return sql.Text("1=1");
					sql.Text(column + " NOT IN (");
					for (int i = 0; i < values.Count; i++)
					{
						if (i > 0)
							sql.Text(", ");
						sql.Param(values[i]);
					}
					return sql.Text(")");
				}
			}
			throw new NotSupportedException("Unsupported comparison " + Comparison);
		}
	}

	/// <summary>
	/// The SQL text and parameters of one command.
	/// </summary>
	public class QueryCommand
	{
		internal QueryCommand(IDataProvider provider, string commandSql, SqlParameters parameters)
		{
			Provider = provider;
			CommandSql = commandSql;
			Parameters = parameters;
		}

		internal IDataProvider Provider { get; private set; }
		internal string CommandSql { get; private set; }
		internal SqlParameters Parameters { get; private set; }

		/// <summary>A command with its parameters on a new, unopened connection of the provider.</summary>
		public DbCommand ToDbCommand()
		{
			return Sql.CreateCommand(Provider, CommandSql, Parameters);
		}
	}

	internal enum QueryKind
	{
		Select,
		Delete,
		Update,
		Insert
	}

	internal sealed class JoinSpec
	{
		public string Kind;
		public ITable Table;
		public IColumn From;
		public IColumn To;
	}

	/// <summary>
	/// Everything a query holds. The typed view that From&lt;T&gt;() returns shares it with the
	/// query it came from.
	/// </summary>
	internal sealed class QueryState
	{
		public IDataProvider Provider;
		public QueryKind Kind;
		public readonly List<string> Columns = new List<string>();
		public readonly List<Aggregate> Aggregates = new List<Aggregate>();
		public bool Distinct;
		public ITable FromTable;
		public string FromName;
		public readonly List<JoinSpec> Joins = new List<JoinSpec>();
		public readonly List<Constraint> Constraints = new List<Constraint>();
		/// <summary>Column names (resolved when rendered) with their direction.</summary>
		public readonly List<KeyValuePair<string, bool>> Orders = new List<KeyValuePair<string, bool>>();
		public int PageIndex;
		public int PageSize;
		/// <summary>Predicates that SQL cannot express; applied to the fetched rows.</summary>
		public readonly List<LambdaExpression> PostFilters = new List<LambdaExpression>();
		/// <summary>SET (update) or column list (insert).</summary>
		public readonly List<KeyValuePair<IColumn, object>> Values = new List<KeyValuePair<IColumn, object>>();
	}

	public class SqlQuery : ISqlQuery
	{
		internal QueryState State;

		internal SqlQuery(IDataProvider provider, QueryKind kind)
		{
			State = new QueryState { Provider = provider, Kind = kind };
		}

		internal SqlQuery(QueryState state)
		{
			State = state;
		}

		public List<Constraint> Constraints
		{
			get { return State.Constraints; }
		}

		#region From / joins

		/// <summary>The table of entity T (found by class name) becomes the FROM table.</summary>
		public SqlQuery<T> From<T>()
		{
			SetFrom(typeof(T).Name);
			return new SqlQuery<T>(State);
		}

		public SqlQuery From(string tableName)
		{
			SetFrom(tableName);
			return this;
		}

		internal void SetFrom(string name)
		{
			State.FromTable = State.Provider == null ? null : State.Provider.FindTable(name);
			State.FromName = name;
		}

		public SqlQuery InnerJoin(IColumn from, IColumn to)
		{
			return AddJoin("INNER JOIN", from, to);
		}

		public SqlQuery LeftOuterJoin(IColumn from, IColumn to)
		{
			return AddJoin("LEFT OUTER JOIN", from, to);
		}

		private SqlQuery AddJoin(string kind, IColumn from, IColumn to)
		{
			// The joined table is whichever of the two is not in the query yet.
			ITable table = HasTable(from.Table) && !HasTable(to.Table) ? to.Table :
				!HasTable(from.Table) && HasTable(to.Table) ? from.Table : to.Table;
			State.Joins.Add(new JoinSpec { Kind = kind, Table = table, From = from, To = to });
			return this;
		}

		private bool HasTable(ITable table)
		{
			if (table == null)
				return false;
			if (SameTable(State.FromTable, table) || (State.FromTable == null && string.Equals(State.FromName, table.Name, StringComparison.OrdinalIgnoreCase)))
				return true;
			return State.Joins.Any(j => SameTable(j.Table, table));
		}

		private static bool SameTable(ITable a, ITable b)
		{
			return a != null && b != null && string.Equals(a.QualifiedName, b.QualifiedName, StringComparison.OrdinalIgnoreCase);
		}

		private IEnumerable<ITable> Tables()
		{
			if (State.FromTable != null)
				yield return State.FromTable;
			foreach (JoinSpec join in State.Joins)
				yield return join.Table;
		}

		#endregion

		#region Columns

		/// <summary>
		/// A column by name: a select-list alias first, then the FROM table, then the joined tables.
		/// </summary>
		public IColumn FindColumn(string columnName)
		{
			if (string.IsNullOrEmpty(columnName))
				return null;
			foreach (string item in State.Columns)
			{
				string expression, alias;
				SplitAlias(item, out expression, out alias);
				if (alias != null && string.Equals(Unquote(alias), columnName, StringComparison.OrdinalIgnoreCase))
				{
					IColumn aliased = IsSqlText(expression) ? ColumnByQualifiedName(expression) : TableColumn(expression);
					if (aliased != null)
						return aliased;
				}
			}
			return TableColumn(columnName) ?? ColumnByQualifiedName(columnName);
		}

		/// <summary>A column of that name in the FROM table, else in the joined tables.</summary>
		private IColumn TableColumn(string columnName)
		{
			foreach (ITable table in Tables())
			{
				IColumn column = table.GetColumn(columnName);
				if (column != null)
					return column;
			}
			return null;
		}

		private IColumn ColumnByQualifiedName(string text)
		{
			text = text.Trim();
			IEnumerable<ITable> tables = Tables();
			if (State.Provider != null)
				tables = tables.Concat(State.Provider.Schema.Tables);
			foreach (ITable table in tables)
			{
				foreach (IColumn column in table.Columns)
				{
					if (string.Equals(column.QualifiedName, text, StringComparison.OrdinalIgnoreCase))
						return column;
				}
			}
			return null;
		}

		private static void SplitAlias(string item, out string expression, out string alias)
		{
			int i = item.LastIndexOf(" AS ", StringComparison.OrdinalIgnoreCase);
			if (i < 0)
			{
				expression = item;
				alias = null;
			}
			else
			{
				expression = item.Substring(0, i).Trim();
				alias = item.Substring(i + 4).Trim();
			}
		}

		private static string Unquote(string name)
		{
			return name.Trim().Trim('`');
		}

		private static bool IsSqlText(string name)
		{
			return name.IndexOfAny(new[] { '`', '.', ' ', '(', '*' }) >= 0;
		}

		/// <summary>SQL for a column given by name or as SQL text.</summary>
		internal string ResolveColumn(string name)
		{
			if (IsSqlText(name))
				return name;
			IColumn column = FindColumn(name);
			return column != null ? column.QualifiedName : Sql.Quote(name);
		}

		internal string ResolveConstraintColumn(Constraint constraint)
		{
			if (!string.IsNullOrEmpty(constraint.QualifiedColumnName) && IsSqlText(constraint.QualifiedColumnName))
				return constraint.QualifiedColumnName;
			string name = constraint.ColumnName ?? constraint.QualifiedColumnName;
			if (name == null)
				throw new InvalidOperationException("The constraint names no column");
			if (IsSqlText(name))
				return name;
			// A plain column name means the same column as FindColumn gives for it: an alias of the
			// select list stands for its source column (WHERE cannot use the alias itself), else the
			// column of the tables.
			IColumn found = FindColumn(name);
			return found != null ? found.QualifiedName : Sql.Quote(name);
		}

		/// <summary>Columns of the lambda's parameter type: its own table, else the query's tables.</summary>
		internal Func<MemberInfo, string> ColumnResolver(Type type)
		{
			ITable table = State.Provider == null ? null : State.Provider.FindTable(type.Name);
			EntityInfo info = EntityInfo.For(type);
			return member =>
			{
				if (info.FindProperty(member.Name) == null)
					return null;
				if (table != null)
				{
					IColumn column = table.GetColumn(member.Name);
					return column == null ? null : column.QualifiedName;
				}
				// A class that is no table (a row of a joined select): its properties are the
				// columns or aliases of the select; others are filtered on the fetched rows.
				IColumn found = FindColumn(member.Name);
				return found == null ? null : found.QualifiedName;
			};
		}

		internal SqlFragment TranslateLambda(LambdaExpression lambda)
		{
			if (lambda.Parameters.Count != 1)
				return null;
			return ExprTranslator.TryTranslate(lambda, ColumnResolver(lambda.Parameters[0].Type));
		}

		#endregion

		#region Where / And / Or

		public Constraint Where(string columnName)
		{
			return new Constraint(ConstraintType.Where, columnName, null, columnName, this);
		}

		public Constraint Where(IColumn column)
		{
			return new Constraint(ConstraintType.Where, column.Name, column.QualifiedName, column.QualifiedName, this);
		}

		/// <summary>
		/// The predicate over T's table. A null expression adds nothing. What SQL cannot express is
		/// applied to the fetched rows.
		/// </summary>
		public SqlQuery Where<T>(Expression<Func<T, bool>> expression)
		{
			AddExpression(ConstraintType.Where, expression, false);
			return this;
		}

		/// <summary>Opens a "(" group with the predicate; CloseExpression closes it.</summary>
		public SqlQuery WhereExpression<T>(Expression<Func<T, bool>> expression)
		{
			AddExpression(ConstraintType.Where, expression, true);
			return this;
		}

		internal void AddExpression(ConstraintType type, LambdaExpression expression, bool opensGroup)
		{
			if (expression == null)
				return;
			SqlFragment fragment = TranslateLambda(expression);
			if (fragment == null)
			{
				// Only a SELECT can finish the filtering on the fetched rows.
				if (State.Kind != QueryKind.Select)
					throw new NotSupportedException("The expression cannot be turned into SQL: " + expression);
				State.PostFilters.Add(expression);
				fragment = new SqlFragment().Text("1=1");
			}
			State.Constraints.Add(new Constraint(type, expression, fragment, opensGroup, this));
		}

		public Constraint And(string columnName)
		{
			return new Constraint(ConstraintType.And, columnName, null, columnName, this);
		}

		public Constraint And(IColumn column)
		{
			return new Constraint(ConstraintType.And, column.Name, column.QualifiedName, column.QualifiedName, this);
		}

		public Constraint Or(string columnName)
		{
			return new Constraint(ConstraintType.Or, columnName, null, columnName, this);
		}

		public Constraint Or(IColumn column)
		{
			return new Constraint(ConstraintType.Or, column.Name, column.QualifiedName, column.QualifiedName, this);
		}

		/// <summary>AND ( column ... : opens a group that CloseExpression closes.</summary>
		public Constraint AndExpression(string columnName)
		{
			return new Constraint(ConstraintType.And, columnName, null, "(" + columnName, this);
		}

		public SqlQuery CloseExpression()
		{
			State.Constraints.Add(new Constraint(ConstraintType.And, "##", "##", "##", this) { Comparison = Comparison.CloseParentheses });
			return this;
		}

		#endregion

		#region Order / paging

		public SqlQuery OrderAsc(string columnName)
		{
			State.Orders.Add(new KeyValuePair<string, bool>(columnName, false));
			return this;
		}

		public SqlQuery OrderDesc(string columnName)
		{
			State.Orders.Add(new KeyValuePair<string, bool>(columnName, true));
			return this;
		}

		private string OrderColumn(string columnName)
		{
			if (IsSqlText(columnName))
				return columnName;
			foreach (string item in State.Columns)
			{
				string expression, alias;
				SplitAlias(item, out expression, out alias);
				if (alias != null && string.Equals(Unquote(alias), columnName, StringComparison.OrdinalIgnoreCase))
					return Sql.Quote(Unquote(alias));
			}
			return ResolveColumn(columnName);
		}

		/// <summary>Page numbers start at 1.</summary>
		public SqlQuery Paged(int currentPage, int pageSize)
		{
			State.PageIndex = currentPage;
			State.PageSize = pageSize;
			return this;
		}

		#endregion

		#region Rendering

		private SqlFragment WhereSql()
		{
			var sql = new SqlFragment();
			bool needJoiner = false;
			bool any = false;
			// Groups still open, with the column each one was opened on. A group that its caller
			// leaves open (AndExpression followed by ORs on the same column) ends before the first
			// condition that is not such an OR, or at the end of the clause.
			var open = new Stack<string>();
			foreach (Constraint c in State.Constraints)
			{
				if (c.Comparison == Comparison.CloseParentheses)
				{
					if (open.Count > 0)
					{
						sql.Text(")");
						open.Pop();
					}
					needJoiner = true;
					continue;
				}
				string column = c.Lambda == null ? ResolveConstraintColumn(c) : null;
				while (open.Count > 0 && needJoiner &&
					!(c.Condition == ConstraintType.Or && column != null && string.Equals(open.Peek(), column, StringComparison.OrdinalIgnoreCase)))
				{
					sql.Text(")");
					open.Pop();
				}
				if (needJoiner)
					sql.Text(c.Condition == ConstraintType.Or ? " OR " : " AND ");
				if (c.OpensGroup)
				{
					sql.Text("(");
					open.Push(column);
				}
				sql.Append(c.ToSql(this));
				needJoiner = true;
				any = true;
			}
			for (; open.Count > 0; open.Pop())
				sql.Text(")");
			if (!any)
				return new SqlFragment();
			return new SqlFragment().Text(" WHERE ").Append(sql);
		}

		private string FromSql()
		{
			if (State.FromTable != null)
				return State.FromTable.QualifiedName;
			if (State.FromName == null)
				throw new InvalidOperationException("The query has no FROM table");
			return IsSqlText(State.FromName) ? State.FromName : Sql.Quote(State.FromName);
		}

		private string JoinsSql()
		{
			var sb = new StringBuilder();
			foreach (JoinSpec join in State.Joins)
			{
				sb.Append(' ').Append(join.Kind).Append(' ').Append(join.Table.QualifiedName)
					.Append(" ON ").Append(join.From.QualifiedName).Append(" = ").Append(join.To.QualifiedName);
			}
			return sb.ToString();
		}

		private string ColumnsSql()
		{
			if (State.Aggregates.Count > 0)
				return string.Join(", ", State.Aggregates.Select(a => a.ToSql(this)));
			if (State.Columns.Count > 0)
				return string.Join(", ", State.Columns.Select(c => IsSqlText(c) ? c : ResolveColumn(c)));
			if (State.FromTable != null && State.FromTable.Columns.Count > 0)
				return string.Join(", ", State.FromTable.Columns.Select(c => c.QualifiedName));
			return FromSql() + ".*";
		}

		/// <summary>The SELECT statement, optionally with ORDER BY and the LIMIT of the page.</summary>
		internal SqlFragment SelectSql(bool withOrder, bool withPaging)
		{
			var sql = new SqlFragment().Text("SELECT ");
			if (State.Distinct)
				sql.Text("DISTINCT ");
			sql.Text(ColumnsSql()).Text(" FROM ").Text(FromSql()).Text(JoinsSql());
			sql.Append(WhereSql());
			if (withOrder)
			{
				if (State.Orders.Count > 0)
					sql.Text(" ORDER BY " + string.Join(", ", State.Orders.Select(o => OrderColumn(o.Key) + (o.Value ? " DESC" : " ASC"))));
			}
			if (withPaging && State.PageSize > 0)
			{
				int page = Math.Max(State.PageIndex, 1);
				sql.Text(" LIMIT ").Param(State.PageSize).Text(" OFFSET ").Param((long)(page - 1) * State.PageSize);
			}
			return sql;
		}

		/// <summary>The statement of this query, for a command or a batch.</summary>
		internal SqlFragment StatementSql()
		{
			switch (State.Kind)
			{
				case QueryKind.Delete:
					return new SqlFragment().Text("DELETE FROM " + FromSql()).Append(WhereSql());
				case QueryKind.Update:
				{
					var sql = new SqlFragment().Text("UPDATE " + FromSql() + " SET ");
					for (int i = 0; i < State.Values.Count; i++)
					{
						if (i > 0)
							sql.Text(", ");
						sql.Text(Sql.Quote(State.Values[i].Key.Name) + " = ").Param(State.Values[i].Value);
					}
					return sql.Append(WhereSql());
				}
				case QueryKind.Insert:
				{
					var sql = new SqlFragment().Text("INSERT INTO " + FromSql() + " (");
					sql.Text(string.Join(", ", State.Values.Select(v => Sql.Quote(v.Key.Name)))).Text(") VALUES (");
					for (int i = 0; i < State.Values.Count; i++)
					{
						if (i > 0)
							sql.Text(", ");
						sql.Param(State.Values[i].Value);
					}
					return sql.Text(")");
				}
			}
			return SelectSql(true, true);
		}

		public QueryCommand GetCommand()
		{
			var parameters = new SqlParameters();
			string text = StatementSql().Render(parameters);
			return new QueryCommand(State.Provider, text, parameters);
		}

		#endregion

		#region Execution

		/// <summary>Runs the statement (a DELETE, UPDATE ...) and returns the rows affected.</summary>
		public int Execute()
		{
			QueryCommand command = GetCommand();
			return Sql.ExecuteNonQuery(State.Provider, command.CommandSql, command.Parameters);
		}

		public List<T> ExecuteTypedList<T>() where T : new()
		{
			if (State.PostFilters.Count == 0)
			{
				var parameters = new SqlParameters();
				string text = SelectSql(true, true).Render(parameters);
				return Sql.ReadList<T>(State.Provider, text, parameters);
			}
			// Some predicates run here: page after filtering.
			var ps = new SqlParameters();
			IEnumerable<T> rows = Sql.ReadList<T>(State.Provider, SelectSql(true, false).Render(ps), ps);
			rows = ApplyPostFilters(rows);
			if (State.PageSize > 0)
				rows = rows.Skip((Math.Max(State.PageIndex, 1) - 1) * State.PageSize).Take(State.PageSize);
			return rows.ToList();
		}

		private IEnumerable<T> ApplyPostFilters<T>(IEnumerable<T> rows)
		{
			foreach (LambdaExpression filter in State.PostFilters)
			{
				Type parameterType = filter.Parameters[0].Type;
				if (!parameterType.IsAssignableFrom(typeof(T)))
					throw new NotSupportedException("The expression cannot be turned into SQL: " + filter);
				ParameterExpression row = Expression.Parameter(typeof(T), "row");
				Func<T, bool> compiled = Expression.Lambda<Func<T, bool>>(
					Expression.Invoke(filter, Expression.Convert(row, parameterType)), row).Compile();
				rows = rows.Where(compiled).ToList();
			}
			return rows;
		}

		public List<T> ToList<T>() where T : new()
		{
			return ExecuteTypedList<T>();
		}

		public T ExecuteSingle<T>() where T : new()
		{
			if (State.PostFilters.Count == 0 && State.PageSize == 0)
			{
				var parameters = new SqlParameters();
				string text = SelectSql(true, false).Render(parameters) + " LIMIT 1";
				return Sql.ReadList<T>(State.Provider, text, parameters).FirstOrDefault();
			}
			return ExecuteTypedList<T>().FirstOrDefault();
		}

		/// <summary>The number of rows of the whole query, without ordering and paging.</summary>
		public int GetRecordCount()
		{
			if (State.PostFilters.Count > 0)
			{
				Type type = State.PostFilters[0].Parameters[0].Type;
				MethodInfo method = typeof(SqlQuery).GetMethod("CountInMemory", BindingFlags.NonPublic | BindingFlags.Instance).MakeGenericMethod(type);
				return (int)method.Invoke(this, null);
			}
			var parameters = new SqlParameters();
			var sql = new SqlFragment().Text("SELECT COUNT(*) FROM (");
			if (State.Distinct || State.Aggregates.Count > 0)
				sql.Append(SelectSql(false, false));
			else
				sql.Text("SELECT 1 FROM ").Text(FromSql()).Text(JoinsSql()).Append(WhereSql());
			sql.Text(") t");
			object result = Sql.ExecuteScalar(State.Provider, sql.Render(parameters), parameters);
			return result == null || result is DBNull ? 0 : Convert.ToInt32(result);
		}

		private int CountInMemory<T>()
		{
			var ps = new SqlParameters();
			return ApplyPostFilters(Sql.ReadList<T>(State.Provider, SelectSql(false, false).Render(ps), ps)).Count();
		}

		#endregion
	}

	/// <summary>
	/// The query after From&lt;T&gt;(): Where(o => ...) then takes T's predicates without a type
	/// argument.
	/// </summary>
	public class SqlQuery<T> : SqlQuery
	{
		internal SqlQuery(QueryState state)
			: base(state)
		{
		}

		public SqlQuery Where(Expression<Func<T, bool>> expression)
		{
			AddExpression(ConstraintType.Where, expression, false);
			return this;
		}
	}

	public class Select : SqlQuery
	{
		public Select(IDataProvider provider)
			: base(provider, QueryKind.Select)
		{
		}

		/// <summary>Columns by name or as SQL text ("`schema`.`table`.`column` AS Alias").</summary>
		public Select(IDataProvider provider, params string[] columns)
			: base(provider, QueryKind.Select)
		{
			if (columns != null)
				State.Columns.AddRange(columns);
		}

		public Select(IDataProvider provider, IList<IColumn> columns)
			: base(provider, QueryKind.Select)
		{
			State.Columns.AddRange(columns.Select(c => c.QualifiedName));
		}

		public Select(IDataProvider provider, params Aggregate[] aggregates)
			: base(provider, QueryKind.Select)
		{
			State.Aggregates.AddRange(aggregates);
		}

		public bool Distinct
		{
			get { return State.Distinct; }
			set { State.Distinct = value; }
		}
	}

	public class Delete : SqlQuery
	{
		internal Delete(IDataProvider provider)
			: base(provider, QueryKind.Delete)
		{
		}
	}

	/// <summary>DELETE FROM the table of T.</summary>
	public class Delete<T> : Delete
	{
		public Delete(IDataProvider provider)
			: base(provider)
		{
			SetFrom(typeof(T).Name);
		}

		public SqlQuery Where(Expression<Func<T, bool>> expression)
		{
			AddExpression(ConstraintType.Where, expression, false);
			return this;
		}
	}

	public class Update : SqlQuery
	{
		internal Update(IDataProvider provider)
			: base(provider, QueryKind.Update)
		{
		}
	}

	/// <summary>UPDATE of the table of T.</summary>
	public class Update<T> : Update
	{
		public Update(IDataProvider provider)
			: base(provider)
		{
			SetFrom(typeof(T).Name);
		}
	}

	public class Insert : SqlQuery
	{
		public Insert(IDataProvider provider)
			: base(provider, QueryKind.Insert)
		{
		}
	}
}

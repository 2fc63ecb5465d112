// Stand-in for the SubSonic ORM, written for this project from its callers.
// LINQ: Query<T> over a table. The Where calls applied directly to the table go into SQL as far
// as they can; the rest of the expression runs in memory over the fetched rows.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using SubSonic.DataProviders;
using SubSonic.Schema;

namespace SubSonic.Linq.Structure
{
	internal interface IQueryRoot
	{
		Type ElementType { get; }
		bool IsRoot { get; }
	}

	public class DbQueryProvider : IQueryProvider
	{
		public DbQueryProvider(IDataProvider provider)
		{
			DataProvider = provider;
		}

		internal IDataProvider DataProvider { get; private set; }

		public IQueryable<TElement> CreateQuery<TElement>(Expression expression)
		{
			return new Query<TElement>(this, expression);
		}

		public IQueryable CreateQuery(Expression expression)
		{
			Type elementType = ElementTypeOf(expression.Type);
			return (IQueryable)Activator.CreateInstance(typeof(Query<>).MakeGenericType(elementType),
				BindingFlags.NonPublic | BindingFlags.Instance, null, new object[] { this, expression }, null);
		}

		public TResult Execute<TResult>(Expression expression)
		{
			return (TResult)Execute(expression);
		}

		public object Execute(Expression expression)
		{
			return new LinqPlan(this).Run(expression);
		}

		/// <summary>The SELECT of a query made only of Where calls that SQL can express (for a batch).</summary>
		internal SqlFragment SelectSqlFor(Expression expression)
		{
			return new LinqPlan(this).SelectOnly(expression);
		}

		internal static Type ElementTypeOf(Type sequenceType)
		{
			if (sequenceType.IsGenericType && sequenceType.GetGenericTypeDefinition() == typeof(IEnumerable<>))
				return sequenceType.GetGenericArguments()[0];
			foreach (Type i in sequenceType.GetInterfaces())
			{
				if (i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IEnumerable<>))
					return i.GetGenericArguments()[0];
			}
			return sequenceType;
		}
	}

	public class Query<T> : IOrderedQueryable<T>, IQueryRoot
	{
		private readonly DbQueryProvider provider;
		private readonly Expression expression;

		public Query(DbQueryProvider provider)
		{
			this.provider = provider;
			expression = Expression.Constant(this);
		}

		internal Query(DbQueryProvider provider, Expression expression)
		{
			this.provider = provider;
			this.expression = expression;
		}

		public Type ElementType
		{
			get { return typeof(T); }
		}

		public Expression Expression
		{
			get { return expression; }
		}

		public IQueryProvider Provider
		{
			get { return provider; }
		}

		bool IQueryRoot.IsRoot
		{
			get
			{
				var constant = expression as ConstantExpression;
				return constant != null && ReferenceEquals(constant.Value, this);
			}
		}

		public IEnumerator<T> GetEnumerator()
		{
			return ((IEnumerable<T>)provider.Execute(expression)).GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}

	/// <summary>
	/// Runs one LINQ expression: finds the table query at its root, sends the Where predicates
	/// applied directly to it (and the predicate of a final Count / Any / First / Single) to
	/// MySQL, and evaluates what remains with LINQ to objects over the fetched rows.
	/// </summary>
	internal sealed class LinqPlan
	{
		private static readonly string[] SingleRowMethods = { "First", "FirstOrDefault", "Single", "SingleOrDefault" };

		private readonly DbQueryProvider provider;
		private Type elementType;
		private ITable table;
		private readonly List<SqlFragment> conditions = new List<SqlFragment>();

		public LinqPlan(DbQueryProvider provider)
		{
			this.provider = provider;
		}

		private IDataProvider Data
		{
			get { return provider.DataProvider; }
		}

		private static LambdaExpression LambdaOf(Expression e)
		{
			while (e.NodeType == ExpressionType.Quote)
				e = ((UnaryExpression)e).Operand;
			return e as LambdaExpression;
		}

		/// <summary>The Queryable calls above the root, innermost first, and the root itself.</summary>
		private static List<MethodCallExpression> Chain(Expression expression, out IQueryRoot root)
		{
			var calls = new List<MethodCallExpression>();
			Expression node = expression;
			while (true)
			{
				var call = node as MethodCallExpression;
				if (call == null || call.Method.DeclaringType != typeof(Queryable) || call.Arguments.Count == 0)
					break;
				calls.Insert(0, call);
				node = call.Arguments[0];
			}
			var constant = node as ConstantExpression;
			root = constant == null ? null : constant.Value as IQueryRoot;
			if (root != null && !root.IsRoot)
				root = null;
			return calls;
		}

		private void Prepare(Type type)
		{
			elementType = type;
			table = Data == null ? null : Data.FindTable(type.Name);
			if (table == null)
				throw new InvalidOperationException("No table is registered for " + type.Name);
		}

		private Func<MemberInfo, string> ColumnResolver()
		{
			EntityInfo info = EntityInfo.For(elementType);
			return member =>
			{
				if (info.FindProperty(member.Name) == null)
					return null;
				IColumn column = table.GetColumn(member.Name);
				return column == null ? null : column.QualifiedName;
			};
		}

		/// <summary>Adds what SQL can express of the predicate; true when that is all of it.</summary>
		private bool AddPredicate(LambdaExpression lambda, List<SqlFragment> target)
		{
			bool all = true;
			Func<MemberInfo, string> resolver = ColumnResolver();
			foreach (Expression part in ExprTranslator.SplitAnd(lambda.Body))
			{
				SqlFragment fragment = ExprTranslator.TryTranslate(part, lambda.Parameters[0], resolver);
				if (fragment == null)
					all = false;
				else
					target.Add(fragment);
			}
			return all;
		}

		private bool TryAddWhole(LambdaExpression lambda)
		{
			var parts = new List<SqlFragment>();
			if (!AddPredicate(lambda, parts))
				return false;
			conditions.AddRange(parts);
			return true;
		}

		private SqlFragment FromWhere(string columns)
		{
			var sql = new SqlFragment().Text("SELECT " + columns + " FROM " + table.QualifiedName);
			for (int i = 0; i < conditions.Count; i++)
				sql.Text(i == 0 ? " WHERE " : " AND ").Append(conditions[i]);
			return sql;
		}

		private SqlFragment SelectSql()
		{
			string columns = table.Columns.Count > 0
				? string.Join(", ", table.Columns.Select(c => c.QualifiedName))
				: table.QualifiedName + ".*";
			return FromWhere(columns);
		}

		private IList Fetch(int? limit)
		{
			var list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(elementType));
			SqlFragment sql = SelectSql();
			if (limit.HasValue)
				sql.Text(" LIMIT ").Param(limit.Value);
			var parameters = new SqlParameters();
			string text = sql.Render(parameters);
			using (IDataReader reader = Sql.ExecuteReader(Data, text, parameters))
			{
				RowMapper mapper = RowMapper.For(elementType, reader);
				while (reader.Read())
					list.Add(mapper.Create(reader));
			}
			return list;
		}

		private object Scalar(SqlFragment sql)
		{
			var parameters = new SqlParameters();
			return Sql.ExecuteScalar(Data, sql.Render(parameters), parameters);
		}

		/// <summary>
		/// Only the Where calls applied directly to the table reach SQL in this stub, plus a final
		/// Count, LongCount, Any, First or Single (or their OrDefault forms) with a translatable
		/// predicate, and a final Take of a constant. OrderBy, Skip, Select, joins and any other
		/// operators run in memory over every row fetched. SubSonic's own LINQ provider translates
		/// ordering, paging, projection and joins into the SQL it sends.
		/// </summary>
		public object Run(Expression expression)
		{
			IQueryRoot root;
			List<MethodCallExpression> calls = Chain(expression, out root);
			if (root == null)
				return RunInMemory(expression);
			Prepare(root.ElementType);

			int i = 0;
			var kept = new List<MethodCallExpression>();
			for (; i < calls.Count && calls[i].Method.Name == "Where"; i++)
			{
				LambdaExpression lambda = LambdaOf(calls[i].Arguments[1]);
				if (lambda == null || lambda.Parameters.Count != 1)
					break;
				if (!AddPredicate(lambda, conditions))
					kept.Add(calls[i]);
			}

			int? limit = null;
			MethodInfo rewritten = null;
			if (kept.Count == 0 && i == calls.Count - 1)
			{
				MethodCallExpression terminal = calls[i];
				string name = terminal.Method.Name;
				LambdaExpression predicate = terminal.Arguments.Count == 2 ? LambdaOf(terminal.Arguments[1]) : null;
				bool simple = terminal.Arguments.Count == 1 ||
					(predicate != null && predicate.Parameters.Count == 1 && TryAddWhole(predicate));
				if (simple && (name == "Count" || name == "LongCount"))
				{
					object count = Scalar(FromWhere("COUNT(*)"));
					return name == "Count" ? (object)Convert.ToInt32(count) : Convert.ToInt64(count);
				}
				if (simple && name == "Any")
				{
					var sql = new SqlFragment().Text("SELECT EXISTS(").Append(FromWhere("1")).Text(")");
					return Convert.ToInt64(Scalar(sql)) != 0;
				}
				if (simple && SingleRowMethods.Contains(name))
				{
					limit = name.StartsWith("First", StringComparison.Ordinal) ? 1 : 2;
					if (terminal.Arguments.Count == 2)
					{
						rewritten = typeof(Queryable).GetMethods()
							.First(m => m.Name == name && m.GetParameters().Length == 1)
							.MakeGenericMethod(elementType);
					}
				}
				if (name == "Take" && terminal.Arguments[1] is ConstantExpression)
					limit = Convert.ToInt32(((ConstantExpression)terminal.Arguments[1]).Value);
			}

			IList rows = Fetch(limit);
			Type queryableType = typeof(IQueryable<>).MakeGenericType(elementType);
			IQueryable source = Queryable.AsQueryable(rows);
			Expression rebuilt = Expression.Constant(source, queryableType);
			foreach (MethodCallExpression where in kept)
				rebuilt = Expression.Call(where.Method, rebuilt, where.Arguments[1]);
			for (int j = i; j < calls.Count; j++)
			{
				if (j == i && rewritten != null)
					rebuilt = Expression.Call(rewritten, rebuilt);
				else
					rebuilt = Expression.Call(calls[j].Method, new[] { rebuilt }.Concat(calls[j].Arguments.Skip(1)));
			}
			if (rebuilt is ConstantExpression)
				return rows;
			return Evaluate(rebuilt, (IQueryProvider)source);
		}

		private static object Evaluate(Expression expression, IQueryProvider inMemory)
		{
			if (typeof(IQueryable).IsAssignableFrom(expression.Type))
				return inMemory.CreateQuery(expression);
			return inMemory.Execute(expression);
		}

		/// <summary>An expression that is not a chain over one table: every table is read whole.</summary>
		private object RunInMemory(Expression expression)
		{
			var replacer = new RootReplacer(this);
			Expression rebuilt = replacer.Visit(expression);
			IQueryProvider inMemory = (IQueryProvider)Queryable.AsQueryable(new object[0]);
			return Evaluate(rebuilt, inMemory);
		}

		private sealed class RootReplacer : ExpressionVisitor
		{
			private readonly LinqPlan owner;

			public RootReplacer(LinqPlan owner)
			{
				this.owner = owner;
			}

			protected override Expression VisitConstant(ConstantExpression node)
			{
				var root = node.Value as IQueryRoot;
				if (root == null || !root.IsRoot)
					return node;
				var plan = new LinqPlan(owner.provider);
				plan.Prepare(root.ElementType);
				return Expression.Constant(Queryable.AsQueryable(plan.Fetch(null)), typeof(IQueryable<>).MakeGenericType(root.ElementType));
			}
		}

		/// <summary>The SELECT of a chain of Where calls that SQL expresses entirely.</summary>
		public SqlFragment SelectOnly(Expression expression)
		{
			IQueryRoot root;
			List<MethodCallExpression> calls = Chain(expression, out root);
			if (root == null)
				throw new NotSupportedException("Only queries over one table can be batched");
			Prepare(root.ElementType);
			foreach (MethodCallExpression call in calls)
			{
				LambdaExpression lambda = call.Method.Name == "Where" ? LambdaOf(call.Arguments[1]) : null;
				if (lambda == null || lambda.Parameters.Count != 1 || !AddPredicate(lambda, conditions))
					throw new NotSupportedException("The query cannot be turned into SQL for a batch: " + expression);
			}
			return SelectSql();
		}
	}
}

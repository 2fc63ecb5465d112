// Stand-in for the SubSonic ORM, written for this project from its callers.
// Translation of simple lambda predicates into MySQL conditions with parameters.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Reflection;
using System.Text;

namespace SubSonic.DataProviders
{
	/// <summary>
	/// A piece of SQL whose values become parameters only when it is rendered, so that a batch
	/// can number them once across all its statements.
	/// </summary>
	internal sealed class SqlFragment
	{
		private sealed class Value
		{
			public object Item;
		}

		private readonly List<object> parts = new List<object>();

		public SqlFragment Text(string text)
		{
			parts.Add(text);
			return this;
		}

		public SqlFragment Param(object value)
		{
			parts.Add(new Value { Item = value });
			return this;
		}

		public SqlFragment Append(SqlFragment other)
		{
			parts.AddRange(other.parts);
			return this;
		}

		public void Render(StringBuilder sb, SqlParameters parameters)
		{
			foreach (object part in parts)
			{
				var value = part as Value;
				if (value != null)
					sb.Append(parameters.Add(value.Item));
				else
					sb.Append((string)part);
			}
		}

		public string Render(SqlParameters parameters)
		{
			var sb = new StringBuilder();
			Render(sb, parameters);
			return sb.ToString();
		}
	}

	/// <summary>
	/// Turns a predicate over one lambda parameter into SQL. Supported: comparisons of columns
	/// with values or columns, null tests, AND/OR/NOT, boolean columns, string StartsWith /
	/// EndsWith / Contains (LIKE), list.Contains(column) (IN), string.IsNullOrEmpty, HasValue.
	/// Anything not depending on the parameter is evaluated and sent as a parameter. Returns null
	/// when the predicate cannot be translated.
	/// </summary>
	internal sealed class ExprTranslator
	{
		private sealed class UnsupportedException : Exception
		{
		}

		private readonly ParameterExpression parameter;
		private readonly Func<MemberInfo, string> columnOf;

		private ExprTranslator(ParameterExpression parameter, Func<MemberInfo, string> columnOf)
		{
			this.parameter = parameter;
			this.columnOf = columnOf;
		}

		/// <param name="columnOf">SQL of the column behind a member of the parameter, or null.</param>
		public static SqlFragment TryTranslate(LambdaExpression lambda, Func<MemberInfo, string> columnOf)
		{
			if (lambda == null || lambda.Parameters.Count != 1)
				return null;
			return TryTranslate(lambda.Body, lambda.Parameters[0], columnOf);
		}

		public static SqlFragment TryTranslate(Expression predicate, ParameterExpression parameter, Func<MemberInfo, string> columnOf)
		{
			try
			{
				return new ExprTranslator(parameter, columnOf).Predicate(predicate);
			}
			catch (Exception)
			{
				// Not expressible, or a value that cannot be computed here (the rows then decide).
				return null;
			}
		}

		/// <summary>The operands of the top-level ANDs of a predicate.</summary>
		public static List<Expression> SplitAnd(Expression predicate)
		{
			var result = new List<Expression>();
			var binary = predicate as BinaryExpression;
			if (binary != null && binary.NodeType == ExpressionType.AndAlso)
			{
				result.AddRange(SplitAnd(binary.Left));
				result.AddRange(SplitAnd(binary.Right));
			}
			else
				result.Add(predicate);
			return result;
		}

		private static Exception Fail()
		{
			return new UnsupportedException();
		}

		private SqlFragment Predicate(Expression e)
		{
			if (!DependsOn(e, parameter))
			{
				object value = Evaluate(e);
				return new SqlFragment().Text(value is bool && (bool)value ? "1=1" : "1=0");
			}
			switch (e.NodeType)
			{
				case ExpressionType.AndAlso:
				case ExpressionType.And:
					if (e.Type != typeof(bool))
						throw Fail();
					return Join((BinaryExpression)e, " AND ");
				case ExpressionType.OrElse:
				case ExpressionType.Or:
					if (e.Type != typeof(bool))
						throw Fail();
					return Join((BinaryExpression)e, " OR ");
				case ExpressionType.Not:
					return new SqlFragment().Text("NOT (").Append(Predicate(((UnaryExpression)e).Operand)).Text(")");
				case ExpressionType.Equal:
				case ExpressionType.NotEqual:
				case ExpressionType.LessThan:
				case ExpressionType.LessThanOrEqual:
				case ExpressionType.GreaterThan:
				case ExpressionType.GreaterThanOrEqual:
					return Compare((BinaryExpression)e);
				case ExpressionType.Convert:
					return Predicate(((UnaryExpression)e).Operand);
				case ExpressionType.MemberAccess:
					return MemberPredicate((MemberExpression)e);
				case ExpressionType.Call:
					return CallPredicate((MethodCallExpression)e);
			}
			throw Fail();
		}

		private SqlFragment Join(BinaryExpression b, string op)
		{
			return new SqlFragment().Text("(").Append(Predicate(b.Left)).Text(op).Append(Predicate(b.Right)).Text(")");
		}

		private SqlFragment MemberPredicate(MemberExpression m)
		{
			// x.Nullable.HasValue
			if (m.Member.Name == "HasValue" && m.Expression != null && Nullable.GetUnderlyingType(m.Expression.Type) != null)
				return new SqlFragment().Text(Column(m.Expression) + " IS NOT NULL");
			// A boolean column on its own.
			if (m.Type == typeof(bool))
				return new SqlFragment().Text(Column(m) + " = ").Param(true);
			throw Fail();
		}

		private SqlFragment CallPredicate(MethodCallExpression call)
		{
			MethodInfo method = call.Method;
			if (method.DeclaringType == typeof(string) && call.Object != null && call.Arguments.Count == 1 &&
				(method.Name == "StartsWith" || method.Name == "EndsWith" || method.Name == "Contains") &&
				call.Arguments[0].Type == typeof(string) && !DependsOn(call.Arguments[0], parameter))
			{
				string column = Column(call.Object);
				object value = Evaluate(call.Arguments[0]);
				if (value == null)
					return new SqlFragment().Text("1=0");
				string text = EscapeLike((string)value);
				if (method.Name == "StartsWith")
					text = text + "%";
				else if (method.Name == "EndsWith")
					text = "%" + text;
				else
					text = "%" + text + "%";
				return new SqlFragment().Text(column + " LIKE ").Param(text);
			}
			if (method.DeclaringType == typeof(string) && method.IsStatic && method.Name == "IsNullOrEmpty" && call.Arguments.Count == 1)
			{
				string column = Column(call.Arguments[0]);
				return new SqlFragment().Text("(" + column + " IS NULL OR " + column + " = '')");
			}
			if (method.Name == "Equals" && call.Object != null && call.Arguments.Count == 1)
				return Compare(ExpressionType.Equal, call.Object, call.Arguments[0]);
			if (method.Name == "Contains")
			{
				Expression source = null, item = null;
				if (method.IsStatic && call.Arguments.Count == 2)
				{
					source = call.Arguments[0];
					item = call.Arguments[1];
				}
				else if (!method.IsStatic && call.Arguments.Count == 1 && call.Object != null)
				{
					source = call.Object;
					item = call.Arguments[0];
				}
				if (source != null && !DependsOn(source, parameter) && typeof(IEnumerable).IsAssignableFrom(source.Type) && source.Type != typeof(string))
				{
					string column = Column(item);
					var values = Evaluate(source) as IEnumerable;
					return In(column, values);
				}
			}
			throw Fail();
		}

		internal static SqlFragment In(string column, IEnumerable values)
		{
			var fragment = new SqlFragment();
			bool hasNull = false;
			var items = new List<object>();
			if (values != null)
			{
				foreach (object v in values)
				{
					if (v == null)
						hasNull = true;
					else
						items.Add(v);
				}
			}
			if (items.Count == 0)
				return fragment.Text(hasNull ? column + " IS NULL" : "1=0");
			if (hasNull)
				fragment.Text("(");
			fragment.Text(column + " IN (");
			for (int i = 0; i < items.Count; i++)
			{
				if (i > 0)
					fragment.Text(", ");
				fragment.Param(items[i]);
			}
			fragment.Text(")");
			if (hasNull)
				fragment.Text(" OR " + column + " IS NULL)");
			return fragment;
		}

		internal static string EscapeLike(string text)
		{
			return text.Replace("\\", "\\\\").Replace("%", "\\%").Replace("_", "\\_");
		}

		private SqlFragment Compare(BinaryExpression b)
		{
			return Compare(b.NodeType, b.Left, b.Right);
		}

		private SqlFragment Compare(ExpressionType op, Expression left, Expression right)
		{
			bool leftDepends = DependsOn(left, parameter);
			bool rightDepends = DependsOn(right, parameter);
			if (leftDepends && rightDepends)
				return new SqlFragment().Text(Column(left) + " " + Operator(op) + " " + Column(right));
			if (!leftDepends)
			{
				Expression t = left;
				left = right;
				right = t;
				op = Flip(op);
			}
			string column = Column(left);
			object value = Evaluate(right);
			if (value == null)
			{
				if (op == ExpressionType.Equal)
					return new SqlFragment().Text(column + " IS NULL");
				if (op == ExpressionType.NotEqual)
					return new SqlFragment().Text(column + " IS NOT NULL");
				return new SqlFragment().Text("1=0");
			}
			if (op == ExpressionType.NotEqual)
			{
				// C# treats null as different from any value; SQL would drop the NULL rows.
				return new SqlFragment().Text("(" + column + " <> ").Param(value).Text(" OR " + column + " IS NULL)");
			}
			return new SqlFragment().Text(column + " " + Operator(op) + " ").Param(value);
		}

		private static string Operator(ExpressionType op)
		{
			switch (op)
			{
				case ExpressionType.Equal:
					return "=";
				case ExpressionType.NotEqual:
					return "<>";
				case ExpressionType.LessThan:
					return "<";
				case ExpressionType.LessThanOrEqual:
					return "<=";
				case ExpressionType.GreaterThan:
					return ">";
				case ExpressionType.GreaterThanOrEqual:
					return ">=";
			}
			throw Fail();
		}

		private static ExpressionType Flip(ExpressionType op)
		{
			switch (op)
			{
				case ExpressionType.LessThan:
					return ExpressionType.GreaterThan;
				case ExpressionType.LessThanOrEqual:
					return ExpressionType.GreaterThanOrEqual;
				case ExpressionType.GreaterThan:
					return ExpressionType.LessThan;
				case ExpressionType.GreaterThanOrEqual:
					return ExpressionType.LessThanOrEqual;
			}
			return op;
		}

		private static Expression StripConvert(Expression e)
		{
			while (e.NodeType == ExpressionType.Convert || e.NodeType == ExpressionType.ConvertChecked || e.NodeType == ExpressionType.Quote)
				e = ((UnaryExpression)e).Operand;
			return e;
		}

		/// <summary>The SQL column behind x.Member (through conversions and Nullable.Value).</summary>
		private string Column(Expression e)
		{
			e = StripConvert(e);
			var m = e as MemberExpression;
			if (m == null)
				throw Fail();
			if (m.Member.Name == "Value" && m.Expression != null && Nullable.GetUnderlyingType(m.Expression.Type) != null)
				return Column(m.Expression);
			if (m.Expression == null || StripConvert(m.Expression) != parameter)
				throw Fail();
			string column = columnOf(m.Member);
			if (column == null)
				throw Fail();
			return column;
		}

		internal static bool DependsOn(Expression e, ParameterExpression parameter)
		{
			var finder = new ParameterFinder(parameter);
			finder.Visit(e);
			return finder.Found;
		}

		private sealed class ParameterFinder : ExpressionVisitor
		{
			private readonly ParameterExpression parameter;

			public ParameterFinder(ParameterExpression parameter)
			{
				this.parameter = parameter;
			}

			public bool Found { get; private set; }

			protected override Expression VisitParameter(ParameterExpression node)
			{
				if (node == parameter)
					Found = true;
				return node;
			}
		}

		/// <summary>The value of an expression that does not depend on the lambda parameter.</summary>
		internal static object Evaluate(Expression e)
		{
			switch (e.NodeType)
			{
				case ExpressionType.Constant:
					return ((ConstantExpression)e).Value;
				case ExpressionType.MemberAccess:
				{
					var m = (MemberExpression)e;
					object target = m.Expression == null ? null : Evaluate(m.Expression);
					var field = m.Member as FieldInfo;
					if (field != null)
						return field.GetValue(target);
					var property = m.Member as PropertyInfo;
					if (property != null && (target != null || m.Expression == null))
						return property.GetValue(target, null);
					break;
				}
				case ExpressionType.Convert:
				case ExpressionType.ConvertChecked:
				{
					var u = (UnaryExpression)e;
					if (u.Method == null)
					{
						object value = Evaluate(u.Operand);
						if (value == null)
							return null;
						return TypeConv.ChangeType(value, u.Type);
					}
					break;
				}
			}
			return Expression.Lambda<Func<object>>(Expression.Convert(e, typeof(object))).Compile(true)();
		}
	}
}

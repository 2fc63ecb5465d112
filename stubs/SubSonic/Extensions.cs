// Stand-in for the SubSonic ORM, written for this project from its callers.
// Extension methods: reader loading, commands for an entity, type conversion, lambda parsing.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using SubSonic.DataProviders;
using SubSonic.Query;
using SubSonic.Schema;

namespace SubSonic.Extensions
{
	public static class Database
	{
		/// <summary>Copies the current row of the reader into the item (by column name or alias).</summary>
		public static void Load<T>(this IDataReader rdr, T item)
		{
			RowMapper.For(item.GetType(), rdr).Fill(item, rdr);
		}

		/// <summary>UPDATE of the item's dirty columns, by its key.</summary>
		public static Update ToUpdateQuery<T>(this T item, IDataProvider provider)
		{
			ITable table = EntityCommands.TableFor(item.GetType(), provider);
			var query = new Update(provider);
			query.State.FromTable = table;
			query.State.FromName = table.Name;
			query.State.Values.AddRange(EntityCommands.UpdateValues(item, table));
			IColumn key = EntityCommands.KeyColumn(item, table);
			object keyValue = EntityInfo.For(item.GetType()).GetValue(item, key.Name);
			// Nothing dirty: the key is set to itself, so the command stays valid and changes nothing.
			if (query.State.Values.Count == 0)
				query.State.Values.Add(new KeyValuePair<IColumn, object>(key, keyValue));
			query.Where(key).IsEqualTo(keyValue);
			return query;
		}

		/// <summary>INSERT of the item's columns (all but auto-increment and read-only ones).</summary>
		public static Insert ToInsertQuery<T>(this T item, IDataProvider provider)
		{
			ITable table = EntityCommands.TableFor(item.GetType(), provider);
			var query = new Insert(provider);
			query.State.FromTable = table;
			query.State.FromName = table.Name;
			query.State.Values.AddRange(EntityCommands.InsertValues(item, table));
			return query;
		}

		/// <summary>DELETE of the item's row, by its key.</summary>
		public static Delete ToDeleteQuery<T>(this T item, IDataProvider provider)
		{
			ITable table = EntityCommands.TableFor(item.GetType(), provider);
			var query = new Delete(provider);
			query.State.FromTable = table;
			query.State.FromName = table.Name;
			EntityCommands.WhereKey(query, item, table);
			return query;
		}
	}

	public static class Objects
	{
		/// <summary>The value converted to T (DBNull and null give T's default).</summary>
		public static T ChangeTypeTo<T>(this object value)
		{
			return (T)TypeConv.ChangeType(value, typeof(T));
		}
	}

	public static class Linq
	{
		/// <summary>The member name of x => x.Column (through boxing conversions).</summary>
		public static string ParseObjectValue(this LambdaExpression expression)
		{
			Expression body = expression.Body;
			while (body.NodeType == ExpressionType.Convert || body.NodeType == ExpressionType.ConvertChecked)
				body = ((UnaryExpression)body).Operand;
			var member = body as MemberExpression;
			if (member == null)
				throw new ArgumentException("The expression does not name a member: " + expression);
			return member.Member.Name;
		}

		/// <summary>
		/// The predicate as a WHERE constraint; it is turned into SQL by the query it is added to.
		/// </summary>
		public static SubSonic.Query.Constraint ParseConstraint(this LambdaExpression expression)
		{
			return new SubSonic.Query.Constraint(ConstraintType.Where, expression, null, false, null);
		}
	}

	/// <summary>
	/// Column values and key conditions of an entity, shared by the extensions and the repository.
	/// </summary>
	internal static class EntityCommands
	{
		public static ITable TableFor(Type type, IDataProvider provider)
		{
			ITable table = provider == null ? null : provider.FindTable(type.Name);
			if (table == null)
				throw new InvalidOperationException("No table is registered for " + type.Name);
			return table;
		}

		private static bool Writable(IColumn column)
		{
			return !column.AutoIncrement && !column.IsReadOnly;
		}

		public static IEnumerable<KeyValuePair<IColumn, object>> InsertValues(object item, ITable table)
		{
			EntityInfo info = EntityInfo.For(item.GetType());
			foreach (IColumn column in table.Columns.Where(Writable))
			{
				PropertyInfo property = info.FindProperty(column.Name);
				if (property == null || property.GetGetMethod() == null)
					continue;
				yield return new KeyValuePair<IColumn, object>(column, property.GetValue(item, null));
			}
		}

		/// <summary>The dirty columns (all columns when the class keeps no dirty list), key excluded.</summary>
		public static IEnumerable<KeyValuePair<IColumn, object>> UpdateValues(object item, ITable table)
		{
			EntityInfo info = EntityInfo.For(item.GetType());
			IList<IColumn> dirty = info.GetDirtyColumns(item);
			IEnumerable<IColumn> columns = dirty == null
				? table.Columns
				: dirty.Select(d => table.GetColumn(d.Name)).Where(c => c != null).Distinct();
			foreach (IColumn column in columns.Where(c => Writable(c) && !c.IsPrimaryKey))
			{
				PropertyInfo property = info.FindProperty(column.Name);
				if (property == null || property.GetGetMethod() == null)
					continue;
				yield return new KeyValuePair<IColumn, object>(column, property.GetValue(item, null));
			}
		}

		public static IColumn KeyColumn(object item, ITable table)
		{
			if (table.PrimaryKey != null)
				return table.PrimaryKey;
			string name = EntityInfo.For(item.GetType()).GetKeyName(item, table);
			IColumn column = table.GetColumn(name);
			if (column == null)
				throw new InvalidOperationException("The table " + table.Name + " has no key column");
			return column;
		}

		public static void WhereKey(SqlQuery query, object item, ITable table)
		{
			IColumn key = KeyColumn(item, table);
			object value = EntityInfo.For(item.GetType()).GetValue(item, key.Name);
			query.Where(key).IsEqualTo(value);
		}
	}
}

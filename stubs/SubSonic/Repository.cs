// Stand-in for the SubSonic ORM, written for this project from its callers.
// Repository: reading and writing the entities of one table.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Linq.Expressions;
using SubSonic.DataProviders;
using SubSonic.Extensions;
using SubSonic.Linq.Structure;
using SubSonic.Query;
using SubSonic.Schema;

namespace SubSonic.Repository
{
	/// <summary>
	/// Reads and writes entity T in the table found by T's type name, through the context's data
	/// provider. Reads use LINQ queries, while paging, deletes and inserts build Select, Delete and
	/// insert commands. Update skips an item with no changed columns, and Add and Update clear the
	/// item's dirty state after writing.
	/// </summary>
	public interface IRepository<T>
	{
		ITable GetTable();
		bool Load(T item, Expression<Func<T, bool>> expression);
		bool Load<TItem>(TItem item, Expression<Func<TItem, bool>> expression) where TItem : class, new();
		IQueryable<T> Find(Expression<Func<T, bool>> expression);
		IQueryable<T> GetAll();
		PagedList<T> GetPaged(string sortBy, int pageIndex, int pageSize);
		PagedList<T> GetPaged(int pageIndex, int pageSize);
		object Add(T item, IDataProvider provider);
		int Update(T item, IDataProvider provider);
		int Update(IEnumerable<T> items);
		int Delete(object key);
		int Delete(object key, IDataProvider provider);
		int DeleteMany(Expression<Func<T, bool>> expression);
	}

	/// <summary>
	/// The repository of entity T over the table whose ClassName is T's name, in the database of
	/// the given context.
	/// </summary>
	public class SubSonicRepository<T> : IRepository<T> where T : class, new()
	{
		private readonly IQuerySurface db;

		public SubSonicRepository(IQuerySurface db)
		{
			this.db = db;
		}

		private IDataProvider Provider
		{
			get { return db.Provider; }
		}

		public ITable GetTable()
		{
			return Provider.FindTable(typeof(T).Name);
		}

		private ITable Table(IDataProvider provider)
		{
			return (provider == null ? null : provider.FindTable(typeof(T).Name)) ?? EntityCommands.TableFor(typeof(T), Provider);
		}

		public IQueryable<T> GetAll()
		{
			return new Query<T>(new DbQueryProvider(Provider));
		}

		public IQueryable<T> Find(Expression<Func<T, bool>> expression)
		{
			return GetAll().Where(expression);
		}

		public bool Load(T item, Expression<Func<T, bool>> expression)
		{
			return LoadInto(item, expression);
		}

		public bool Load<TItem>(TItem item, Expression<Func<TItem, bool>> expression) where TItem : class, new()
		{
			return LoadInto(item, expression);
		}

		/// <summary>Reads the first matching row into the item; false when there is none.</summary>
		private bool LoadInto<TItem>(TItem item, Expression<Func<TItem, bool>> expression) where TItem : class, new()
		{
			TItem found = new Query<TItem>(new DbQueryProvider(Provider)).Where(expression).FirstOrDefault();
			if (found == null)
				return false;
			EntityInfo info = EntityInfo.For(item.GetType());
			ITable table = EntityCommands.TableFor(typeof(TItem), Provider);
			foreach (IColumn column in table.Columns)
			{
				var property = info.FindProperty(column.Name);
				if (property == null || property.GetGetMethod() == null)
					continue;
				info.SetValue(item, property, property.GetValue(found, null));
			}
			info.MarkLoaded(item);
			return true;
		}

		public PagedList<T> GetPaged(string sortBy, int pageIndex, int pageSize)
		{
			ITable table = Table(Provider);
			var query = new Select(Provider).From(table.Name);
			if (!string.IsNullOrEmpty(sortBy))
				query.OrderAsc(sortBy);
			List<T> items = query.Paged(pageIndex + 1, pageSize).ExecuteTypedList<T>();
			// The page here carries only its rows, unlike SubSonic's own PagedList, which also
			// reports the total count, total pages, page index and page size.
			return new PagedList<T>(items);
		}

		public PagedList<T> GetPaged(int pageIndex, int pageSize)
		{
			ITable table = Table(Provider);
			return GetPaged(table.PrimaryKey != null ? table.PrimaryKey.Name : null, pageIndex, pageSize);
		}

		/// <summary>
		/// Inserts the item and returns the generated key of an auto-increment key, else the key
		/// value of the item.
		/// </summary>
		public object Add(T item, IDataProvider provider)
		{
			provider = provider ?? Provider;
			ITable table = Table(provider);
			EntityInfo info = EntityInfo.For(item.GetType());
			QueryCommand command = item.ToInsertQuery(provider).GetCommand();
			IColumn key = table.PrimaryKey;
			object result;
			using (DbCommand dbCommand = command.ToDbCommand())
			using (DbConnection connection = dbCommand.Connection)
			{
				connection.Open();
				dbCommand.ExecuteNonQuery();
				if (key != null && key.AutoIncrement)
				{
					dbCommand.CommandText = "SELECT LAST_INSERT_ID()";
					dbCommand.Parameters.Clear();
					result = Convert.ToInt64(dbCommand.ExecuteScalar());
				}
				else
					result = info.GetKeyValue(item, table);
			}
			info.ClearDirty(item);
			return result;
		}

		/// <summary>Writes the dirty columns of the item; returns the rows affected.</summary>
		public int Update(T item, IDataProvider provider)
		{
			provider = provider ?? Provider;
			if (!EntityCommands.UpdateValues(item, Table(provider)).Any())
				return 0;
			int result = item.ToUpdateQuery(provider).Execute();
			EntityInfo.For(item.GetType()).ClearDirty(item);
			return result;
		}

		public int Update(IEnumerable<T> items)
		{
			int result = 0;
			foreach (T item in items)
				result += Update(item, Provider);
			return result;
		}

		public int Delete(object key)
		{
			return Delete(key, Provider);
		}

		public int Delete(object key, IDataProvider provider)
		{
			provider = provider ?? Provider;
			ITable table = Table(provider);
			IColumn keyColumn = table.PrimaryKey ?? table.GetColumn(EntityInfo.For(typeof(T)).GetKeyName(null, table));
			if (keyColumn == null)
				throw new InvalidOperationException("The table " + table.Name + " has no key column");
			return new Delete<T>(provider).Where(keyColumn).IsEqualTo(key).Execute();
		}

		/// <summary>DELETE ... WHERE the predicate (rows it cannot express in SQL are found first).</summary>
		public int DeleteMany(Expression<Func<T, bool>> expression)
		{
			var query = new Delete<T>(Provider);
			if (query.TranslateLambda(expression) != null)
				return query.Where(expression).Execute();
			ITable table = Table(Provider);
			IColumn keyColumn = table.PrimaryKey;
			if (keyColumn == null)
				throw new NotSupportedException("The expression cannot be turned into SQL: " + expression);
			EntityInfo info = EntityInfo.For(typeof(T));
			List<object> keys = GetAll().Where(expression).AsEnumerable().Select(x => info.GetValue(x, keyColumn.Name)).ToList();
			if (keys.Count == 0)
				return 0;
			return new Delete<T>(Provider).Where(keyColumn).In(keys).Execute();
		}
	}
}

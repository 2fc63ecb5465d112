// Stand-in for the SubSonic ORM, written for this project from its callers.
// Batch: several SELECTs sent as one multi-statement command, read as one reader.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using SubSonic.DataProviders;
using SubSonic.Linq.Structure;

namespace SubSonic.Query
{
	public class BatchQuery
	{
		private readonly IDataProvider provider;
		private readonly DbQueryProvider queryProvider;
		private readonly List<Func<SqlFragment>> queue = new List<Func<SqlFragment>>();

		public BatchQuery(IDataProvider provider, DbQueryProvider queryProvider)
		{
			this.provider = provider;
			this.queryProvider = queryProvider;
		}

		/// <summary>A LINQ query made of Where calls that SQL expresses.</summary>
		public void Queue<T>(IQueryable<T> query)
		{
			DbQueryProvider owner = query.Provider as DbQueryProvider ?? queryProvider;
			System.Linq.Expressions.Expression expression = query.Expression;
			queue.Add(() => owner.SelectSqlFor(expression));
		}

		public void Queue(ISqlQuery query)
		{
			var sqlQuery = query as SqlQuery;
			if (sqlQuery == null)
				throw new ArgumentException("Only queries of the query builder can be batched");
			queue.Add(() => sqlQuery.StatementSql());
		}

		/// <summary>One reader over the result sets of the queued queries, in queue order.</summary>
		public IDataReader ExecuteReader()
		{
			if (queue.Count == 0)
				throw new InvalidOperationException("There's nothing in the queue");
			var parameters = new SqlParameters();
			var sb = new StringBuilder();
			foreach (Func<SqlFragment> item in queue)
			{
				item().Render(sb, parameters);
				sb.Append(";\n");
			}
			return Sql.ExecuteReader(provider, sb.ToString(), parameters);
		}
	}
}

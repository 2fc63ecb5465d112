// Stand-in for the SubSonic ORM, written for this project from its callers.
// Data providers: the MySQL provider, its factory and the low-level command helpers.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.Common;
using MySql.Data.MySqlClient;
using SubSonic.Schema;

namespace SubSonic.DataProviders
{
	/// <summary>
	/// A database reached through one connection string, with the tables that the caller
	/// registered in its schema.
	/// </summary>
	public interface IDataProvider
	{
		string ConnectionString { get; }
		DatabaseSchema Schema { get; }
		/// <summary>The table whose Name or ClassName is the given name, ignoring case; null if none.</summary>
		ITable FindTable(string tableName);
	}

	/// <summary>
	/// The tables known to a provider. Empty for a new provider: the database context registers
	/// its tables.
	/// </summary>
	public class DatabaseSchema
	{
		private readonly List<ITable> tables = new List<ITable>();

		public IList<ITable> Tables
		{
			get { return tables; }
		}
	}

	public static class ProviderFactory
	{
		/// <summary>
		/// A new provider on each call. Only MySQL (MySql.Data.MySqlClient) is served; an empty
		/// provider name means MySQL as well.
		/// </summary>
		public static IDataProvider GetProvider(string connectionString, string providerName)
		{
			if (!string.IsNullOrEmpty(providerName) &&
				providerName.IndexOf("MySql", StringComparison.OrdinalIgnoreCase) < 0)
				throw new NotSupportedException("Unsupported data provider: " + providerName);
			return new MySqlDataProvider(connectionString);
		}

		/// <summary>
		/// Reads the connection string and provider name from the configuration entry.
		/// </summary>
		public static IDataProvider GetProvider(string connectionStringName)
		{
			ConnectionStringSettings settings = ConfigurationManager.ConnectionStrings[connectionStringName];
			if (settings == null)
				throw new ArgumentException("Connection string '" + connectionStringName + "' does not exist");
			return GetProvider(settings.ConnectionString, settings.ProviderName);
		}
	}

	internal sealed class MySqlDataProvider : IDataProvider
	{
		private readonly DatabaseSchema schema = new DatabaseSchema();

		public MySqlDataProvider(string connectionString)
		{
			ConnectionString = connectionString ?? string.Empty;
		}

		public string ConnectionString { get; private set; }

		public DatabaseSchema Schema
		{
			get { return schema; }
		}

		public ITable FindTable(string tableName)
		{
			if (tableName == null)
				return null;
			foreach (ITable table in schema.Tables)
			{
				if (string.Equals(table.Name, tableName, StringComparison.OrdinalIgnoreCase))
					return table;
			}
			foreach (ITable table in schema.Tables)
			{
				if (string.Equals(table.ClassName, tableName, StringComparison.OrdinalIgnoreCase))
					return table;
			}
			return null;
		}
	}

	/// <summary>
	/// Parameters of one command (or of one batch): names stay unique across everything rendered
	/// with the same instance.
	/// </summary>
	internal sealed class SqlParameters
	{
		private readonly List<KeyValuePair<string, object>> items = new List<KeyValuePair<string, object>>();

		public IList<KeyValuePair<string, object>> Items
		{
			get { return items; }
		}

		public string Add(object value)
		{
			string name = "@p" + items.Count;
			items.Add(new KeyValuePair<string, object>(name, Sql.ToDbValue(value)));
			return name;
		}
	}

	/// <summary>
	/// Low-level helpers shared by the query builder, the LINQ provider and the repository.
	/// </summary>
	internal static class Sql
	{
		public static string Quote(string name)
		{
			return "`" + (name ?? string.Empty).Replace("`", "``") + "`";
		}

		/// <summary>A connection string that is the word "test" opens nothing.</summary>
		public static bool IsTest(IDataProvider provider)
		{
			return provider != null && string.Equals(provider.ConnectionString, "test", StringComparison.OrdinalIgnoreCase);
		}

		public static object ToDbValue(object value)
		{
			if (value == null)
				return DBNull.Value;
			Type type = value.GetType();
			if (type.IsEnum)
				return Convert.ChangeType(value, Enum.GetUnderlyingType(type));
			return value;
		}

		public static DbCommand CreateCommand(IDataProvider provider, string text, SqlParameters parameters)
		{
			if (provider == null)
				throw new InvalidOperationException("The query has no data provider");
			// A test provider's connection string ("test") is no connection string: its commands
			// get a connection that is never opened.
			var connection = IsTest(provider) ? new MySqlConnection() : new MySqlConnection(provider.ConnectionString);
			var command = new MySqlCommand(text, connection);
			if (parameters != null)
			{
				foreach (KeyValuePair<string, object> p in parameters.Items)
					command.Parameters.AddWithValue(p.Key, p.Value);
			}
			return command;
		}

		public static int ExecuteNonQuery(IDataProvider provider, string text, SqlParameters parameters)
		{
			using (DbCommand command = CreateCommand(provider, text, parameters))
			using (DbConnection connection = command.Connection)
			{
				connection.Open();
				return command.ExecuteNonQuery();
			}
		}

		public static object ExecuteScalar(IDataProvider provider, string text, SqlParameters parameters)
		{
			using (DbCommand command = CreateCommand(provider, text, parameters))
			using (DbConnection connection = command.Connection)
			{
				connection.Open();
				return command.ExecuteScalar();
			}
		}

		/// <summary>The reader closes its connection when it is closed.</summary>
		public static IDataReader ExecuteReader(IDataProvider provider, string text, SqlParameters parameters)
		{
			DbCommand command = CreateCommand(provider, text, parameters);
			DbConnection connection = command.Connection;
			try
			{
				connection.Open();
				return command.ExecuteReader(CommandBehavior.CloseConnection);
			}
			catch
			{
				connection.Dispose();
				throw;
			}
		}

		/// <summary>Reads every row of the query into new objects of type T.</summary>
		public static List<T> ReadList<T>(IDataProvider provider, string text, SqlParameters parameters)
		{
			var result = new List<T>();
			using (IDataReader reader = ExecuteReader(provider, text, parameters))
			{
				RowMapper mapper = RowMapper.For(typeof(T), reader);
				while (reader.Read())
					result.Add((T)mapper.Create(reader));
			}
			return result;
		}
	}
}

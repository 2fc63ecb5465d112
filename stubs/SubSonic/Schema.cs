// Stand-in for the SubSonic ORM, written for this project from its callers.
// Schema: tables, columns, the active-record marker and the paged list.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using SubSonic.DataProviders;

namespace SubSonic.Schema
{
	/// <summary>
	/// A table (or view) as the table classes describe it.
	/// </summary>
	public interface ITable
	{
		string Name { get; }
		string ClassName { get; }
		string SchemaName { get; }
		IList<IColumn> Columns { get; }
		IColumn PrimaryKey { get; }
		IColumn GetColumn(string columnName);
		IDataProvider Provider { get; }
		/// <summary>`schema`.`table`, or `table` when there is no schema.</summary>
		string QualifiedName { get; }
	}

	/// <summary>
	/// A column of a table.
	/// </summary>
	public interface IColumn
	{
		string Name { get; }
		/// <summary>`schema`.`table`.`column`</summary>
		string QualifiedName { get; }
		ITable Table { get; }
		DbType DataType { get; }
		bool IsPrimaryKey { get; }
		bool AutoIncrement { get; }
		bool IsNullable { get; }
		bool IsReadOnly { get; }
		int MaxLength { get; }
		bool IsForeignKey { get; }
		object DefaultSetting { get; }
	}

	/// <summary>
	/// Marks the entity classes. The stand-in reaches their bookkeeping members (GetDirtyColumns,
	/// SetIsNew, SetIsLoaded, KeyName, KeyValue) by name, so the marker declares nothing.
	/// </summary>
	public interface IActiveRecord
	{
	}

	public class DatabaseTable : ITable
	{
		private readonly List<IColumn> columns = new List<IColumn>();

		public DatabaseTable(string name, IDataProvider provider)
		{
			Name = name;
			Provider = provider;
		}

		public string Name { get; private set; }
		public string ClassName { get; set; }
		public string SchemaName { get; set; }
		public IDataProvider Provider { get; private set; }

		public IList<IColumn> Columns
		{
			get { return columns; }
		}

		public IColumn PrimaryKey
		{
			get { return columns.FirstOrDefault(c => c.IsPrimaryKey); }
		}

		public IColumn GetColumn(string columnName)
		{
			if (columnName == null)
				return null;
			foreach (IColumn column in columns)
			{
				if (string.Equals(column.Name, columnName, StringComparison.OrdinalIgnoreCase))
					return column;
			}
			return null;
		}

		public string QualifiedName
		{
			get
			{
				if (string.IsNullOrEmpty(SchemaName))
					return Sql.Quote(Name);
				return Sql.Quote(SchemaName) + "." + Sql.Quote(Name);
			}
		}

		public override string ToString()
		{
			return QualifiedName;
		}
	}

	public class DatabaseColumn : IColumn
	{
		public DatabaseColumn(string name, ITable table)
		{
			Name = name;
			Table = table;
		}

		public string Name { get; private set; }
		public ITable Table { get; private set; }
		public DbType DataType { get; set; }
		public bool IsPrimaryKey { get; set; }
		public bool AutoIncrement { get; set; }
		public bool IsNullable { get; set; }
		public bool IsReadOnly { get; set; }
		public int MaxLength { get; set; }
		public bool IsForeignKey { get; set; }
		public object DefaultSetting { get; set; }

		public string QualifiedName
		{
			get
			{
				if (Table == null)
					return Sql.Quote(Name);
				return Table.QualifiedName + "." + Sql.Quote(Name);
			}
		}

		public override string ToString()
		{
			return QualifiedName;
		}
	}

	/// <summary>
	/// One page of rows.
	/// </summary>
	public class PagedList<T> : List<T>
	{
		public PagedList(IEnumerable<T> items)
			: base(items)
		{
		}
	}
}

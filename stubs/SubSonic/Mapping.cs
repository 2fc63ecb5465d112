// Stand-in for the SubSonic ORM, written for this project from its callers.
// Mapping between rows and objects: type conversion, entity bookkeeping, row readers.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using MySql.Data.Types;
using SubSonic.Schema;
using SubSonic.SqlGeneration.Schema;

namespace SubSonic.DataProviders
{
	internal static class TypeConv
	{
		public static bool IsSimple(Type type)
		{
			Type u = Nullable.GetUnderlyingType(type) ?? type;
			return u.IsPrimitive || u.IsEnum || u == typeof(string) || u == typeof(decimal) ||
				u == typeof(DateTime) || u == typeof(DateTimeOffset) || u == typeof(TimeSpan) ||
				u == typeof(Guid) || u == typeof(byte[]) || u == typeof(object);
		}

		public static object ChangeType(object value, Type target)
		{
			if (value is MySqlDateTime)
			{
				var mdt = (MySqlDateTime)value;
				value = mdt.IsValidDateTime ? (object)mdt.GetDateTime() : null;
			}
			if (value == null || value is DBNull)
			{
				if (target.IsValueType && Nullable.GetUnderlyingType(target) == null)
					return Activator.CreateInstance(target);
				return null;
			}
			if (target == typeof(object) || target.IsInstanceOfType(value))
				return value;
			Type u = Nullable.GetUnderlyingType(target) ?? target;
			if (u.IsInstanceOfType(value))
				return value;

			if (u.IsEnum)
			{
				string s = value as string;
				if (s != null)
					return Enum.Parse(u, s, true);
				return Enum.ToObject(u, ChangeType(value, Enum.GetUnderlyingType(u)));
			}
			if (u == typeof(bool))
			{
				string s = value as string;
				if (s != null)
				{
					s = s.Trim();
					long n;
					if (long.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out n))
						return n != 0;
					return bool.Parse(s);
				}
				byte[] bytes = value as byte[];
				if (bytes != null)
					return bytes.Any(b => b != 0);
				return Convert.ToDecimal(value, CultureInfo.InvariantCulture) != 0m;
			}
			if (u == typeof(Guid))
			{
				byte[] bytes = value as byte[];
				if (bytes != null && bytes.Length == 16)
					return new Guid(bytes);
				return Guid.Parse(Convert.ToString(value, CultureInfo.InvariantCulture));
			}
			if (u == typeof(string))
			{
				byte[] bytes = value as byte[];
				if (bytes != null)
					return Encoding.UTF8.GetString(bytes);
				return Convert.ToString(value, CultureInfo.InvariantCulture);
			}
			if (u == typeof(byte[]))
			{
				string s = value as string;
				if (s != null)
					return Encoding.UTF8.GetBytes(s);
				if (value is Guid)
					return ((Guid)value).ToByteArray();
				throw new InvalidCastException("Cannot convert " + value.GetType().Name + " to byte[]");
			}
			if (u == typeof(DateTime))
			{
				if (value is DateTimeOffset)
					return ((DateTimeOffset)value).DateTime;
				string s = value as string;
				if (s != null)
					return DateTime.Parse(s, CultureInfo.InvariantCulture);
			}
			if (u == typeof(TimeSpan))
			{
				if (value is DateTime)
					return ((DateTime)value).TimeOfDay;
				return TimeSpan.Parse(Convert.ToString(value, CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
			}
			if (value is bool && (u.IsPrimitive || u == typeof(decimal)))
				value = (bool)value ? 1 : 0;
			if (value.GetType().IsEnum)
				value = Convert.ChangeType(value, Enum.GetUnderlyingType(value.GetType()));
			byte[] raw = value as byte[];
			if (raw != null && u.IsPrimitive)
			{
				// BIT(n) columns come as bytes, most significant first.
				ulong n = 0;
				foreach (byte b in raw)
					n = (n << 8) | b;
				value = n;
			}
			return Convert.ChangeType(value, u, CultureInfo.InvariantCulture);
		}
	}

	/// <summary>
	/// What the stand-in needs to know about a mapped class: its column properties and the
	/// bookkeeping members of the entity classes (found by name).
	/// </summary>
	internal sealed class EntityInfo
	{
		private static readonly ConcurrentDictionary<Type, EntityInfo> cache = new ConcurrentDictionary<Type, EntityInfo>();

		private readonly Dictionary<string, PropertyInfo> properties = new Dictionary<string, PropertyInfo>(StringComparer.OrdinalIgnoreCase);
		private readonly MethodInfo getDirtyColumns;
		private readonly MethodInfo setIsNew;
		private readonly MethodInfo setIsLoaded;
		private readonly MethodInfo keyValue;
		private readonly MethodInfo keyName;

		public static EntityInfo For(Type type)
		{
			return cache.GetOrAdd(type, t => new EntityInfo(t));
		}

		private EntityInfo(Type type)
		{
			foreach (PropertyInfo p in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
			{
				if (p.GetIndexParameters().Length > 0)
					continue;
				if (p.IsDefined(typeof(SubSonicIgnoreAttribute), true))
					continue;
				PropertyInfo existing;
				// A property redeclared with "new" in a derived class hides the base one.
				if (properties.TryGetValue(p.Name, out existing) && existing.DeclaringType != null &&
					p.DeclaringType != null && existing.DeclaringType.IsSubclassOf(p.DeclaringType))
					continue;
				properties[p.Name] = p;
				if (p.IsDefined(typeof(SubSonicPrimaryKeyAttribute), true))
					PrimaryKeyProperty = p;
			}
			getDirtyColumns = FindMethod(type, "GetDirtyColumns");
			if (getDirtyColumns != null && !typeof(IList<IColumn>).IsAssignableFrom(getDirtyColumns.ReturnType))
				getDirtyColumns = null;
			setIsNew = FindMethod(type, "SetIsNew", typeof(bool));
			setIsLoaded = FindMethod(type, "SetIsLoaded", typeof(bool));
			keyValue = FindMethod(type, "KeyValue");
			keyName = FindMethod(type, "KeyName");
			if (keyName != null && keyName.ReturnType != typeof(string))
				keyName = null;
		}

		private static MethodInfo FindMethod(Type type, string name, params Type[] parameters)
		{
			try
			{
				return type.GetMethod(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, parameters, null);
			}
			catch (AmbiguousMatchException)
			{
				return null;
			}
		}

		public PropertyInfo PrimaryKeyProperty { get; private set; }

		/// <summary>
		/// The column property of that name (ignoring case), or null. A column name with spaces
		/// (ReportBySamples' "IdPatient A") maps to the property named without them.
		/// </summary>
		public PropertyInfo FindProperty(string name)
		{
			PropertyInfo p;
			if (name == null)
				return null;
			return properties.TryGetValue(name, out p) || properties.TryGetValue(name.Replace(" ", ""), out p) ? p : null;
		}

		public void SetValue(object item, PropertyInfo property, object value)
		{
			MethodInfo setter = property.GetSetMethod(true);
			if (setter == null)
				return;
			setter.Invoke(item, new[] { TypeConv.ChangeType(value, property.PropertyType) });
		}

		public IList<IColumn> GetDirtyColumns(object item)
		{
			if (getDirtyColumns == null)
				return null;
			return (IList<IColumn>)getDirtyColumns.Invoke(item, null);
		}

		public void ClearDirty(object item)
		{
			IList<IColumn> dirty = GetDirtyColumns(item);
			if (dirty != null)
				dirty.Clear();
		}

		/// <summary>After a load: not new, loaded, nothing dirty.</summary>
		public void MarkLoaded(object item)
		{
			if (setIsNew != null)
				setIsNew.Invoke(item, new object[] { false });
			if (setIsLoaded != null)
				setIsLoaded.Invoke(item, new object[] { true });
			ClearDirty(item);
		}

		/// <summary>The name of the key property: KeyName(), else [SubSonicPrimaryKey], else the table's key.</summary>
		public string GetKeyName(object item, ITable table)
		{
			if (keyName != null && item != null)
			{
				string name = (string)keyName.Invoke(item, null);
				if (!string.IsNullOrEmpty(name))
					return name;
			}
			if (PrimaryKeyProperty != null)
				return PrimaryKeyProperty.Name;
			if (table != null && table.PrimaryKey != null)
				return table.PrimaryKey.Name;
			return "Id";
		}

		public object GetKeyValue(object item, ITable table)
		{
			if (keyValue != null)
				return keyValue.Invoke(item, null);
			PropertyInfo p = FindProperty(GetKeyName(item, table));
			return p == null ? null : p.GetValue(item, null);
		}

		public object GetValue(object item, string name)
		{
			PropertyInfo p = FindProperty(name);
			if (p == null || p.GetGetMethod() == null)
				return null;
			return p.GetValue(item, null);
		}
	}

	/// <summary>
	/// Turns the rows of one result set into objects: simple types from the first column, classes
	/// through their property setters by column name or alias.
	/// </summary>
	internal sealed class RowMapper
	{
		private readonly Type type;
		private readonly bool simple;
		private readonly EntityInfo info;
		private readonly PropertyInfo[] byOrdinal;

		private RowMapper(Type type, IDataRecord record)
		{
			this.type = type;
			simple = TypeConv.IsSimple(type);
			if (simple)
				return;
			info = EntityInfo.For(type);
			byOrdinal = new PropertyInfo[record.FieldCount];
			for (int i = 0; i < record.FieldCount; i++)
				byOrdinal[i] = info.FindProperty(record.GetName(i));
		}

		public static RowMapper For(Type type, IDataRecord record)
		{
			return new RowMapper(type, record);
		}

		public object Create(IDataRecord record)
		{
			if (simple)
				return TypeConv.ChangeType(record.FieldCount > 0 ? record.GetValue(0) : null, type);
			object item = Activator.CreateInstance(type, true);
			Fill(item, record);
			return item;
		}

		public void Fill(object item, IDataRecord record)
		{
			for (int i = 0; i < byOrdinal.Length; i++)
			{
				if (byOrdinal[i] == null)
					continue;
				object value;
				try
				{
					value = record.GetValue(i);
				}
				catch (MySql.Data.Types.MySqlConversionException)
				{
					value = null;
				}
				info.SetValue(item, byOrdinal[i], value);
			}
			info.MarkLoaded(item);
		}
	}
}

using System;
using System.ComponentModel;
using System.Globalization;

namespace Utilities.Converters
{
	/// <summary>
	/// Базовый конвертер перечислений для отображения: текст значения даёт
	/// ConvertToString наследника.
	/// </summary>
	/// <typeparam name="TSelf">Конкретный конвертер</typeparam>
	/// <typeparam name="TEnum">Перечисление</typeparam>
	public abstract class BasicEnumConverter<TSelf, TEnum> : TypeConverter
		where TSelf : BasicEnumConverter<TSelf, TEnum>, new()
	{
		/// <summary>
		/// Текст для значения перечисления.
		/// </summary>
		public abstract string ConvertToString(TEnum value);

		/// <summary>
		/// Текст для значения без экземпляра конвертера.
		/// </summary>
		public static string Convert(TEnum value)
		{
			return new TSelf().ConvertToString(value);
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType == typeof(string) && value is TEnum)
				return ConvertToString((TEnum)value);
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}
}

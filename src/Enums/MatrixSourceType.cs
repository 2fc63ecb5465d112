using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Data;

namespace DataAccess.Enums
{
    /// <summary>
    /// Отвечает за тип источника данных для матрицы.
    /// </summary>
    [TypeConverter(typeof(E_MatrixSourceTypeTypeConverter))]
    public enum E_MatrixSourceType
    { 
        /// <summary>
        /// Источник - Прибор.
        /// </summary>
        Device,

        /// <summary>
        /// Источник - Функция расчёта.
        /// </summary>
        CalculationFunction,

        /// <summary>
        /// Источник - результат методики.
        /// </summary>
        MethodicResult
    }

    /// <summary>
    /// Вспомогательный класс для E_MatrixSourceType
    /// </summary>
    public static class MatrixSourceType
    {
        /// <summary>
        /// Все значения для типа источника
        /// </summary>
        public static Array SourceTypes { get { return Enum.GetValues(typeof(E_MatrixSourceType)); } }
    }


    /// <summary>
    /// Конвертер для E_MatrixSourceType
    /// </summary>
    public class E_MatrixSourceTypeTypeConverter : TypeConverter
    {
        /// <summary>
        /// Strings are compared case-sensitively with member names and with the Russian display
        /// text from ConvertTo. Any other string falls back to Device. Non-string values are cast
        /// to int, and a null value fails at that cast.
        /// </summary>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value is string)
            {
                if ((string)value == E_MatrixSourceType.Device.ToString())
                    return E_MatrixSourceType.Device;
                if ((string)value == E_MatrixSourceType.CalculationFunction.ToString())
                    return E_MatrixSourceType.CalculationFunction;
                if ((string)value == E_MatrixSourceType.MethodicResult.ToString())
                    return E_MatrixSourceType.MethodicResult;
                if ((string)value == "Функция расчёта")
                    return E_MatrixSourceType.CalculationFunction;
                if ((string)value == "Результаты методики")
                    return E_MatrixSourceType.MethodicResult;
                return E_MatrixSourceType.Device;
            }
            else
                return (int)value;
        }
        
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, 
                                         object value, Type destinationType)
        {
            if (destinationType == typeof(string))
            {
                switch ((E_MatrixSourceType)value)
                {
                    case E_MatrixSourceType.Device:
                        return "Прибор";
                    case E_MatrixSourceType.CalculationFunction:
                        return "Функция расчёта";
                    case E_MatrixSourceType.MethodicResult:
                        return "Результаты методики";
                    default:
                        // A number with no matching member, e.g. 5, displays as an empty string.
                        return "";
                }
            }

            // For every destination other than string, including int, the result is the enum value
            // itself.
            return (E_MatrixSourceType)value;
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            // Only string and int sources are accepted.
            return sourceType == typeof(string) || sourceType == typeof(int);
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return destinationType == typeof(string) || destinationType == typeof(int); 
        }
    }


    /// <summary>
    /// Конвертер для E_MatrixSourceType
    /// </summary>
    public class E_MatrixSourceTypeToIntConverter : IValueConverter
    {
        /// <summary>
        /// Convert yields the enum and ConvertBack yields an int. A null or a value of another type
        /// fails at the cast.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (E_MatrixSourceType)value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (int)value;
        }
    }
}

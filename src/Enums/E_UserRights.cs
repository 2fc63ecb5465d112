using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Data;

namespace DataAccess.Enums
{
    /// <summary>
    /// Права пользователей
    /// </summary>
    [TypeConverter(typeof(E_UserRightsTypeConverter))]
    public enum E_UserRights
    { 
        /// <summary>
        /// Пользователь
        /// </summary>
        User,

        /// <summary>
        /// Админ
        /// </summary>
        Admin
    }

    /// <summary>
    /// Конвертер для E_UserRights
    /// </summary>
    public class E_UserRightsTypeConverter : TypeConverter
    {
        /// <summary>
        /// Strings are compared case-sensitively with member names and with the Russian display text
        /// from ConvertTo. Any other string becomes User, so unknown input gets the lower right
        /// rather than Admin. Non-string values are cast to int, and null fails there.
        /// </summary>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value is string)
            {
                if ((string)value == E_UserRights.User.ToString())
                    return E_UserRights.User;
                if ((string)value == E_UserRights.Admin.ToString())
                    return E_UserRights.Admin;
                if ((string)value == "Администратор")
                    return E_UserRights.Admin;
                return E_UserRights.User;
            }
            else
                return (int)value;
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture,
                                         object value, Type destinationType)
        {
            if (destinationType == typeof(string))
            {
                switch ((E_UserRights)value)
                {
                    case E_UserRights.User:
                        return "Пользователь";
                    case E_UserRights.Admin:
                        return "Администратор";
                    default:
                        // A number with no member, e.g. 7, displays as an empty string.
                        return "";
                }
            }

            // Any destination other than string, int included, receives the enum value.
            return (E_UserRights)value;
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || sourceType == typeof(int);
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return destinationType == typeof(string) || destinationType == typeof(int);
        }
    }


    /// <summary>
    /// Конвертер для E_UserRights
    /// </summary>
    public class E_UserRightsToIntConverter : IValueConverter
    {
        /// <summary>
        /// Convert yields the enum and ConvertBack an int. Null or other types fail at the cast.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (E_UserRights)value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (int)value;
        }
    }
}

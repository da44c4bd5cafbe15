/*
 * Converts between an enum property and checks or radio buttons that each name one enum member in
 * the string parameter.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Garletor.MultiTerm.Desktop.Platform.WPF.Converters
{
    public class EnumToBooleanConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var parameterString = parameter as string;

            if (parameterString == null || value == null)
            {
                return DependencyProperty.UnsetValue;
            }

            // A number with no named member yields UnsetValue instead of false.
            if (!Enum.IsDefined(value.GetType(), value))
            {
                return DependencyProperty.UnsetValue;
            }

            // Enum.Parse throws if the parameter names no member of the value's enum type.
            var parameterValue = Enum.Parse(value.GetType(), parameterString);

            return parameterValue.Equals(value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A value that is not a bool counts as checked; an unchecked control returns
            // UnsetValue, so the source keeps its value and only the checked option writes its
            // member.
            var enumBoolValue = value is bool ? (bool)value : true;

            if (!enumBoolValue)
            {
                return DependencyProperty.UnsetValue;
            }

            var parameterString = parameter as string;

            return parameterString == null
                ? DependencyProperty.UnsetValue
                : Enum.Parse(targetType, parameterString);
        }
    }
}

/*
 * Generic WPF converter that maps a bool to one of two values of type T, both chosen at
 * construction, and maps a T back to a bool by comparing it with True.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Data;

namespace Garletor.MultiTerm.Desktop.Platform.WPF.Converters
{
    public class BooleanConverter<T> : IValueConverter
    {
        public BooleanConverter(T trueValue, T falseValue)
        {
            True = trueValue;
            False = falseValue;
        }

        public T True { get; set; }
        public T False { get; set; }

        public virtual object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A parameter such as "False" inverts the mapping, so a value of false then yields
            // True; a value that is not a bool yields False in both branches.
            bool? param = parameter == null
                ? null
                : System.Convert.ToBoolean(parameter);

            if (param.HasValue)
                return value is bool && Equals(value, param)
                    ? True
                    : False;

            return value is bool && (bool)value
                ? True
                : False;
        }

        public virtual object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Ignores parameter; anything not equal to True gives false.
            return value is T && EqualityComparer<T>.Default.Equals((T)value, True);
        }
    }
}

/*
 * Maps a value whose text parses as an int to true when it is above zero and to false otherwise,
 * for one-way WPF bindings.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Garletor.Utilities.TWindow.Converters
{
    [ValueConversion(typeof(int), typeof(Visibility))]
    public class IntToBoolConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
            {
                return null;
            }

            int number;
            // Works on value.ToString(), so 3 gives true and 0 or -1 give false. Text such as
            // "2.5" or "abc" fails to parse and throws ArgumentException; null was already
            // returned as null above.
            if (int.TryParse(value.ToString(), out number))
            {
                if (number > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                throw new ArgumentException("Value should be int");
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}

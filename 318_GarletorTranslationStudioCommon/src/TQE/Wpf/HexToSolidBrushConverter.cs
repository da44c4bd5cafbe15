/*
 * WPF binding converter that turns a color string into a SolidColorBrush. A non-string value, or a
 * string that ColorConverter rejects with a FormatException, returns DependencyProperty.UnsetValue
 * so the binding falls back. ConvertBack always returns UnsetValue, so the conversion works one
 * way only.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;

namespace Garletor.TranslationStudio.Common.TQE.Wpf
{
    public class HexToSolidBrushConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is string colorCode)
            {
                try
                {
                    // Accepts forms such as "#FF0000" as stored in the color bands, as well as
                    // named colors.
                    var color = (Color) ColorConverter.ConvertFromString(colorCode);
                    return new SolidColorBrush(color);
                }
                catch (FormatException)
                {
                    return DependencyProperty.UnsetValue;
                }
            }

            return DependencyProperty.UnsetValue;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return DependencyProperty.UnsetValue;
        }
    }
}

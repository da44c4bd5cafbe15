/*
 * Multi-binding converter that picks one of two styles by comparing two numbers. values[0] and
 * values[1] are parsed as floats; when they are equal, the compact style in values[3] is returned,
 * otherwise the standard style in values[2].
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Garletor.AppStoreIntegration.Converters
{
    public class UIScaleToStyleConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            var value1 = values[0].ToString();
            var floatValue1 = float.Parse(value1, CultureInfo.InvariantCulture);
            var value2 = values[1].ToString();
            var floatValue2 = float.Parse(value2, CultureInfo.InvariantCulture);

            // Exact float comparison: 1.0 and 1.0 select the compact style, while 1.0 and 1.25
            // select the standard one.
            var areEqual = floatValue1 == floatValue2;
            var standardStyle = values[2] as Style;
            var compactStyle = values[3] as Style;
            return areEqual ? compactStyle : standardStyle;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}

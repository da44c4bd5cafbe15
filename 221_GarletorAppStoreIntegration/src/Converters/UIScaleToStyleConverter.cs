/*
 * Multi-value converter that takes two scale values followed by two styles. It returns the fourth
 * value when both scales parse to the same number, and the third value otherwise.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Garletor.AppStoreIntegration.Converters
{
    /// <summary>
    /// Converter for XAML elements
    /// </summary>
    public class UIScaleToStyleConverter : IMultiValueConverter
    {
        ///<inheritdoc/>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            var firstScaleText = values[0].ToString();
            // Parsing uses the invariant culture, so "1.25" parses under any locale. A null entry
            // or non-numeric text throws.
            var firstScale = float.Parse(firstScaleText, System.Globalization.CultureInfo.InvariantCulture);
            var secondScaleText = values[1].ToString();
            var secondScale = float.Parse(secondScaleText, System.Globalization.CultureInfo.InvariantCulture);
            // Exact float comparison: "1.5" and "1.50" match.
            var areEqual = firstScale == secondScale;
            var regularStyle = values[2] as Style;
            var changedStyle = values[3] as Style;
            // Example: inputs 1.25, 1.25, A, B return B, while inputs 1.0, 1.25, A, B return A. An
            // entry that is not a Style yields null.
            return areEqual ? changedStyle : regularStyle;
        }

        ///<inheritdoc/>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}

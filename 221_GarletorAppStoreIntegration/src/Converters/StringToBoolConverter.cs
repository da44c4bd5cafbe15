/*
 * Value converter that returns true when the bound string equals the converter parameter.
 * Converting back returns the parameter for true and null for false.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Garletor.AppStoreIntegration.Converters
{
    /// <summary>
    /// Converter for XAML elements
    /// </summary>
    public class StringToBoolConverter : IValueConverter
    {
        ///<inheritdoc/>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Ordinal string equality, so two nulls compare equal. A value that is not a string
            // throws InvalidCastException.
            return (string)parameter == (string)value;
        }

        ///<inheritdoc/>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!(bool)value) return null;
            return parameter;
        }
    }
}

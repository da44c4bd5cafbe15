/*
 * WPF value converter that turns a bound value into its runtime Type, or null for a null value;
 * converting back always throws NotSupportedException.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Garletor.BestMatchServiceStudioIntegration.Common.Account.Converters
{
    public class TypeOfConverter : IValueConverter
    {
        public object? Convert(object? value, Type targetType, object parameter, CultureInfo culture)
        {
            return value?.GetType();
        }

        public object ConvertBack(object? value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}

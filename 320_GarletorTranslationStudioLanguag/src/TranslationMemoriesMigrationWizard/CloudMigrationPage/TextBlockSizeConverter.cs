/*
 * WPF converter that subtracts a numeric converter parameter from a double binding value, and adds
 * it back in ConvertBack. For example, a value of 200 with parameter "20" gives 180, and
 * ConvertBack turns 180 back into 200.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.CloudMigrationPage
{
    [ValueConversion(typeof(double), typeof(double))]
    public class TextBlockSizeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The parameter is parsed before the type check, so a null parameter throws first.
            // double.Parse here uses the current thread culture, not the culture argument.
            var dimensionValue = double.Parse(parameter.ToString());
            // Non-double values, such as null or a boxed int, throw instead of passing through.
            if (!(value is double))
            {
                throw new InvalidOperationException();
            }
            return (double)value - dimensionValue;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var dimensionValue = double.Parse(parameter.ToString());
            if (!(value is double))
            {
                throw new InvalidOperationException();
            }
            return (double)value + dimensionValue;
        }
    }
}

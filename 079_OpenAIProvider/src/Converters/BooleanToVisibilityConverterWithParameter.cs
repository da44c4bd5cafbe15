/*
 * Maps a boolean to Visible or Collapsed for WPF bindings. The mapping is flipped when the
 * converter parameter is the string invert, in any letter case.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;


namespace OpenAI.Provider.Converters
{
    public class BooleanToVisibilityConverterWithParameter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null or non-boolean value counts as false, so it gives Collapsed unless the
            // mapping is inverted.
            var inputValue = (value as bool?).GetValueOrDefault();

            // Check for an "invert" parameter
            bool invert = (parameter as string)?.ToLowerInvariant() == "invert";
            if (invert)
            {
                inputValue = !inputValue;
            }

            return inputValue ? Visibility.Visible : Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            
            bool invert = (parameter as string)?.ToLowerInvariant() == "invert";
            if (value is Visibility visibility)
            {
                // Hidden and Collapsed both map back to false before inversion. A value that is
                // not a Visibility returns false even when inverting.
                bool result = visibility == Visibility.Visible;
                if (invert) result = !result;
                return result;
            }
            return false;
        }
    }
}

using System;
using System.Windows.Data;
using Garletor.MultiTerm.Desktop.Platform.Extensions;

namespace Garletor.MultiTerm.Desktop.Platform.WPFTools.Converters
{
    /// <summary>
    /// Implements <see cref="IValueConverter"/>.
    /// Converts a value of type System.Drawing.Icon to a value of type ImageSource.
    /// This converter is used to convert icons in XAML into images.
    /// </summary>
    public class IconToImageSourceConverter : IValueConverter
    {
        /// <summary>
        /// Converts a System.Drawing.Icon type value to an ImageSource type value.
        /// </summary>
        /// <param name="value">An instance of System.Drawing.Icon.</param>
        /// <param name="targetType">Ignored.</param>
        /// <param name="parameter">Ignored.</param>
        /// <param name="culture">Ignored.</param>
        /// <returns>
        /// An instance of ImageSource or null if the value argument
        /// was not an instance of Icon.
        /// </returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Any value that is not an Icon, including null, yields null instead of throwing. The
            // target type, parameter and culture play no part.
            var icon = value as System.Drawing.Icon;
            return icon != null ? icon.ToImageSource() : null;
        }

        /// <summary>
        /// Converting back is not supported. This method always returns null/Nothing.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Returns null for every input, so a two-way binding would write null back to its
            // source.
            return null;
        }
    }
}

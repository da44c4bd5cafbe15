/*
 * Binding converter that replaces the two known TQE system keys with localized display names from
 * StringResources. Any other value, including unknown strings and non-strings, passes through
 * unchanged.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Data;

namespace Garletor.TranslationStudio.Common.TQE.Wpf
{
    public class TQESystemToFriendlyNameConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Keys must match the system labels in TqeProjectSettings exactly, since the lookup is
            // case-sensitive.
            var systemNameFriendlyName = new Dictionary<string, string>()
            {
                { "lw-qe", StringResources.TQEWelleTixFriendlyName },
                { "drarovex-smartreview", StringResources.TQESmartReviewFriendlyName }
            };

            return value is string systemName && systemNameFriendlyName.ContainsKey(systemName)
                ? systemNameFriendlyName[systemName]
                : value;
        }

        /// <summary>
        /// Converting back is not supported and throws.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}

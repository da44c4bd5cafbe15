/*
 * Picks the fill brush for a file's status from two bound values: confirmation statistics in the
 * second value that are unconfirmed or empty force red, and otherwise the first value goes to a
 * percent-range colour converter whose result is returned as is.
 */
using Garletor.Desktop.Platform.Controls.Converters;
using Garletor.ProjectApi;
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace Garletor.TranslationStudio.Common.Converters
{
    /// <summary>
    /// The converter to determine the fill colour for the status of a file
    /// </summary>
    public class StatusToFillColorConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // A second value that isn't IConfirmationStatistics, including null, skips the red
            // check, but values must still hold at least two items.
            var cs = values[1] as IConfirmationStatistics;
            if (cs != null)
            {
                if (cs.CombinedConfirmationLevel == CombinedConfirmationLevel.Unconfirmed ||
                    cs.CombinedConfirmationLevel== CombinedConfirmationLevel.Empty)
                {
                    return Brushes.Red;
                }
            }

            // A new converter is made on each call and gets only values[0], with no target type,
            // parameter or culture.
            var converter = new PercentRangeToColorConverter();
            return converter.Convert(values[0], null, null, null);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter,
                                    CultureInfo culture)
        {
            return null;
        }
    }
}

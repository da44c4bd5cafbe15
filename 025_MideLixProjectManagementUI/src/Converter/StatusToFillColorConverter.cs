/*
 * Picks a fill brush for a multi-binding whose first value is a percentage and whose second is
 * confirmation statistics. Sign-off rejections of a translation or a comment force red. Every
 * other case uses the percent-range color converter on the first value. The converter is one-way.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;
using Garletor.Desktop.Platform.Controls.Converters;
using Garletor.ProjectApi;

namespace MideLix.ProjectManagement.UI.Converter
{
    public class StatusToFillColorConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // `values` must hold at least two entries. A second entry that is not statistics falls
            // through to the percent color.
            var statistics = values[1] as IConfirmationStatistics;
            if (statistics != null)
            {
                if (statistics.CombinedConfirmationLevel == CombinedConfirmationLevel.SignOffRejectedTranslation ||
                    statistics.CombinedConfirmationLevel == CombinedConfirmationLevel.SignOffRejectedComment)
                {
                    return Brushes.Red;
                }
            }
            
            var converter = new PercentRangeToColorConverter();
          
            // The cast expects the percent converter to return a `SolidColorBrush`.
            return (SolidColorBrush)converter.Convert(values[0], null, null, null);
        }

        public object[] ConvertBack(object value, Type[] targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}

/*
 * Yields the number of bound items when the value is a `List<object>` in which no
 * `LocalProjectFileDataGridItemModel` has the Translatable or Reference role. Otherwise it yields
 * null. Example: two items with neither role give 2, while adding one Translatable item gives
 * null. An empty list gives 0.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using Garletor.ProjectApi;
using MideLix.ProjectManagement.UI.Model;

namespace MideLix.ProjectManagement.UI.Converter
{
    public class TargetFilesForTranslateValidationConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is List<object> files)
            {
                if (files.OfType<LocalProjectFileDataGridItemModel>().All(tf =>
                    tf.Role != FileRole.Translatable && tf.Role != FileRole.Reference))
                {
                    // Items that are not grid item models are skipped by `OfType` but still
                    // counted here.
                    return files.Count;
                }
            }
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Binding.DoNothing;
        }
    }
}

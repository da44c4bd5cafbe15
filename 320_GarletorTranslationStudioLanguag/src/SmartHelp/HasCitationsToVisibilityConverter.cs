/*
 * Multi-binding converter that decides an element's visibility from two bound values. values[0] is
 * the citation flag and values[1] is the snippet list. The element is Visible only when the flag
 * is false and the list is a non-empty IList<Snippet>. Every other case is Collapsed, including a
 * flag that is true or not a bool, and a list that is empty or of another type.
 */
using Garletor.TranslationStudio.LanguageCloud.SmartHelp.Model;

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Garletor.TranslationStudio.LanguageCloud.SmartHelp
{
    internal class HasCitationsToVisibilityConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            var isCitation = values[0];

            if (isCitation is bool isCit)
            {
                if (isCit)
                {
                    return Visibility.Collapsed;
                }
                else if (values[1] is IList<Snippet> snippets && snippets != null && snippets.Count > 0)
                {
                    return Visibility.Visible;
                }
            }

            return Visibility.Collapsed;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            // The binding works one way only, so any attempt to convert back throws.
            throw new NotSupportedException();
        }
    }    
}

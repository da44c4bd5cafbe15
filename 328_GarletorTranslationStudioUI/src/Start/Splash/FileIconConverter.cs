/*
 * A WPF multi-binding converter that turns a file path into an icon by asking the bound icon
 * provider.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Garletor.TranslationStudio.UI.Start.Splash
{
    internal class FileIconConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Expects the path first and the IFileIconProvider second; any other order or type
            // makes these casts throw.
            var path = (string)values[0];
            var iconProvider = (IFileIconProvider)values[1];
            return iconProvider.GetIconFromFileName(path);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}

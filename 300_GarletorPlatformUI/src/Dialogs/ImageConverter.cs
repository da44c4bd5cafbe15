/*
 * Value converter that maps a MessageBoxIcon to a resource from a message box icon dictionary,
 * loaded once per converter instance on the first conversion.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Garletor.Platform.Interfaces.UI;

namespace Garletor.Platform.UI.Dialogs
{
    public class ImageConverter : IValueConverter
    {
        private System.Windows.ResourceDictionary _wonderlandIconsRD;

        public object Convert(object value, Type type, object parameter, CultureInfo culture)
        {
            if (value is MessageBoxIcon)
            {
                var messageBoxIcon = (MessageBoxIcon) value;
                // The enum member's name is the resource key, so each key in the icon dictionary
                // must match a MessageBoxIcon member name.
                return WonderlandIconsRD[messageBoxIcon.ToString()];
            }
            
            // Any other value, including null, converts to null.
            return null;
        }

        public object ConvertBack(object value, Type type, object parameter, CultureInfo culture)
        {
            // Conversion is one-way; binding back throws.
            throw new System.NotSupportedException();
        }

        private System.Windows.ResourceDictionary WonderlandIconsRD
        {
            get
            {
                if (_wonderlandIconsRD == null)
                {
                    _wonderlandIconsRD = new System.Windows.ResourceDictionary
                    {
                        Source = new Uri("pack://application:,,,/Garletor.Desktop.Platform.Styles;component/ImageResources/MessageBoxIcons.xaml", UriKind.RelativeOrAbsolute)
                    };
                }
                return _wonderlandIconsRD;
            }
        }
    }
}

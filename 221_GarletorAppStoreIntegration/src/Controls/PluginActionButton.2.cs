/*
 * Button carrying a text label, an image and a mouse-over image as dependency properties, all
 * defaulting to null, for a template or style to bind to. The class only stores these values.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Garletor.AppStoreIntegration.Controls
{
    public class PluginActionButton : Button
    {
        public string TextContent
        {
            // The as cast returns null rather than throwing when the stored value is not a string.
            get => GetValue(TextContentProperty) as string;
            set => SetValue(TextContentProperty, value);
        }

        public ImageSource ImageContent
        {
            get => GetValue(ImageContentProperty) as ImageSource;
            set => SetValue(ImageContentProperty, value);
        }

        public ImageSource ImageContentMouseOver
        {
            get => GetValue(ImageContentMouseOverProperty) as ImageSource;
            set => SetValue(ImageContentMouseOverProperty, value);
        }

        public static readonly DependencyProperty TextContentProperty =
            DependencyProperty.Register("TextContent", typeof(string), typeof(PluginActionButton), new PropertyMetadata(null));

        public static readonly DependencyProperty ImageContentProperty =
            DependencyProperty.Register("ImageContent", typeof(ImageSource), typeof(PluginActionButton), new PropertyMetadata(null));

        public static readonly DependencyProperty ImageContentMouseOverProperty =
            DependencyProperty.Register("ImageContentMouseOver", typeof(ImageSource), typeof(PluginActionButton), new PropertyMetadata(null));
    }
}

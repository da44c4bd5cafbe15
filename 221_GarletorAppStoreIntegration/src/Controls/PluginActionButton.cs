/*
 * Button that adds four bindable content values: a text, an icon string, a normal image and a
 * mouse-over image. It only stores them as dependency properties and has no logic, so how they are
 * combined is up to the style or template applied to it. The attribute leaves the class out of
 * code-coverage measurement.
 */
using System.Windows;
using System.Windows.Controls;
using System.Diagnostics.CodeAnalysis;

using System.Windows.Media;

namespace Garletor.AppStoreIntegration.Controls
{
    ///<inheritdoc cref="Button"/>
    [ExcludeFromCodeCoverage]
    public class PluginActionButton : Button
    {
        ///<inheritdoc/>
        public static readonly DependencyProperty TextContentProperty =
            DependencyProperty.Register(nameof(TextContent), typeof(string), typeof(PluginActionButton), new PropertyMetadata(string.Empty));

        ///<inheritdoc/>
        public static readonly DependencyProperty ImageContentProperty =
            DependencyProperty.Register(nameof(ImageContent), typeof(ImageSource), typeof(PluginActionButton), new PropertyMetadata(null));

        ///<inheritdoc/>
        public static readonly DependencyProperty IconContentProperty =
            DependencyProperty.Register(nameof(IconContent), typeof(string), typeof(PluginActionButton), new PropertyMetadata(null));

        ///<inheritdoc/>
        public static readonly DependencyProperty ImageContentMouseOverProperty =
            DependencyProperty.Register(nameof(ImageContentMouseOver), typeof(ImageSource), typeof(PluginActionButton), new PropertyMetadata(null));

        ///<inheritdoc/>
        public string TextContent
        {
            // Defaults to an empty string, while the other three properties default to null. An
            // unset text therefore reads as "", and an unset icon or image reads as null.
            get => GetValue(TextContentProperty) as string;
            set => SetValue(TextContentProperty, value);
        }

        ///<inheritdoc/>
        public ImageSource ImageContent
        {
            get => GetValue(ImageContentProperty) as ImageSource;
            set => SetValue(ImageContentProperty, value);
        }

        ///<inheritdoc/>
        public string IconContent
        {
            // Holds the icon as a string, not an ImageSource, and has no link to ImageContent, so
            // both can be set at once.
            get => GetValue(IconContentProperty) as string;
            set => SetValue(IconContentProperty, value);
        }

        ///<inheritdoc/>
        public ImageSource ImageContentMouseOver
        {
            // Nothing here swaps ImageContent for this value on hover. That switch has to come
            // from a trigger in the button's style.
            get => GetValue(ImageContentMouseOverProperty) as ImageSource;
            set => SetValue(ImageContentMouseOverProperty, value);
        }
    }
}

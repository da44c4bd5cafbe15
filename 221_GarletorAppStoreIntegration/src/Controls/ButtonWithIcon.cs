using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Garletor.AppStoreIntegration.Controls
{
    /// <summary>
    /// Button with icon
    /// </summary>
    public class ButtonWithIcon : Button
    {
        /// <summary>
        /// Text content property
        /// </summary>
        public static readonly DependencyProperty TextContentProperty =
            DependencyProperty.Register(nameof(TextContent), typeof(string), typeof(ButtonWithIcon), new PropertyMetadata(null));

        /// <summary>
        /// Image content property
        /// </summary>
        public static readonly DependencyProperty ImageContentProperty =
            DependencyProperty.Register(nameof(ImageContent), typeof(ImageSource), typeof(ButtonWithIcon), new PropertyMetadata(null));

        /// <summary>
        /// Image content mouse over property
        /// </summary>
        public static readonly DependencyProperty ImageContentMouseOverProperty =
            DependencyProperty.Register(nameof(ImageContentMouseOver), typeof(ImageSource), typeof(ButtonWithIcon), new PropertyMetadata(null));

        /// <summary>
        /// Text content
        /// </summary>
        public string TextContent
        {
            // These values take effect only through a template or style that binds to them. All
            // three default to null.
            get => (string) GetValue(TextContentProperty);
            set => SetValue(TextContentProperty, value);
        }

        /// <summary>
        /// Image content
        /// </summary>
        public ImageSource ImageContent
        {
            get => (ImageSource) GetValue(ImageContentProperty);
            set => SetValue(ImageContentProperty, value);
        }

        /// <summary>
        /// Image content mouse over
        /// </summary>
        public ImageSource ImageContentMouseOver
        {
            // This is a separate image for the hover state. Nothing here switches between it and
            // ImageContent, so a style or template has to.
            get => (ImageSource) GetValue(ImageContentMouseOverProperty);
            set => SetValue(ImageContentMouseOverProperty, value);
        }
    }
}

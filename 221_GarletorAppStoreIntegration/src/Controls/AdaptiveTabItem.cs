/*
 * Tab item that adds three bindable header values: a text, an image for the active state and an
 * image for the inactive state. The class only stores these as dependency properties with null
 * defaults and has no logic of its own. Nothing here switches between the two images, so that
 * choice rests with the template or style that binds to them.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Garletor.AppStoreIntegration.Controls
{
    /// <summary>
    /// Adaptive tab item
    /// </summary>
    public class AdaptiveTabItem : TabItem
    {
        /// <summary>
        /// Header text property
        /// </summary>
        public static readonly DependencyProperty HeaderTextProperty =
            DependencyProperty.Register(
                nameof(HeaderText),
                    typeof(string),
                        typeof(AdaptiveTabItem),
                            new PropertyMetadata(null));

        /// <summary>
        /// Header active image property
        /// </summary>
        public static readonly DependencyProperty HeaderActiveImageProperty =
            DependencyProperty.Register(
                nameof(HeaderActiveImage),
                    typeof(ImageSource),
                        typeof(AdaptiveTabItem),
                            new PropertyMetadata(null));

        /// <summary>
        /// Header inactive image property
        /// </summary>
        public static readonly DependencyProperty HeaderInactiveImageProperty =
            DependencyProperty.Register(
                nameof(HeaderInactiveImage),
                    typeof(ImageSource),
                        typeof(AdaptiveTabItem),
                            new PropertyMetadata(null));

        /// <summary>
        /// Header text
        /// </summary>
        public string HeaderText
        {
            // Backed by a dependency property, so bindings and styles can set it. The default is
            // null rather than an empty string, so consumers must handle a missing header.
            get=> (string)GetValue(HeaderTextProperty);
            set=> SetValue(HeaderTextProperty, value);
        }

        /// <summary>
        /// Header active image
        /// </summary>
        public ImageSource HeaderActiveImage
        {
            // Null by default, like the inactive image. Setting one image does not supply the
            // other.
            get=> (ImageSource)GetValue(HeaderActiveImageProperty);
            set=> SetValue(HeaderActiveImageProperty, value);
        }

        /// <summary>
        /// Header inactive image
        /// </summary>
        public ImageSource HeaderInactiveImage
        {
            // Typed as ImageSource, so a path string written in markup is converted by the
            // standard image source converter.
            get=> (ImageSource)GetValue(HeaderInactiveImageProperty);
            set=> SetValue(HeaderInactiveImageProperty, value);
        }
    }
}

/*
 * Tab item that carries a header label and two header images as dependency properties, so
 * templates and styles can bind to them. The class adds no behavior of its own, and which image
 * appears in which state is left to whatever template reads them.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Garletor.AppStoreIntegration.Controls
{
    public class AdaptiveTabItem : TabItem
    {
        public string HeaderText
        {
            get { return (string)GetValue(HeaderTextProperty); }
            set { SetValue(HeaderTextProperty, value); }
        }

        /// <summary>
        /// Both images default to null, so a binding to them resolves to null until a value is set.
        /// </summary>
        public ImageSource HeaderActiveImage
        {
            get { return (ImageSource)GetValue(HeaderActiveImageProperty); }
            set { SetValue(HeaderActiveImageProperty, value); }
        }

        public ImageSource HeaderInactiveImage
        {
            get { return (ImageSource)GetValue(HeaderInactiveImageProperty); }
            set { SetValue(HeaderInactiveImageProperty, value); }
        }

        /// <summary>
        /// Registered with null defaults. The CLR wrappers above only forward to GetValue and
        /// SetValue, so values set through bindings or XAML go to the property system directly.
        /// </summary>
        public static readonly DependencyProperty HeaderTextProperty =
            DependencyProperty.Register("HeaderText", typeof(string), typeof(AdaptiveTabItem), new PropertyMetadata(null));

        public static readonly DependencyProperty HeaderActiveImageProperty =
            DependencyProperty.Register("HeaderActiveImage", typeof(ImageSource), typeof(AdaptiveTabItem), new PropertyMetadata(null));

        public static readonly DependencyProperty HeaderInactiveImageProperty =
            DependencyProperty.Register("HeaderInactiveImage", typeof(ImageSource), typeof(AdaptiveTabItem), new PropertyMetadata(null));
    }
}

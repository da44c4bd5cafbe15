/*
 * Button that exposes a text label, an image and a hover image as bindable dependency properties
 * for its template to show. It holds no logic beyond storing these values, and all three default
 * to null.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Garletor.AppStoreIntegration.Controls
{
    public class ButtonWithIcon : Button
    {
        public string TextContent
        {
            get { return (string)GetValue(TextContentProperty); }
            set { SetValue(TextContentProperty, value); }
        }

        public ImageSource ImageContent
        {
            get { return (ImageSource)GetValue(ImageContentProperty); }
            set { SetValue(ImageContentProperty, value); }
        }

        /// <summary>
        /// Stored independently of ImageContent. This class never switches between the two images,
        /// so any swap on hover has to come from the template or a style trigger.
        /// </summary>
        public ImageSource ImageContentMouseOver
        {
            get { return (ImageSource)GetValue(ImageContentMouseOverProperty); }
            set { SetValue(ImageContentMouseOverProperty, value); }
        }

        /// <summary>
        /// typeof(String) is the same type as the string keyword, so a value of any other type
        /// fails validation in SetValue.
        /// </summary>
        public static readonly DependencyProperty TextContentProperty =
            DependencyProperty.Register("TextContent", typeof(String), typeof(ButtonWithIcon), new PropertyMetadata(null));

        public static readonly DependencyProperty ImageContentProperty =
            DependencyProperty.Register("ImageContent", typeof(ImageSource), typeof(ButtonWithIcon), new PropertyMetadata(null));

        public static readonly DependencyProperty ImageContentMouseOverProperty =
            DependencyProperty.Register("ImageContentMouseOver", typeof(ImageSource), typeof(ButtonWithIcon), new PropertyMetadata(null));
    }
}

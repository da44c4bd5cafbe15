/*
 * Provides a string attached property whose changes are copied into a WebBrowser's Source, so the
 * page address can come from a binding; the getter and setter only store the value, and the change
 * callback does the navigation.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Garletor.Desktop.Platform.Controls.Behaviours
{
    [Obsolete("Use WebView2 instead of WebBrowser.")]
    public static class WebBrowserBindableSourceBehavior
    {
        public static readonly DependencyProperty BindableSourceProperty = DependencyProperty.RegisterAttached("BindableSource", typeof(string), typeof(WebBrowserBindableSourceBehavior), new UIPropertyMetadata(null, BindableSourcePropertyChanged));

        public static string GetBindableSource(DependencyObject dependencyObject)
        {
            return (string)dependencyObject.GetValue(BindableSourceProperty);
        }

        public static void SetBindableSource(DependencyObject dependencyObject, string value)
        {
            dependencyObject.SetValue(BindableSourceProperty, value);
        }

        private static void BindableSourcePropertyChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            // On any other element the value is stored but has no effect.
            if (obj is WebBrowser webBrowser)
            {
                // A null or empty string clears Source; any other string is parsed with new Uri,
                // which throws if it is not a valid absolute URI.
                webBrowser.Source = e.NewValue is string value && !string.IsNullOrEmpty(value) ? new Uri(value) : null;
            }
        }
    }
}

using System;
using System.Windows;
using System.Windows.Media;

namespace Garletor.AppStoreIntegration.Helpers
{
    /// <summary>
    /// Helper class for XAML resources.
    /// </summary>
    public static class XamlResourceHelper
    {
        /// <summary>
        /// Get a "Brush" color from the XAML resource.
        /// </summary>
        /// <param name="key">The color key from XAML file.</param>
        /// <returns>The brush color for XAML element</returns>
        public static Brush GetBrush(string key)
        {
            var xamlPath = string.Format("pack://application:,,,/Garletor.AppStoreIntegrationPlugin;component/Styles/{0}", "ColorResources.xaml");
            // A new dictionary is loaded from ColorResources.xaml on every call.
            var resourceDictionary = new ResourceDictionary() { Source = new Uri(xamlPath) };

            // A missing key gives null. A resource that is not a Brush makes the cast throw.
            var brush = (Brush) resourceDictionary[key];

            return brush;
        }
    }
}

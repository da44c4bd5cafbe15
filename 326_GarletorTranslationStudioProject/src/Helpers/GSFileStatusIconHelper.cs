/*
 * Looks up the WPF icon for a GSFileStatus by the enum member's name, in a resource dictionary
 * that is loaded once from a pack URI and shared by all calls.
 */
using System;
using System.Windows;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Helpers
{
    internal static class GSFileStatusIconHelper
    {
        private static readonly ResourceDictionary FileStatusIconsRD =
            new ResourceDictionary
                {
                    Source = new Uri("pack://application:,,,/Garletor.Desktop.Platform.Styles;component/ImageResources/GSFileIcons.xaml", UriKind.RelativeOrAbsolute)
                };

        public static System.Windows.Media.DrawingImage GetIcon(GSFileStatus status)
        {
            // The key is status.ToString(), so each status needs a resource with the same name; a
            // missing key gives null.
            return (System.Windows.Media.DrawingImage)FileStatusIconsRD[status.ToString()];
        }
    }
}

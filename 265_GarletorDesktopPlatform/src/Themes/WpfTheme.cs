/*
 * Swaps the WPF application's theme resource dictionary between a default and a high-contrast one,
 * so the merged dictionaries hold at most one dictionary added by this class at a time.
 */
using System;
using System.Windows;
using Garletor.Desktop.Platform.Helpers;

namespace Garletor.Desktop.Platform.Themes
{
    public static class WpfTheme
    {
        public static void ApplyDefaultTheme()
        {
            Application app = WpfApplicationHelper.EnsureApplication();
            ApplyDefaultTheme(app);
        }

        public static void ApplyDefaultTheme(Application application)
        {
            ApplyTheme(application, DefaultTheme.Value);
        }

        public static void ApplyHighContrastTheme()
        {
            Application app = WpfApplicationHelper.EnsureApplication();
            var highContrastTheme = new ResourceDictionary
            {
                Source = new Uri(@"pack://application:,,,/Garletor.Desktop.Platform.Styles;component/Theming/HighContrast.xaml", UriKind.RelativeOrAbsolute)
            };
            ApplyTheme(app, highContrastTheme);
        }

        /// <summary>
        /// The previously applied dictionary is removed before the new one is added, so theme keys
        /// come from a single theme. CurrentTheme is null only before the first call.
        /// </summary>
        private static void ApplyTheme(Application application, ResourceDictionary theme)
        {
            if (CurrentTheme is not null)
            {
                application.Resources.MergedDictionaries.Remove(CurrentTheme);
            }

            // Add new theme.
            application.Resources.MergedDictionaries.Add(theme);

            CurrentTheme = theme;
        }

        /// <summary>
        /// Created once and reused, so repeated default applications add the same instance that a
        /// later Remove can find. The high-contrast dictionary, by contrast, is built anew on each
        /// call.
        /// </summary>
        private static readonly Lazy<ResourceDictionary> DefaultTheme = new(() =>
        {
            return new ResourceDictionary
            {
                Source = new Uri(@"pack://application:,,,/Garletor.Desktop.Platform.Styles;component/Theming/Default.xaml", UriKind.RelativeOrAbsolute)
            };
        });

        private static ResourceDictionary CurrentTheme;
    }
}

/*
 * Maps the application's three color schemes onto the Infragistics Office 2013 color table and
 * loads the matching embedded app style. Setting ColorScheme changes the global color table, then
 * loads a style library from resources. Reading ColorScheme translates the table's current scheme
 * back. Every color table change, from here or elsewhere, is relayed as ColorSchemeChanged.
 */
using System;
using System.IO;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Properties;

namespace Garletor.Platform.UI
{
    internal class ApplicationLookAndFeel : IApplicationLookAndFeel
    {
        private static ApplicationLookAndFeel _instance;

        public event EventHandler ColorSchemeChanged;

        /// <summary>
        /// The one look and feel of the application, created on first use.
        /// </summary>
        public static ApplicationLookAndFeel Instance => _instance ?? (_instance = new ApplicationLookAndFeel());

        /// <summary>
        /// Each instance subscribes to a static event and never unsubscribes, so every instance
        /// created stays reachable and keeps relaying changes.
        /// </summary>
        public ApplicationLookAndFeel()
        {
            Office2013ColorTable.ColorSchemeChanged += Office2013ColorTable_ColorSchemeChanged;
        }

        void Office2013ColorTable_ColorSchemeChanged(object sender, EventArgs e)
        {
            ColorSchemeChanged?.Invoke(this, EventArgs.Empty);
        }

        #region IApplicationLookAndFeel Members

        public ApplicationColorScheme ColorScheme
        {
            get => GetColorScheme();
            set => SetColorScheme(value);
        }

        #endregion

        /// <summary>
        /// The color table is set before the style is loaded. The resource bytes are wrapped in a
        /// MemoryStream that lives only for the Load call. The names differ between the two enums:
        /// DarkGray maps to Black and LightGray maps to Gray.
        /// </summary>
        private static void SetColorScheme(ApplicationColorScheme value)
        {
            switch (value)
            {
                case ApplicationColorScheme.White:
                    Office2013ColorTable.ColorScheme = Office2013ColorScheme.White;
                    using (var stream = new MemoryStream(Resources.Office2013White))
                    {
                        StyleManager.Load(stream);
                    }
                    break;

                case ApplicationColorScheme.DarkGray:
                    Office2013ColorTable.ColorScheme = Office2013ColorScheme.Black;
                    using (var stream = new MemoryStream(Resources.Office2013DarkGray))
                    {
                        StyleManager.Load(stream);
                    }
                    break;

                case ApplicationColorScheme.LightGray:
                    Office2013ColorTable.ColorScheme = Office2013ColorScheme.Gray;
                    using (var stream = new MemoryStream(Resources.Office2013LightGray))
                    {
                        StyleManager.Load(stream);
                    }
                    break;

                // A value outside the three members, such as a cast integer, throws before the
                // color table or the style is touched.
                default:
                    throw new InvalidOperationException(
                        $"Unknown {nameof(ApplicationColorScheme)} value: {value}");
            }
        }

        private ApplicationColorScheme GetColorScheme()
        {
            switch (Office2013ColorTable.ColorScheme)
            {
                case Office2013ColorScheme.Black:
                    return ApplicationColorScheme.DarkGray;

                case Office2013ColorScheme.Gray:
                    return ApplicationColorScheme.LightGray;

                // Two table schemes read back as White. Setting White while the table is on
                // WhiteVariation1 therefore still switches the table to plain White and reloads
                // the style.
                case Office2013ColorScheme.WhiteVariation1:
                case Office2013ColorScheme.White:
                    return ApplicationColorScheme.White;
            }

            throw new InvalidOperationException(
                $"Unknown {nameof(Office2013ColorScheme)} value: {Office2013ColorTable.ColorScheme}");
        }
    }
}

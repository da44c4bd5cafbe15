namespace Garletor.MultiTerm.Desktop.Platform.Implementation.Services
{
    using System.Globalization;

    using Microsoft.Win32;

    using Garletor.Versioning;

    /// <summary>
    /// Static class to wrap GUI options.
    /// </summary>
    internal static class UserInterfaceOptions
    {
        #region Critical
        //
        // Settings --------------------------------------------------------
        //

        private static CultureInfo _uiLanguage;

        #endregion Critical

        /// <summary>
        /// Gets and sets the language for UI elements.
        /// </summary>
        /// <remarks>
        /// This value is stored as the English name of the culture.  To set the
        /// value, use the <see cref="CultureInfo.Name"/> property.  To get the
        /// value programmatically, use the following thread properties:
        /// CurrentThread.CurrentUICulture.  This value will also de I18N-enabled
        /// binding on DataViews/DataGrids/DataGraphs. 
        /// </remarks>
        public static CultureInfo UILanguage
        {
            get
            {
                // The value is read from the registry lazily, once, and cached in-process. Later
                // registry changes made outside this process are not picked up.
                if (_uiLanguage == null)
                {
                    ReadUILanguage();
                }
                return _uiLanguage;
            }

            set
            {
                _uiLanguage = value;
                // The culture name is stored, for example "de-DE". Setting null throws when Name
                // is read, after the field has already been set to null.
                VersionedPaths.UserAppDataRegistry.SetValue("UserInterfaceLanguage", _uiLanguage.Name);
            }
        }

        private static void ReadUILanguage()
        {
            string cultureName = VersionedPaths.UserAppDataRegistry.GetValue("UserInterfaceLanguage") as string;
            if (!string.IsNullOrEmpty(cultureName))
            {
                // An unknown stored name makes the CultureInfo constructor throw
                // CultureNotFoundException, which propagates from the getter.
                _uiLanguage = new CultureInfo(cultureName);
                return;
            }

            // When no value is stored or it is empty, this falls back to the operating system's
            // installed UI culture and does not write it to the registry.
            _uiLanguage = CultureInfo.InstalledUICulture;
        }
    }
}

using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Settings;

namespace Garletor.Desktop.Platform.Implementation.Settings
{
    /// <summary>
    /// Host object for the individual setting page.
    /// </summary>
    internal class SettingsPageSite : ISettingsPageSite
    {
        #region Member Variables

        private ISettingsPageCategory _settingsPageCategory;
        private ISettingsPageReference _settingsPageReference;

        #endregion

        #region ISettingsPageSite Members

        /// <summary>
        /// Everything except Reference is delegated to the category's site on each access, so
        /// changes made there show through here.
        /// </summary>
        public SettingsPageSite(ISettingsPageCategory settingsPageCategory, ISettingsPageReference settingsPageReference)
        {
            _settingsPageCategory = settingsPageCategory;
            _settingsPageReference = settingsPageReference;
        }

        public IServiceContext ServiceContext
        {
            get { return _settingsPageCategory.Site.ServiceContext; }
        }

        public IAbstractSettingsHost Host
        {
            get { return _settingsPageCategory.Site.Host; }
        }

        public object DataSource
        {
            // Follows the category site's chain: own value, then parent, then host.
            get { return _settingsPageCategory.Site.DataSource; }
        }

        public ISettingsPageCategoryReference Category
        {
            get { return _settingsPageCategory.Site.Reference; }
        }

        public ISettingsPageReference Reference
        {
            get { return _settingsPageReference; }
        }

        #endregion

    }
}

using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Settings;

namespace Garletor.Desktop.Platform.Implementation.Settings
{
    /// <summary>
    /// Host object for the individual setting page.
    /// </summary>
    internal class SettingsPageCategorySite : ISettingsPageCategorySite
    {
        #region Member Variables

        private IAbstractSettingsHost _host;
        private object _dataSource;
        private ISettingsPageCategoryReference _settingsPageCategoryReference;

        #endregion

        #region ISettingsPageCategorySite Members

        /// <summary>
        /// The own data source starts as null, so the category inherits one until it is set.
        /// </summary>
        public SettingsPageCategorySite(IAbstractSettingsHost host, ISettingsPageCategoryReference settingsPageCategoryReference)
        {
            _host = host;
            _settingsPageCategoryReference = settingsPageCategoryReference;
        }

        public IServiceContext ServiceContext
        {
            get { return _host.ServiceContext; }
        }

        public IAbstractSettingsHost Host
        {
            get { return _host; }
        }

        /// <summary>
        /// Resolves in this order: own value, then the parent category's site, then the host.
        /// Setting null restores inheritance.
        /// </summary>
        public object DataSource
        {
            get
            {
                // settings page category specific data source
                if(_dataSource != null)
                {
                    return _dataSource;
                }

                // base on parent
                if (_settingsPageCategoryReference.Parent!=null)
                {
                    // Recurses up the parent chain, so every parent category must already have its
                    // Site assigned.
                    return _settingsPageCategoryReference.Parent.SettingsPageCategory.Site.DataSource;
                }
                
                // base on host
                return Host.DataSource;
            }
            set { _dataSource = value; }
        }

        public ISettingsPageCategoryReference Reference
        {
            get { return _settingsPageCategoryReference; }
        }
        #endregion
    }
}

/*
 * Holds the user's store preferences, including UI scale, paging, download folder, repository
 * selections and plugin install location.
 */
using System.Collections.Generic;

namespace Garletor.AppStoreIntegration.Model
{
    public class Settings
    {
        public float UIScale { get; set; }
        
        public string SelectedListing { get; set; }

        public int PluginsPerPage { get; set; }

        public string ExternalAppsDownloadFolder { get; set; }

        public bool IsAppStoreRepositoryChecked { get; set; }

        public bool IsPrivateRepositoryChecked { get; set; }

        /// <summary>
        /// Private repositories are stored with their names, URLs and checked state; their commands
        /// are excluded from JSON.
        /// </summary>
        public IEnumerable<PrivateRepository> PrivateRepositoryList { get; set; }
        
        public PluginDirectoryInfo PluginDirectoryInfo { get; set; }
    }
}

/*
 * Builds the plugin's app-data, settings and download folder paths under the company app-data
 * path, and creates all three folders in the constructor.
 */
using System.IO;

using Garletor.AppStoreIntegration.Helpers.Interface;
using Garletor.Platform.Interfaces.SystemIO;
using Garletor.Versioning;

namespace Garletor.AppStoreIntegration.Helpers
{
    public class PluginPaths : IPluginPaths
    {
        public PluginPaths(IDirectory directory)
        {
            // E.g. the company app-data path plus Community\AppStore Integration, with Settings
            // and Downloads folders beneath it.
            AppFolderPath = Path.Combine(VersionedPaths.CompanyAppDataPath, "Community", "AppStore Integration");
            SettingsFolder = Path.Combine(AppFolderPath, "Settings");
            DownloadFolder = Path.Combine(AppFolderPath, "Downloads");

            directory.CreateDirectory(AppFolderPath);
            directory.CreateDirectory(SettingsFolder);
            directory.CreateDirectory(DownloadFolder);
        }

        /// <summary>
        /// Settable, so a later assignment changes a path without creating the new folder.
        /// </summary>
        public string AppFolderPath { get; set; }

        public string DownloadFolder { get; set; }

        public string SettingsFolder { get; set; }
    }
}

/*
 * Builds the app's data folder under the user's roaming application data. It then derives the
 * settings, downloads and image cache subfolders from it and creates all of them at construction.
 */
using System.IO;
using Garletor.AppStoreIntegration.Helpers.Interface;

namespace Garletor.AppStoreIntegration.Helpers
{
    public class PluginPaths : IPluginPaths
    {
        public PluginPaths()
        {
            AppFolderPath = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData), "GARLETOR Community", "AppStore Integration");

            SettingsFolder = Path.Combine(AppFolderPath, "Settings");
            DownloadFolder = Path.Combine(AppFolderPath, "Downloads");
            ImageCacheFolder = Path.Combine(AppFolderPath, "ImageCache");

            // CreateDirectory does nothing for folders that already exist, so building the object
            // again is harmless. Values later assigned through the setters are not created.
            EnsurePluginPathsExist();
        }

        public string AppFolderPath { get; set; }
        public string DownloadFolder { get; set; }
        public string ImageCacheFolder { get; set; }
        public string SettingsFolder { get; set; }

        private void EnsurePluginPathsExist()
        {
            Directory.CreateDirectory(AppFolderPath);
            Directory.CreateDirectory(SettingsFolder);
            Directory.CreateDirectory(DownloadFolder);
            Directory.CreateDirectory(ImageCacheFolder);
        }
    }
}

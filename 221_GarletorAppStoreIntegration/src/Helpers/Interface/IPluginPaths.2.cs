/*
 * Settable folder locations for the app, downloads, cached images and settings.
 */
namespace Garletor.AppStoreIntegration.Helpers.Interface
{
    public interface IPluginPaths
    {
        string AppFolderPath { get; set; }

        string DownloadFolder { get; set; }

        string ImageCacheFolder { get; set; }

        string SettingsFolder { get; set; }
    }
}

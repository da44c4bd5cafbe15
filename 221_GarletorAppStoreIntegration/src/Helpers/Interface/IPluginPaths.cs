/*
 * Holds three settable folder paths: application, download and settings.
 */
namespace Garletor.AppStoreIntegration.Helpers.Interface
{
    public interface IPluginPaths
    {
        string AppFolderPath { get; set; }

        string DownloadFolder { get; set; }

        string SettingsFolder { get; set; }
    }
}

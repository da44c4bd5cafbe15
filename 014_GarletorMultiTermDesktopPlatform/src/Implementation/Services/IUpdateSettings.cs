/*
 * Update settings. The group policy value is a nullable bool, so it can also be unset, and it sits
 * beside the user's own check and download choices. Both file paths are read-only.
 */
namespace Garletor.MultiTerm.Desktop.Platform.Implementation.Services
{
    public interface IUpdateSettings
    {
        bool? CheckForUpdateGroupPolicy { get; }
        bool CheckForUpdateUserSetting { get; set; }
        bool AutomaticallyDownloadUpdate { get; set; }
        bool NoAutoUpdate { get; }
        string UpdateClientFilePath { get; }
        string FilteredUpdateFilePath { get; }
    }
}

using Garletor.Core.Processing;
using Garletor.Desktop.Platform.Services;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.ProjectApi;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.Core.PluginFramework;
using Garletor.Core.Settings;
using Garletor.ProjectApi.Settings;

namespace Garletor.ProjectApi.AutomaticTasks.Helpers
{
    /// <summary>
    /// Used to modify the file based translation memory.
    /// </summary>
    /// <remarks>This is currently used in the project TM update task and the
    /// pseudo translate task.
    /// </remarks>
    public class FileBasedTranslationMemoryUtil
    {
        /// <summary>
        /// Sets the user name of a file based TM to the value read out of the
        /// general translation memory user settings.
        /// </summary>
        /// <param name="projectServer"></param>
        /// <param name="translationMemory"></param>
        public static void SetTmUserName(IProjectsProvider projectServer, LanguagePlatform.TranslationMemoryApi.ITranslationMemory translationMemory)
        {
            // Only file-based memories carry a user name here; any other kind of memory is left
            // untouched.
            FileBasedTranslationMemory fileBasedTranslationMemory =
            translationMemory as FileBasedTranslationMemory;

            if (fileBasedTranslationMemory == null)
            {
                return;
            }

            IUserSettingsService userSettingsService =
            StudioPluginManager.Resolve<IUserSettingsService>();

            // The name comes from the general translation memory group of the user settings,
            // resolved through the plugin manager.
            GeneralTranslationMemorySettings generalTMSettings = userSettingsService.UserSettings.GetSettingsGroup<GeneralTranslationMemorySettings>();

            // The setting is copied as is, so a null or empty name is also applied.
            fileBasedTranslationMemory.UserName = generalTMSettings.FileBasedTmUserName; ;
        }
    }
}

/*
 * Declares the notification about migrating Language Cloud projects for folder support.
 */
namespace Garletor.TranslationStudio.LanguageCloud.Interfaces
{
    public interface IMigrateProjectsNotifier
    {
        void ShowLCProjectsFolderSupportMigrationNotification();
    }
}

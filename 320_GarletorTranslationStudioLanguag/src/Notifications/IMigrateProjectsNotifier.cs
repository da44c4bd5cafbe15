/*
 * Contract for showing the LC projects folder migration notification.
 */
namespace Garletor.TranslationStudio.LanguageCloud.Notifications
{
	public interface IMigrateProjectsNotifier
	{
		void ShowLCProjectsFolderSupportMigrationNotification();
	}
}

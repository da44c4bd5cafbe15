/*
 * Holds string constants whose values equal their own names, for two settings categories and one
 * settings page in administration UI.
 */
namespace Garletor.TranslationStudio.ProjectManagement.Settings
{
    public static class AdministrationUIConstants
    {
        public const string FilterAdministratorSettingsCategory = "FilterAdministratorSettingsCategory";
        public const string SubContentFilterAdministratorSettingsCategory = "SubContentFilterAdministratorSettingsCategory";
        public const string QuickInsertSettingsPage = "QuickInsertSettingsPage";
    }
}

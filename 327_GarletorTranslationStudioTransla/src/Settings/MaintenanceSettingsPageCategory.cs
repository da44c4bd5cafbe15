/*
 * Settings category whose initialization registers a single page, the general maintenance settings
 * page, with its string identifier, localized name and description, and one further key.
 */
using Garletor.Desktop.Platform.Settings;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Settings
{
    class MaintenanceSettingsPageCategory : AbstractSettingsPageCategory
    {
        protected override void OnInit(ISettingsPageCategorySite site)
        {
            AddSettingsPage(new SettingsPageReference<GeneralMaintenanceSettingsPage>("Maintenance_SettingsPage_General",
                StringResources.Maintenance_SettingsPage_General,
                StringResources.Maintenance_SettingsPage_General_Description,
                "Options_TM_Maintenance_Editor"));
        }
    }
}

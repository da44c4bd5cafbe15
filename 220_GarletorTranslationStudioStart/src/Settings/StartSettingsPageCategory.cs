/*
 * Registers a settings category placed after the keyboard shortcut category; on init it adds a
 * single page reference for StartSettingsPage.
 */
using Garletor.Desktop.Platform.Settings;

namespace Garletor.TranslationStudio.Start.Settings
{
    [UserSettingsPageCategory(Id = "General.StartSettingsPageCategory",
                              Name = "StartSettings_Category",
                              Description = "StartSettings_Category_Description",
                              Icon = "StartSettings_Icon",
							  InsertAfter = "General.KeyboardShortcutSettingsPageCategory")]
    public class StartSettingsPageCategory : AbstractSettingsPageCategory
    {
        public StartSettingsPageCategory()
        {

        }

		protected override void OnInit(ISettingsPageCategorySite site)
		{
			// Only a reference is registered here: the page id, localized title, description and
			// icon key.
			AddSettingsPage(new SettingsPageReference<StartSettingsPage>("General.StartSettingsPage", StringResources.StartSettings_General, StringResources.StartSettings_General_Description, "Options_Start"));
		}
	}
}

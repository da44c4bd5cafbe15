/*
 * Declares the update settings category, placed after the keyboard shortcuts category, and on
 * initialization adds its single page.
 */
using Garletor.MultiTerm.Desktop.Platform.Settings;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation.Settings
{
    /// <summary>
    /// Represents a category of settings pages for update settings.
    /// </summary>
    [UserSettingsPageCategory(Id = "General.UpdateSettingsPageCategory", Name = "UpdateSettings_Category", Description = "UpdateSettings_Category_Description", Icon="UpdateSettings_Icon", InsertAfter = "General.KeyboardShortcutSettingsPageCategory")]
    public class UpdateSettingsPageCategory : AbstractSettingsPageCategory
    {
        public UpdateSettingsPageCategory()
        {
        }

        #region AbstractSettingsPageCategory Members

        protected override void OnInit(ISettingsPageCategorySite site)
        {
            // The generic reference names UpdateSettingsPage as the page type, with its id,
            // localized name and description, and the automatic updates help id.
            AddSettingsPage(new SettingsPageReference<UpdateSettingsPage>("General.UpdateSettingsPage",
                                                                          StringResources.UpdateSettings_General,
                                                                          StringResources.UpdateSettings_General_Description,
                                                                          HelpID_Desktop.Options_Automatic_Updates));
        }

        #endregion
    }
}

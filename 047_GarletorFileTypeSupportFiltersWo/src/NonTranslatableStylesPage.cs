/*
 * Registers the styles control as a settings page under its Id and keeps the control and settings
 * object in step around the base class's reset, save and refresh.
 */
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Word2003.WinUI
{
    [FileTypeSettingsPageAttribute(Id = "Word2003_NonTranslatableStyles",
                        Name = "NonTranslatableStyles_Name",
                        Description = "NonTranslatableStyles_Description",
                        HelpTopic = "Non_translatable_styles")]
    public class NonTranslatableStylesPage : AbstractFileTypeSettingsPage<NonTranslatableStylesControl, NonTranslatableStylesSettings>
    {
        public override void ResetToDefaults()
        {
            base.ResetToDefaults();
            // The base restores the settings first, then the control reloads from them.
            Control.UpdateUI();
        }

        public override void Save()
        {
            // The control's lists are written into the settings before base.Save, so the saved
            // values are current.
            Control.UpdateSettings();
            base.Save();
        }

        public override void Refresh()
        {
            base.Refresh();
            Control.UpdateUI();
        }
    }
}

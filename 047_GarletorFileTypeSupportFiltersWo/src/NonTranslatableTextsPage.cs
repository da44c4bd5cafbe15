/*
 * Registers the non-translatable texts page with the settings dialog. Each override moves data
 * between the settings and NonTranslatableTextsControl around the base reset, save and refresh
 * steps.
 */
using Garletor.Core.PluginFramework;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Word2003.WinUI
{
    /// <summary>
    /// A page within the settings dialog for Word 2003WinUI
    /// </summary>
    [FileTypeSettingsPage(Id = "Word2003_NonTranslatableTexts",
                          Name = "NonTranslatableTexts_Name",
                          Description = "NonTranslatableTexts_Description",
                          HelpTopic = "Non_translatable_texts")]
    public class NonTranslatableTextsPage : AbstractFileTypeSettingsPage<NonTranslatableTextsControl, NonTranslatableTextSettings>
    {
        /// <inheritdoc />
        public override void ResetToDefaults()
        {
            base.ResetToDefaults();
            Control.UpdateUI();
        }

        /// <inheritdoc />
        public override void Save()
        {
            // The list contents are written into the settings before the base save, so the saved
            // object includes the user's edits.
            Control.UpdateSettings();
            base.Save();
        }

        /// <inheritdoc />
        public override void Refresh()
        {
            base.Refresh();
            Control.UpdateUI();
        }
    }
}

/*
 * Ties the whitespace control to the page's save, reset and refresh cycle.
 */
using Garletor.FileTypeSupport.Filters.Xml.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.WinUI.WhitespaceNormalization
{
    /// <summary>
    /// The whitespace page of an XML file type. A file type gives its own settings by overriding
    /// CreateAndInitializeSettings.
    /// </summary>
    [FileTypeSettingsPage(Id = "Xml_2_WhitespaceNormalization",
        Name = "Xml_2_WhitespaceNormalization_Name",
        Description = "Xml_2_WhitespaceNormalization_Description",
        HelpTopic = "XML_Whitespace_handling")]
    public class WhitespaceNormalizationPage : AbstractFileTypeSettingsPage<WhitespaceNormalizationControl, XmlWhitespaceHandlingSettings>
    {
        public override void ResetToDefaults()
        {
            base.ResetToDefaults();
            // UpdateUI runs after the base call, so the controls show whatever the settings hold
            // once it returns; Refresh does the same.
            Control.UpdateUI();
        }

        public override void Save()
        {
            // The controls are copied into the settings before the base save, or the saved
            // settings would miss the user's latest choices.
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

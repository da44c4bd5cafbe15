using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Native.Xml.FilterSettings;

namespace Garletor.FileTypeSupport.Native.Xml.WinUI
{
    /// <summary>
    /// Creates a custom settings page that can be added to be displayed in Studio.
    /// </summary>
    [FileTypeSettingsPage(Id = "Xml_WhitespaceSettings",
        Name = "XmlWhitespaceSettings_Name",
        Description = "XmlWhitespaceSettings_Description",
        HelpTopic = "XML_Whitespace_handling")]
    public class WhitespaceOptionsPage : AbstractFileTypeSettingsPage<WhitespaceOptionsControl, WhitespaceProcessorSettings>
    {
        /// Resets UI to defaults
        public override void ResetToDefaults()
        {
            // The base reset replaces the settings object's values, and the control does not track
            // them itself, so the UI must be redrawn after the base call or it keeps showing the
            // old values.
            base.ResetToDefaults();
            Control.UpdateUI();
        }

        /// Refreshes the UI
        public override void Refresh()
        {
            // Refresh in the base reloads the settings first; updating the control before that
            // would display stale values.
            base.Refresh();
            Control.UpdateUI();
        }
    }
}

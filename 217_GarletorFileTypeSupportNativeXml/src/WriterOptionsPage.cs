using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Native.Xml.FilterSettings;

namespace Garletor.FileTypeSupport.Native.Xml.WinUI
{
    /// <summary>
    /// Creates a custom settings page that can be added to be displayed in Studio.
    /// </summary>
    [FileTypeSettingsPage(Id = "Xml_WriterSettings",
        Name = "XmlWriterSettings_Name",
        Description = "XmlWriterSettings_Description",
        HelpTopic = "Generic_XML_Writer_Settings")]
    public class WriterOptionsPage : AbstractFileTypeSettingsPage<WriterOptionsControl, XmlWriterSettings>
    {
        /// Resets UI to defaults
        public override void ResetToDefaults()
        {
            // Order matters here: the control reads from the settings, so UpdateUI must follow the
            // base reset or the page shows the values it had before.
            base.ResetToDefaults();
            Control.UpdateUI();
        }

        /// Refreshes the UI
        public override void Refresh()
        {
            // The base refresh reloads the settings before the control re-reads them, so swapping
            // these two calls would leave the writer page out of date.
            base.Refresh();
            Control.UpdateUI();
        }
    }
}

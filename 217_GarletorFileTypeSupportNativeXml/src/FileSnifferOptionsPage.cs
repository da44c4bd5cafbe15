/*
 * Settings page that keeps its control and its XmlFileSnifferSettings in step on reset, save and
 * refresh.
 */
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Native.Xml.FilterSettings;

namespace Garletor.FileTypeSupport.Native.Xml.WinUI
{
    [FileTypeSettingsPage(Id = "Xml_FileSnifferSettings",
                          Name = "XmlFileSnifferSettings_Name",
                          Description = "XmlFileSnifferSettings_Description",
                          HelpTopic = "XML_File_Detection")]
    public class FileSnifferOptionsPage : AbstractFileTypeSettingsPage<FileSnifferOptionsControl, XmlFileSnifferSettings>
    {
        public override void ResetToDefaults()
        {
            base.ResetToDefaults();
            // Runs after the base reset so the control shows the reset values.
            Control.UpdateUI();
        }

        public override void Save()
        {
            // Must come before base.Save, or the values edited in the control would not be in what
            // is saved.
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

using Garletor.FileTypeSupport.Filters.Xml.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.WinUI.Preview
{
    /// <summary>
    /// The preview page of an XML file type: the style sheet that makes its preview. A file type gives its own
    /// settings by overriding CreateAndInitializeSettings.
    /// </summary>
    [FileTypeSettingsPage(Id = "Xml_2_PreviewSettings",
        Name = "XmlPreviewSettings_2_Name",
        Description = "XmlPreviewSettings_2_Description",
        HelpTopic = "Generic_XML_Preview_Options")]
    public class PreviewOptionsPage : AbstractFileTypeSettingsPage<PreviewOptionsControl, PreviewSettings>
    {
        public override void ResetToDefaults()
        {
            base.ResetToDefaults();
            Control.UpdateUI();
        }

        public override void Refresh()
        {
            base.Refresh();
            Control.UpdateUI();
        }
    }
}

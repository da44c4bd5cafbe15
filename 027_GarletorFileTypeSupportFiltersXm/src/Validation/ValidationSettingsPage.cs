using Garletor.FileTypeSupport.Filters.Xml.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.WinUI.Validation
{
    /// <summary>
    /// The validation page of an XML file type: whether files are validated when they are detected, whether
    /// warnings count as errors, and the schemas that replace the document's own. A file type gives its own
    /// settings by overriding CreateAndInitializeSettings.
    /// </summary>
    [FileTypeSettingsPage(Id = "Xml_2_ValidationSettings",
        Name = "Xml_2_ValidationSettings_Name",
        Description = "Xml_2_ValidationSettings_Description",
        HelpTopic = "XML_validation")]
    public class ValidationSettingsPage : AbstractFileTypeSettingsPage<ValidationSettingsControl, ValidationSettings>
    {
        public override void ResetToDefaults()
        {
            base.ResetToDefaults();
            Control.UpdateUI();
        }

        public override void Save()
        {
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

using Garletor.FileTypeSupport.Filters.Xml.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.WinUI.NamespaceMapping
{
    /// <summary>
    /// The namespace mapping page of an XML file type: the prefixes its parser rules use and whether the
    /// document's own declarations count too. A file type gives its own mapping by overriding
    /// CreateAndInitializeSettings.
    /// </summary>
    [FileTypeSettingsPage(Id = "Xml_2_NamespaceMapping",
        Name = "Xml_2_NamespaceMapping_Name",
        Description = "Xml_2_NamespaceMapping_Description",
        HelpTopic = "TRNamespaces")]
    public class NamespaceMappingPage : AbstractFileTypeSettingsPage<NamespaceMappingControl, XmlNamespaceSettings>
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

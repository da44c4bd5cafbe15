using Garletor.FileTypeSupport.Filters.Xml.TorbeTra.Settings;
using Garletor.FileTypeSupport.Filters.Xml.Settings;
using Garletor.FileTypeSupport.Filters.Xml.WinUI.NamespaceMapping;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.TorbeTra.WinUI.NamespaceMapping
{
    /* 
     * This class defines the settings page using UI attributes.
     */
    [FileTypeSettingsPage(Id = "TorbeTra_2_NamespaceMapping",
        Name = "TorbeTra_2_NamespaceMapping_Name",
        Description = "TorbeTra_2_NamespaceMapping_Description",
        HelpTopic = "TRNamespaces")]
    public class TorbeTraNamespaceMappingPage : NamespaceMappingPage
    {        
        /// <summary>
        /// Supplies TorbeTra namespace settings to the shared namespace mapping page in place of
        /// generic XML ones.
        /// </summary>
        protected override XmlNamespaceSettings CreateAndInitializeSettings()
        {
            TorbeTraNamespaceSettings namespaceSettings = new TorbeTraNamespaceSettings();

            // update if we have associated settings
            if (SettingsBundle != null && FileTypeConfigurationId != null)
            {
                namespaceSettings.PopulateFromSettingsBundle(SettingsBundle, FileTypeConfigurationId);
            }

            return namespaceSettings;
        }
    }
}

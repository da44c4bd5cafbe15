/*
 * Gives the shared namespace mapping page XHTML namespace settings, loaded from the settings
 * bundle when one is available.
 */
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Filters.Xml.Settings;
using Garletor.FileTypeSupport.Filters.Xml.Xhtml.Settings;
using Garletor.FileTypeSupport.Filters.Xml.WinUI.NamespaceMapping;

namespace Garletor.FileTypeSupport.Filters.Xml.Xhtml.WinUI.NamespaceMapping
{
    [FileTypeSettingsPage
		(
			Id = "Xhtml_2_NamespaceMapping",
			Name = "Xhtml_2_NamespaceMapping_Name",
			Description = "Xhtml_2_NamespaceMapping_Description",
			HelpTopic = "TRNamespaces"
		)]

    public class XhtmlNamespaceMappingPage : NamespaceMappingPage
    {
		protected override XmlNamespaceSettings CreateAndInitializeSettings()
		{
			var settings = new XhtmlNamespaceSettings();

			// A missing bundle or configuration id just skips loading, so the page still receives
			// the object with its constructor defaults.
			if (SettingsBundle != null && FileTypeConfigurationId != null)
			{
				settings.PopulateFromSettingsBundle(SettingsBundle, FileTypeConfigurationId); ;
			}

			return settings;
		}
	}
}

/*
 * Gives the base namespace-mapping page AuthorIt namespace settings, reading stored values from
 * the settings bundle only when both the bundle and a file type configuration id are present.
 */
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.AuthorIt.WinUI.NamespaceMapping
{
	[FileTypeSettingsPage(Id = "AuthorIt_2_NamespaceMapping",
	Name = "AuthorIt_2_NamespaceMapping_Name",
	Description = "AuthorIt_2_NamespaceMapping_Description",
	HelpTopic = "TRNamespaces")]
	public class AuthoritNamespaceMappingPage : Xml.WinUI.NamespaceMapping.NamespaceMappingPage
	{
		protected override Xml.Settings.XmlNamespaceSettings CreateAndInitializeSettings()
		{
			var settings = new AuthorIt.Settings.AuthorItNamespaceSettings();
			// Otherwise the page works with a newly constructed instance, and no stored values are
			// loaded into it.
			if (SettingsBundle != null && FileTypeConfigurationId != null)
			{
				settings.PopulateFromSettingsBundle(SettingsBundle, FileTypeConfigurationId);
			}

			return settings;
		}
	}
}

/*
 * Gives the base preview options page AuthorIt preview settings, populated from the settings
 * bundle for the current file type configuration when both are set.
 */
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.AuthorIt.WinUI.Preview
{
	[FileTypeSettingsPage(Id = "AuthorIt_2_PreviewSettings",
		Name = "AuthorItPreviewSettings_2_Name",
		Description = "AuthorItPreviewSettings_2_Description",
		HelpTopic = "Generic_XML_Preview_Options")]
	public class AuthoritPreviewOptionsPage : Xml.WinUI.Preview.PreviewOptionsPage
	{
		protected override Xml.Settings.PreviewSettings CreateAndInitializeSettings()
		{
			var previewSettings = new AuthorIt.Settings.AuthorItPreviewSettings();
			// When either is null, the new preview settings are returned unpopulated.
			if (SettingsBundle != null && FileTypeConfigurationId != null)
			{
				previewSettings.PopulateFromSettingsBundle(SettingsBundle, FileTypeConfigurationId);
			}
			return previewSettings;
		}
	}
}

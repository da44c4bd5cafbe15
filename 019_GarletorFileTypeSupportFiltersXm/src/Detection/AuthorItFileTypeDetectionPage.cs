/*
 * Supplies the base detection page with AuthorIt detection settings, filled from the stored
 * settings bundle for the current file type configuration when both are available.
 */
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.AuthorIt.WinUI.Detection
{
	[FileTypeSettingsPage(Id = "AuthorIt_2_FileTypeDetectionSettings",
		Name = "AuthorIt_2_FileTypeDetectionSettings_Name",
		Description = "AuthorIt_2_FileTypeDetectionSettings_Description",
		HelpTopic = "XML_File_Detection")]
	public class AuthorItFileTypeDetectionPage : Xml.WinUI.Detection.DetectionSettingsPage
	{
		protected override Xml.Settings.FileTypeDetectionSettings CreateAndInitializeSettings()
		{
			var settings = new AuthorIt.Settings.AuthorItFileTypeDetectionSettings();
			// Reading stored values needs both a bundle and a configuration id; if either is null,
			// the settings are returned as constructed.
			if (SettingsBundle != null && FileTypeConfigurationId != null)
			{
				settings.PopulateFromSettingsBundle(SettingsBundle, FileTypeConfigurationId);
			}
			return settings;
		}
	}
}

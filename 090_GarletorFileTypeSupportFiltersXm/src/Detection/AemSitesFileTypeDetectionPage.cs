/*
 * Registers the AemSites detection settings page and builds the AemSitesFileTypeDetectionSettings
 * object that its DetectionSettingsPage base works with.
 */
using Garletor.FileTypeSupport.Filters.Xml.AemSites.Settings;
using Garletor.FileTypeSupport.Filters.Xml.Settings;
using Garletor.FileTypeSupport.Filters.Xml.WinUI.Detection;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.AemSites.WinUI.Detection
{
	[FileTypeSettingsPage(
		Id = "AemSites_FileTypeDetectionSettings",
		Name = "AemSites_FileTypeDetectionSettings_Name",
		Description = "AemSites_FileTypeDetectionSettings_Description",
		HelpTopic = "XML_File_Detection")]
	public class AemSitesFileTypeDetectionPage: DetectionSettingsPage
	{
		protected override FileTypeDetectionSettings CreateAndInitializeSettings()
		{
			AemSitesFileTypeDetectionSettings takeSettings = new AemSitesFileTypeDetectionSettings();

			// Stored values are loaded only when both the bundle and the configuration id are
			// non-null; otherwise the new settings are returned as constructed.
			if (SettingsBundle != null && FileTypeConfigurationId != null)
			{
				takeSettings.PopulateFromSettingsBundle(SettingsBundle, FileTypeConfigurationId);
			}

			return takeSettings;
		}
	}
}

/*
 * Plugs XHTML detection settings into the shared XML detection settings page, which does the rest
 * of the work.
 */
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Filters.Xml.Xhtml.Settings;
using Garletor.FileTypeSupport.Filters.Xml.WinUI.Detection;

namespace Garletor.FileTypeSupport.Filters.Xml.Xhtml.WinUI.Detection
{
    [FileTypeSettingsPage
       (
           Id = "Xhtml_2_FileTypeDetectionSettings",
           Name = "Xhtml_2_FileTypeDetectionSettings_Name",
           Description = "Xhtml_2_FileTypeDetectionSettings_Description",
           HelpTopic = "XML_File_Detection"
       )]

    public class XhtmlFileTypeDetectionPage : DetectionSettingsPage
    {
		protected override Xml.Settings.FileTypeDetectionSettings CreateAndInitializeSettings()
		{
			var settings = new XhtmlFileTypeDetectionSettings();

			// Stored values load only when both the bundle and the configuration id are set;
			// otherwise the new object is returned with its constructor defaults.
			if (SettingsBundle != null && FileTypeConfigurationId != null)
			{
				settings.PopulateFromSettingsBundle(SettingsBundle, FileTypeConfigurationId); ;
			}
			return settings;
		}
	}
}

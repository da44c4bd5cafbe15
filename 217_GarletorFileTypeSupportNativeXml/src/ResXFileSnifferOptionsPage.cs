/*
 * Declares the ResX file-detection settings page. It reuses FileSnifferOptionsPage and overrides
 * only settings creation, so the page edits a ResXFileSnifferSettings. That object is filled from
 * SettingsBundle under FileTypeConfigurationId when both are non-null, and otherwise stays as
 * newly constructed.
 */
using Garletor.FileTypeSupport.Native.Xml.FilterSettings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Native.Xml.WinUI
{
    [FileTypeSettingsPage(
    Name = "XmlFileSnifferSettings_Name",
    Id = "Resx_FileSnifferSettings",
    Description = "XmlFileSnifferSettings_Description",
    HelpTopic = "XML_File_Detection")]
    public class ResXFileSnifferOptionsPage : FileSnifferOptionsPage
    {
		protected override XmlFileSnifferSettings CreateAndInitializeSettings()
		{
			ResXFileSnifferSettings settings = new ResXFileSnifferSettings();
			if (SettingsBundle != null && FileTypeConfigurationId != null)
			{
				settings.PopulateFromSettingsBundle(SettingsBundle, FileTypeConfigurationId);
			}
			return settings;
		}
	}
}

/*
 * Declares the ResX verification settings page on top of VerifierOptionsPage. Its one override
 * supplies a ResXVerificationSettings, filled from SettingsBundle for FileTypeConfigurationId when
 * both are non-null, and otherwise left as newly constructed.
 */
using Garletor.FileTypeSupport.Native.Xml.FilterSettings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Native.Xml.WinUI
{
    [FileTypeSettingsPage(
    Name = "XmlVerifierSettings_Name",
    Id = "Resx_VerifierSettings",
    Description = "XmlVerifierSettings_Description",
    HelpTopic = "XML_validation")]
    public class ResXVerifierOptionsPage : VerifierOptionsPage
    {
		protected override VerificationSettings CreateAndInitializeSettings()
		{
			ResXVerificationSettings settings = new ResXVerificationSettings();
			if (SettingsBundle != null && FileTypeConfigurationId != null)
			{
				settings.PopulateFromSettingsBundle(SettingsBundle, FileTypeConfigurationId);
			}
			return settings;
		}
	}
}

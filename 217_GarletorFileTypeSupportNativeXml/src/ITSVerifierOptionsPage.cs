/*
 * Provides a verifier options page whose settings object is an ITSVerificationSettings, loaded
 * from the page's settings bundle when one is available.
 */
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Native.Xml.FilterSettings;

namespace Garletor.FileTypeSupport.Native.Xml.WinUI
{
	[FileTypeSettingsPage(
		Id = "Its_VerifierSettings",
		Name = "XmlVerifierSettings_Name", 
		Description = "XmlVerifierSettings_Description", 
		HelpTopic="XML_validation")]
	public class ITSVerifierOptionsPage : VerifierOptionsPage
	{
		protected override VerificationSettings CreateAndInitializeSettings()
		{
			var settings = new ITSVerificationSettings();
			// Without a bundle or configuration id, the new settings keep their defaults rather
			// than being populated.
			if (SettingsBundle != null && FileTypeConfigurationId != null)
			{
				settings.PopulateFromSettingsBundle(SettingsBundle, FileTypeConfigurationId);
			}
			return settings;
		}
	}
}

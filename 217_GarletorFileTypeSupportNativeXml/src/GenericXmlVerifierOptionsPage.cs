/*
 * Gives the generic XML verifier page its settings object, a GenericXmlVerificationSettings that
 * is filled from the settings bundle when one is available.
 */
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Native.Xml.FilterSettings;

namespace Garletor.FileTypeSupport.Native.Xml.WinUI
{
    [FileTypeSettingsPage(Id = "GenericXml_VerifierSettings",
                          Name = "XmlVerifierSettings_Name",
                          Description = "XmlVerifierSettings_Description",
                          HelpTopic = "XML_validation")]
    public class GenericXmlVerifierOptionsPage : VerifierOptionsPage
    {
        protected override VerificationSettings CreateAndInitializeSettings()
        {
            GenericXmlVerificationSettings settings = new GenericXmlVerificationSettings();
            // If either the bundle or the configuration id is null, the new settings are returned
            // unpopulated and keep whatever values the constructor set.
            if (SettingsBundle != null && FileTypeConfigurationId != null)
            {
                settings.PopulateFromSettingsBundle(SettingsBundle, FileTypeConfigurationId);
            }
            return settings;
        }
    }
}

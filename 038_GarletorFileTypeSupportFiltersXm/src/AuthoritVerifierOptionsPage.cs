/*
 * Supplies the Authorit verifier settings page; when the inherited VerifierOptionsPage asks for
 * settings, the override creates an AuthoritVerificationSettings and populates it from the
 * settings bundle for this file-type configuration id.
 */
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Native.Xml.FilterSettings;
using Garletor.FileTypeSupport.Native.Xml.WinUI;

namespace Garletor.FileTypeSupport.Filters.Xml.Authorit.WinUI
{
    [FileTypeSettingsPage(Id = "AuthorIt_VerifierSettings",
        Name = "VerifierSettings_Name",
        Description = "VerifierSettings_Description",
        HelpTopic = "XML_validation")]
    public class AuthoritVerifierOptionsPage : VerifierOptionsPage
    {
        protected override VerificationSettings CreateAndInitializeSettings()
        {
            var verificationSettings = new AuthoritVerificationSettings();

            // if there are existing settings in the bundle, populate the new settings from it
            if (SettingsBundle != null && FileTypeConfigurationId != null)
            {
                verificationSettings.PopulateFromSettingsBundle(SettingsBundle, FileTypeConfigurationId);
            }

            // Handed back as VerificationSettings; with a null bundle or id it holds only
            // constructor values.
            return verificationSettings;
        }
    }
}

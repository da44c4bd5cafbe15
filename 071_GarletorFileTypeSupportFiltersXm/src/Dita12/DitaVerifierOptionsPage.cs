/*
 * Supplies the DITA 1.2 verification settings page. The attribute registers it under the Dita12
 * verifier Id. The override gives the inherited page a DITA 1.2 verification settings object,
 * filled from the stored bundle and configuration id when both are available.
 */
namespace Garletor.FileTypeSupport.Filters.Xml.Dita.WinUI.Dita12
{
    using Garletor.FileTypeSupport.Filters.Xml.Dita.Dita12;
    using Garletor.FileTypeSupport.Framework.Core.Settings;
    using Garletor.FileTypeSupport.Native.Xml.FilterSettings;
    using Garletor.FileTypeSupport.Native.Xml.WinUI;

    [FileTypeSettingsPage(
        Id = "Dita12_VerifierSettings",
        Name = "VerifierSettings_Name",
        Description = "VerifierSettings_Description",
        HelpTopic = "XML_validation" )]
    public class DitaVerifierOptionsPage : VerifierOptionsPage
    {
        #region base class overrides
        protected override VerificationSettings CreateAndInitializeSettings()
        {
            DitaVerificationSettings settings = new DitaVerificationSettings();

            // Both arguments are required by PopulateFromSettingsBundle. If either is null the
            // object is returned with only its constructor values.
            if (base.SettingsBundle != null && base.FileTypeConfigurationId != null)
            {
                settings.PopulateFromSettingsBundle(
                    base.SettingsBundle,
                    base.FileTypeConfigurationId );
            }

            return settings;
        }
        #endregion
    }
}

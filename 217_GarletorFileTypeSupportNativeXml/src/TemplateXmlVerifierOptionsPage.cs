/*
 * Builds the settings object for the XML template verifier options page, creating a
 * TemplateXmlVerificationSettings instance and filling it from the page's settings bundle for the
 * current file type configuration when both are available.
 */
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Native.Xml.FilterSettings;

namespace Garletor.FileTypeSupport.Native.Xml.WinUI
{
    /// <summary>
    /// Defines the Verifier options page.
    /// </summary>
    [FileTypeSettingsPage(Id = "XmlTemplate_VerifierSettings",
        Name = "XmlVerifierSettings_Name", Description = "XmlVerifierSettings_Description", HelpTopic = "XML_validation")]
    public class TemplateXmlVerifierOptionsPage : VerifierOptionsPage
    {
        /// <summary>
        /// Creates and initializes the settings.
        /// </summary>
        /// <returns></returns>
        protected override VerificationSettings CreateAndInitializeSettings()
        {
            TemplateXmlVerificationSettings settings = new TemplateXmlVerificationSettings();
            // When either the bundle or the configuration id is null, population is skipped and
            // the settings keep the values their constructor set.
            if (SettingsBundle != null && FileTypeConfigurationId != null)
            {
                settings.PopulateFromSettingsBundle(SettingsBundle, FileTypeConfigurationId);
            }
            return settings;
        }
    }
}

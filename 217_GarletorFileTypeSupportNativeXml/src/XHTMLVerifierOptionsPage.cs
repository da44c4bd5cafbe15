using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Filters.Common.Settings;
using Garletor.FileTypeSupport.Native.Xml.FilterSettings;

namespace Garletor.FileTypeSupport.Native.Xml.WinUI
{
    /// <summary>
    /// Class that represents an options page (category) in the Studio UI.
    /// </summary>
    [FileTypeSettingsPage(Id = "Xhtml_VerifierSettings",
        Name = "XmlVerifierSettings_Name",
        Description = "XmlVerifierSettings_Description",
        HelpTopic = "XML_validation")]
    public class XHTMLVerifierOptionsPage : VerifierOptionsPage
    {
        /// <summary>
        /// Create and initialize filter settings
        /// </summary>
        protected override VerificationSettings CreateAndInitializeSettings()
        {
            
            // Create settings
            XHTMLVerificationSettings xhtmlVerificationSettings = new XHTMLVerificationSettings();

            // Populate the settings with what's defined in the settings bundle
            if (SettingsBundle != null && FileTypeConfigurationId != null)
            {
                // Stored validation settings are read only when both the bundle and the
                // configuration Id exist; otherwise the XHTML defaults remain.
                xhtmlVerificationSettings.PopulateFromSettingsBundle(SettingsBundle, FileTypeConfigurationId);
            }

            // This returns the XHTML subtype through the base VerificationSettings type, so the
            // inherited verifier page needs no changes.
            return xhtmlVerificationSettings;
        }
    }
}

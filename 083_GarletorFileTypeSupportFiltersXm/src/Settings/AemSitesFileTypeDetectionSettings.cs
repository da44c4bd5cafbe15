using Garletor.FileTypeSupport.Filters.Xml.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.AemSites.Settings
{
    /// <summary>
    /// Overrides default settings for detecting whether an Xml file is a aemsites file type.
    /// </summary>
    public class AemSitesFileTypeDetectionSettings : FileTypeDetectionSettings
    {
        protected override FileTypeDetectionSettings GetDefaultFileTypeDetectionSettings() => new AemSitesFileTypeDetectionSettings();

        /// <summary>
        /// Resets the settings to their default values.
        /// </summary>
        public override void ResetToDefaults()
        {
            // The base reset runs first, so the extra root name is added to the refreshed list and
            // not wiped out.
            base.ResetToDefaults();
            // Add the translation object root element name as a valid root element name.
            RootElementNames.Add("translationObjectFile");
        }
    }
}

/*
 * Defaults that turn on embedded content processing, including inside CDATA, and name the
 * processor used for CDATA content.
 */
using Garletor.FileTypeSupport.Filters.Xml.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.AemSites.Settings
{
    /// <summary>
    /// Settings to handle the embedded content for AemSites
    /// </summary>
    public class AemSitesEmbeddedContentSettings : EmbeddedContentProcessingSettings
    {
        #region DefaultSettings

        /// <summary>
        /// A new instance of this class supplies the defaults, so the AemSites overrides apply in
        /// place of the base defaults.
        /// </summary>
        protected override EmbeddedContentProcessingSettings GetDefaultEmbeddedContentProcessingSettings()
        {
            return new AemSitesEmbeddedContentSettings();
        }

        protected override bool DefaultProcessEmbeddedContent => true;
        protected override bool DefaultProcessEmbeddedContentInsideCdata => true;
        protected override string DefaultCdataProcessorId => "Html Embedded Content 5 2.0.0.0";

        #endregion DefaultSettings
    }
}

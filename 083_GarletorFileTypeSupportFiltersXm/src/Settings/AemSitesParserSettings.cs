/*
 * Parser settings whose defaults come first from XmlParserSettings, and then from the AemSites
 * default settings resource, which overrides them.
 */
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Filters.Xml.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.AemSites.Settings
{
    /// <summary>
    /// Settings for Parsing AemSites files
    /// </summary>
    public class AemSitesParserSettings : XmlParserSettings
    {
        #region Default Settings

        /// <summary>
        /// Resets the settings to their default values.
        /// </summary>
        public override void ResetToDefaults()
        {
            // The base reset runs first, so any value the resource bundle leaves out keeps the
            // generic XML default.
            base.ResetToDefaults();

            var defaultSettings = new AemSitesDefaultSettings();
            // The id passed equals the constant AemSitesDefaultSettings checks, so this call does
            // not return null.
            ISettingsBundle defaultSettingsBundle = defaultSettings.GetDefaultSettingsBundle(AemSitesConstants.FileTypeDefinitionId);
            PopulateFromSettingsBundle(defaultSettingsBundle, AemSitesConstants.FileTypeDefinitionId);
        }

        protected override XmlParserSettings GetDefaultXmlParserSettings() => new AemSitesParserSettings();

        #endregion Default Settings
    }
}

/*
 * Parser settings whose defaults come in two layers: first the base XmlParserSettings defaults,
 * then the values in the embedded DITA default bundle.
 */
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.Xml.Settings;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.FileTypeSupport.Filters.Xml.Dita.Settings
{
    public class DitaParserSettings : XmlParserSettings
    {
        public override void ResetToDefaults()
        {
            base.ResetToDefaults();

            var defaultSettings = new DitaDefaultSettings();
            // This identifier must equal the one DitaDefaultSettings checks. Any mismatch makes
            // the bundle null before it reaches PopulateFromSettingsBundle.
            var settingsBundle = defaultSettings.GetDefaultSettingsBundle("XML: DITA 1.3 v 2.0.0.0");

            PopulateFromSettingsBundle(settingsBundle, "XML: DITA 1.3 v 2.0.0.0");
        }

        protected override XmlParserSettings GetDefaultXmlParserSettings()
        {
            return new DitaParserSettings();
        }
    }
}

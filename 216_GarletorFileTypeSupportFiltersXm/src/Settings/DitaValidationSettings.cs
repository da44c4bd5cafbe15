/*
 * Validation settings for DITA, built like DitaParserSettings: base defaults first, then the
 * embedded DITA bundle. The apply-schema-override default is switched on.
 */
using System.Xml;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.Xml.Settings;
using Garletor.FileTypeSupport.Framework;

namespace Garletor.FileTypeSupport.Filters.Xml.Dita.Settings
{
    public class DitaValidationSettings : ValidationSettings
    {
        protected override bool DefaultApplySchemaOverride => true;

        public override void ResetToDefaults()
        {
            base.ResetToDefaults();

            var defaultSettings = new DitaDefaultSettings();
            var settingsBundle = defaultSettings.GetDefaultSettingsBundle("XML: DITA 1.3 v 2.0.0.0");

            PopulateFromSettingsBundle(settingsBundle, "XML: DITA 1.3 v 2.0.0.0");
        }

        /// <summary>
        /// Returns a new DitaValidationSettings, so any default instance the base asks for is a
        /// DITA one with the same bundle-backed reset.
        /// </summary>
        protected override ValidationSettings GetDefaultValidationSettings()
        {
            return new DitaValidationSettings();
        }
    }
}

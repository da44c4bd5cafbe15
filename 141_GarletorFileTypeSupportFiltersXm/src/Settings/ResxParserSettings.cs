/*
 * Parser settings whose defaults are the base XML defaults overlaid with the values in the
 * embedded RESX default bundle.
 */
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.Xml.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.Resx.Settings
{
    public class ResxParserSettings : XmlParserSettings
    {
        public override void ResetToDefaults()
        {
            base.ResetToDefaults();

            ResxDefaultSettings defaultSettings = new ResxDefaultSettings();
            // Passing the RESX constant makes GetDefaultSettingsBundle take its loading branch
            // instead of returning null.
            ISettingsBundle settingsBundle = defaultSettings.GetDefaultSettingsBundle(ResxConstants.FileTypeDefinitionId);
            PopulateFromSettingsBundle(settingsBundle, ResxConstants.FileTypeDefinitionId);
        }

        protected override XmlParserSettings GetDefaultXmlParserSettings()
        {
            return new ResxParserSettings();
        }
    }
}

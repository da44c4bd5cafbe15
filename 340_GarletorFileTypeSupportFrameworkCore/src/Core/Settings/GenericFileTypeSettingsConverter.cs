/*
 * Converts one file type configuration's settings between XML and JSON bundles. It runs the
 * converter methods given to the constructor, in their order, after clearing that configuration's
 * group in the target. The overloads that take a single bundle create a new target bundle and
 * return it. The others fill the bundle they are given. Both directions share the same private
 * Convert and the same converters, and the direction is not passed to them.
 */
using Garletor.Core.Settings;

namespace Garletor.FileTypeSupport.Framework.Core.Settings
{
    /// <summary>
    /// Converts a file type configuration's settings between XML and JSON bundles with one converter method for each kind of settings.
    /// </summary>
    public class GenericFileTypeSettingsConverter : IFileTypeSettingsConverter
    {
        private readonly SettingsBundleConverterMethod[] _converters;

        public GenericFileTypeSettingsConverter(params SettingsBundleConverterMethod[] converters)
        {
            // A null array becomes an empty one, so Convert then only clears the target group.
            _converters = converters ?? new SettingsBundleConverterMethod[0];
        }

        public ISettingsBundle ConvertXmlToJson(ISettingsBundle xmlSettingsBundle, string fileTypeConfigurationId)
        {
            var jsonSettingsBundle = SettingsUtil.CreateJsonSettingsBundle();
            ConvertXmlToJson(xmlSettingsBundle, jsonSettingsBundle, fileTypeConfigurationId);
            return jsonSettingsBundle;
        }

        public void ConvertXmlToJson(ISettingsBundle xmlSettingsBundle, ISettingsBundle jsonSettingsBundle, string fileTypeConfigurationId)
        {
            Convert(xmlSettingsBundle, jsonSettingsBundle, fileTypeConfigurationId);
        }

        public ISettingsBundle ConvertJsonToXml(ISettingsBundle jsonSettingsBundle, string fileTypeConfigurationId)
        {
            var xmlSettingsBundle = SettingsUtil.CreateSettingsBundle();
            ConvertJsonToXml(jsonSettingsBundle, xmlSettingsBundle, fileTypeConfigurationId);
            return xmlSettingsBundle;
        }

        public void ConvertJsonToXml(ISettingsBundle jsonSettingsBundle, ISettingsBundle xmlSettingsBundle, string fileTypeConfigurationId)
        {
            Convert(jsonSettingsBundle, xmlSettingsBundle, fileTypeConfigurationId);
        }

        /// <summary>
        /// Replaces the configuration's group in the target with the converted settings.
        /// </summary>
        private void Convert(ISettingsBundle source, ISettingsBundle target, string fileTypeConfigurationId)
        {
            // Only this configuration's group is removed. Other groups in the target are kept, and
            // no stale values of this one survive next to the converted settings.
            if (target.ContainsSettingsGroup(fileTypeConfigurationId))
            {
                target.RemoveSettingsGroup(fileTypeConfigurationId);
            }
            foreach (var converter in _converters)
            {
                // Each converter gets the same source, target and id.
                converter(source, target, fileTypeConfigurationId);
            }
        }
    }
}

using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Html.Settings
{
    /// <summary>
    /// Converts one file type configuration between the XML and JSON settings formats by running
    /// each settings class through reset, load and save.
    /// </summary>
    class FileTypeSettingsConverter : IFileTypeSettingsConverter
    {
        readonly SettingsClassFactoryMethod[] _factoryMethods;

        /// <summary>
        /// With no factory methods the converters only remove the existing group and write nothing.
        /// </summary>
        public FileTypeSettingsConverter(params SettingsClassFactoryMethod[] factoryMethods)
        {
            _factoryMethods = factoryMethods;
        }

        /// <summary>
        /// Converts a <see cref="ISettingsBundle"/> containing HTML filter v1.0.0 format settings
        /// to the HTML filter v2.0.0 format.
        /// </summary>
        /// <param name="xmlSettingsBundle">Contains settings in HTML filter v1.0.0 format in XML.</param>
        /// <param name="fileTypeConfigurationId">Id in the settings bundle of the file type configuration.</param>
        /// <returns>A new settings bundle with the settings converted to JSON.</returns>
        public ISettingsBundle ConvertXmlToJson(ISettingsBundle xmlSettingsBundle, string fileTypeConfigurationId)
        {
            //create a new settings bundle using the JSON settings root node
            var jsonSettingsBundle = SettingsUtil.CreateJsonSettingsBundle();
            // The new bundle has no group for the id, so the removal step does nothing here.
            ConvertXmlToJson(xmlSettingsBundle, jsonSettingsBundle, fileTypeConfigurationId);

            return jsonSettingsBundle;
        }

        /// <summary>
        /// Converts a <see cref="ISettingsBundle"/> containing HTML filter v1.0.0 format settings
        /// to the HTML filter v2.0.0 format.
        /// </summary>
        /// <param name="xmlSettingsBundle">Contains settings in HTML filter v1.0.0 format in XML.</param>
        /// <param name="jsonSettingsBundle">Settings bundle to save the JSON settings to.</param>
        /// <param name="fileTypeConfigurationId">Id in the settings bundle of the file type configuration.</param>
        public void ConvertXmlToJson(ISettingsBundle xmlSettingsBundle, ISettingsBundle jsonSettingsBundle, string fileTypeConfigurationId)
        {
            //remove any existing json for this config id
            if (jsonSettingsBundle.ContainsSettingsGroup(fileTypeConfigurationId))
            {
                // The group is removed first so that entries left from an earlier conversion
                // cannot survive alongside the newly saved ones.
                jsonSettingsBundle.RemoveSettingsGroup(fileTypeConfigurationId);
            }

            foreach (var method in _factoryMethods)
            {
                var settings = method(fileTypeConfigurationId);
                // Each settings object is reset before loading, so any value the source bundle
                // lacks takes its default rather than whatever the factory produced.
                settings.ResetToDefaults();
                settings.PopulateFromSettingsBundle(xmlSettingsBundle, fileTypeConfigurationId);
                // Every factory method saves into the same configuration id, so the target group
                // is built from all setting kinds in turn and their order follows the array passed
                // to the constructor.
                settings.SaveToSettingsBundle(jsonSettingsBundle, fileTypeConfigurationId);
            }
        }

        /// <summary>
        /// Converts a <see cref="ISettingsBundle"/> containing HTML filter v2.0.0 format settings
        /// to the HTML filter v1.0.0 format.
        /// </summary>
        /// <param name="jsonSettingsBundle">Contains settings in HTML filter v2.0.0 format in JSON.</param>
        /// <param name="fileTypeConfigurationId">Id in the settings bundle of the file type configuration.</param>
        /// <returns>A new settings bundle with the settings converted to XML.</returns>
        public ISettingsBundle ConvertJsonToXml(ISettingsBundle jsonSettingsBundle, string fileTypeConfigurationId)
        {
            //create a new settings bundle using the XML settings root node
            var xmlSettingsBundle = SettingsUtil.CreateSettingsBundle();

            // The new bundle has no group for the id, so the removal step does nothing here.
            ConvertJsonToXml(jsonSettingsBundle, xmlSettingsBundle, fileTypeConfigurationId);

            return xmlSettingsBundle;
        }

        /// <summary>
        /// Converts a <see cref="ISettingsBundle"/> containing HTML filter v2.0.0 format settings
        /// to the HTML filter v1.0.0 format.
        /// </summary>
        /// <param name="jsonSettingsBundle">Contains settings in HTML filter v2.0.0 format in JSON.</param>
        /// <param name="xmlSettingsBundle">Settings bundle to save the XML settings to.</param>
        /// <param name="fileTypeConfigurationId">Id in the settings bundle of the file type configuration.</param>
        public void ConvertJsonToXml(ISettingsBundle jsonSettingsBundle, ISettingsBundle xmlSettingsBundle, string fileTypeConfigurationId)
        {
            //remove any existing settings for this config id
            if (xmlSettingsBundle.ContainsSettingsGroup(fileTypeConfigurationId))
            {
                // The group is removed first so that entries left from an earlier conversion
                // cannot survive alongside the newly saved ones.
                xmlSettingsBundle.RemoveSettingsGroup(fileTypeConfigurationId);
            }

            foreach (var method in _factoryMethods)
            {
                var settings = method(fileTypeConfigurationId);
                // Each settings object is reset before loading, so any value the JSON bundle lacks
                // takes its default.
                settings.ResetToDefaults();
                settings.PopulateFromSettingsBundle(jsonSettingsBundle, fileTypeConfigurationId);
                settings.SaveToSettingsBundle(xmlSettingsBundle, fileTypeConfigurationId);
            }
        }
    }
}

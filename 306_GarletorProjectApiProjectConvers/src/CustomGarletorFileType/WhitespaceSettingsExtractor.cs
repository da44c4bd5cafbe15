using System.Xml;
using System.Xml.Linq;
using System.Xml.XPath;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Native.Xml.FilterSettings;

namespace Garletor.ProjectApi.ProjectConversion.CustomGarletorFileType
{
    /// <summary>
    /// Extracts the WhitespaceSettings from a custom GARLETOR file type document and saves them
    /// in a native XML file type settings bundle.
    /// </summary>
    internal class WhitespaceSettingsExtractor : AbstractSettingsExtractor
    {
        /// <summary>
        /// Creates a new WhitespaceSettingsExtractor object.
        /// </summary>
        public WhitespaceSettingsExtractor(): base()
        {
        }

        /// <summary>
        /// Builds default whitespace settings and only overrides the one value found in the
        /// document, so a definition without a whitespace processor still yields defaults, which
        /// are saved whenever a configuration id exists.
        /// </summary>
        public override void ExtractSettings(XDocument inputCustomGarletorFileType, ISettingsBundle outputSettingsBundle)
        {
            WhitespaceProcessorSettings whitespaceSettings = new WhitespaceProcessorSettings();
            // retrieve the whitespace setting from the custom document
            string whitespaceSetting = GetWhitespaceSetting(inputCustomGarletorFileType);
            // A missing element leaves the default in place rather than writing null into the
            // setting.
            if (whitespaceSetting != null)
            {
                whitespaceSettings.WhitespaceSetting = whitespaceSetting;
            }
            // get the file type configuration id
            string fileTypeConfigId = GetFileTypeConfigurationId(inputCustomGarletorFileType);
            // Without a configuration id there is no key to save under, so nothing is written at
            // all.
            if (fileTypeConfigId != null)
            {
                whitespaceSettings.SaveToSettingsBundle(outputSettingsBundle, fileTypeConfigId);
            }
        }

        /// <summary>
        /// Retrieves the WhitespaceSetting from a custom garletor file type.
        /// </summary>
        /// <param name="customGarletorFileType">The custom GARLETOR file type.</param>
        /// <returns>the value of the WhitespaceSetting or <c>null</c>, if the setting could not be found.</returns>
        private string GetWhitespaceSetting(XDocument customGarletorFileType)
        {
            XmlNamespaceManager namespaceManager = CreateXmlNamespaceManager(customGarletorFileType);
            // The type test uses contains rather than equality so a type attribute carrying extra
            // text, such as an assembly suffix, still matches.
            XElement valueElement = customGarletorFileType.XPathSelectElement(
                "s:objects/s:object[@id='Extractor']/s:property[@name='NativeExtractor']/s:object/s:property[@name='Processors']/s:list/s:object[contains(@type, 'Garletor.FileTypeSupport.Native.Xml.WhitespaceProcessor')]/s:property[@name='WhitespaceProcessorSettings']/s:object/s:property[@name='WhitespaceSetting']/s:value",
                namespaceManager);
            return valueElement != null ? valueElement.Value : null;
        }
    }
}

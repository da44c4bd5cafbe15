using System;
using System.Linq;
using System.Xml.Linq;
using System.Xml.XPath;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Native.Xml.FilterSettings;

namespace Garletor.ProjectApi.ProjectConversion.CustomGarletorFileType
{
    /// <summary>
    /// Extracts the WriterSettings from a custom GARLETOR file type document and saves them
    /// in a native XML file type settings bundle.
    /// </summary>
    internal class WriterSettingsExtractor : AbstractSettingsExtractor
    {
        /// <summary>
        /// Creates a new WriterSettingsExtractor object.
        /// </summary>
        public WriterSettingsExtractor() : base()
        {
        }

        /// <summary>
        /// Extracts settings from an GARLETOR custom file type and saves them in a native file type settings bundle.
        /// </summary>
        /// <param name="inputCustomGarletorFileType">The source custom GARLETOR file type owning the settings.</param>
        /// <param name="outputSettingsBundle">The settings bundle the extracted settings will be saved in.</param>
        public override void ExtractSettings(XDocument inputCustomGarletorFileType, ISettingsBundle outputSettingsBundle)
        {
            // retrieve the UTF8 BOM setting from the custom document
            string writeUtf8Bom = GetWriteUtf8Bom(inputCustomGarletorFileType);
            // retrieve the xml:lang setting from the custom document
            string xmlLangSetting = GetXmlLangSetting(inputCustomGarletorFileType);
            // get the file type configuration id
            string fileTypeConfigId = GetFileTypeConfigurationId(inputCustomGarletorFileType);
            // create the WriterSettings
            XmlWriterSettings writerSettings = new XmlWriterSettings()
            {
                WriteUtf8Bom = writeUtf8Bom, 
                XmlLangSetting = xmlLangSetting
            };
            // save the settings to the settings bundle
            if (!string.IsNullOrEmpty(fileTypeConfigId))
            {
                // An empty id is skipped as well as a null one, which is stricter than the
                // whitespace extractor's null-only check.
                writerSettings.SaveToSettingsBundle(outputSettingsBundle, fileTypeConfigId);
            }
        }

        /// <summary>
        /// Retrieves the WriteUtf8Bom setting from a custom garletor file type
        /// </summary>
        /// <param name="customGarletorFileType">The custom GARLETOR file type.</param>
        /// <returns>the value of the WriteUtf8Bom setting or an empty string, if the setting could not be found.</returns>
        private string GetWriteUtf8Bom(XDocument customGarletorFileType)
        {
            // find the WriterSettings
            XElement element = GetNativeGeneratorPropertyElement(customGarletorFileType, "Writer");
            // Each step is null-conditional, so any missing level of the Writer object yields null
            // instead of throwing; the first property with a matching name wins if names repeat.
            XElement writeUtf8ValueElement = element?.Element(SpringNamespace + "object")?.Elements(SpringNamespace + "property").FirstOrDefault(p => Equals((string) p.Attribute("name"), "WriterSettings"))?.Element(SpringNamespace + "object")?.Elements(SpringNamespace + "property").FirstOrDefault(p => Equals((string) p.Attribute("name"), "WriteUtf8Bom"))?.Element(SpringNamespace + "value");
            // Unlike the whitespace extractor, an absent value becomes an empty string, so the
            // saved writer settings never carry null for this option.
            return writeUtf8ValueElement != null ? (string)writeUtf8ValueElement : string.Empty;
        }

        /// <summary>
        /// Retrieves the XmlLangSetting setting from a custom garletor file type
        /// </summary>
        /// <param name="customGarletorFileType">The custom garletor file type.</param>
        /// <returns>the value of the XmlLangSetting setting or an empty string, if the setting could not be found.</returns>
        private string GetXmlLangSetting(XDocument customGarletorFileType)
        {
            // find the XmlLangSettings
            XElement element = GetNativeGeneratorPropertyElement(customGarletorFileType, "Processors");
            // StartsWith is called on the type attribute cast to string, so an object in the list
            // without a type attribute throws a NullReferenceException before later objects are
            // checked.
            XElement xmlLangSettingsValueElement = element?.Element(SpringNamespace + "list")?.Elements(SpringNamespace + "object").FirstOrDefault(o => ((string)o.Attribute("type")).StartsWith("Garletor.FileTypeSupport.Native.Xml.XmlLangProcessor"))?.Elements(SpringNamespace + "property").FirstOrDefault(p => Equals((string)p.Attribute("name"), "XmlLangProcessorSettings"))?.Element(SpringNamespace + "object")?.Elements(SpringNamespace + "property").FirstOrDefault(p => Equals((string)p.Attribute("name"), "XmlLangSetting"))?.Element(SpringNamespace + "value");

            // An absent value becomes an empty string, matching the BOM lookup.
            return xmlLangSettingsValueElement != null ? (string) xmlLangSettingsValueElement : string.Empty;
        }

        /// <summary>
        /// Walks the Generator object down to the named property of its NativeGenerator object;
        /// returns null when any level is missing, which both callers rely on.
        /// </summary>
        private XElement GetNativeGeneratorPropertyElement(XDocument customGarletorFileType, string propertyName)
        {
            // Only direct children of the root are searched, so a Generator object nested deeper
            // is not found; Root itself must exist or this throws.
            XElement generatorObject = customGarletorFileType.Root.Elements(SpringNamespace + "object").FirstOrDefault(o => Equals((string)o.Attribute("id"), "Generator"));
            XElement nativeGeneratorProperty = generatorObject?.Elements(SpringNamespace + "property").FirstOrDefault(p => Equals((string)p.Attribute("name"), "NativeGenerator"));
            XElement nativeGeneratorObject = nativeGeneratorProperty?.Element(SpringNamespace + "object");
            return nativeGeneratorObject?.Elements(SpringNamespace + "property")?.FirstOrDefault(p => Equals((string)p.Attribute("name"), propertyName));
        }
    }
}

/*
 * Reads the namespace usage mode and the list of prefix/URI pairs from the parser settings of a
 * custom file type definition and saves them as XML parser namespace settings. Each helper builds
 * its own namespace manager from the document so the "s" prefix in its XPath can be resolved. Both
 * query the same path down to the ParserSettings object. Saving happens only when
 * GetFileTypeConfigurationId returns non-null.
 */
using System;
using System.Xml.Linq;
using System.Xml.XPath;

using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Native.Xml.FilterSettings;

namespace Garletor.ProjectApi.ProjectConversion.CustomGarletorFileType
{
    internal class NamespaceSettingsExtractor : AbstractSettingsExtractor
    {
        #region Public methods.
        public override void ExtractSettings(XDocument inputCustomGarletorFileType, ISettingsBundle outputSettingsBundle)
        {
            var namespaceSettings = new XmlParserNamespaceSettings();

            // Namespace usage.
            namespaceSettings.NamespaceUsage = GetNamespaceUsageSetting(inputCustomGarletorFileType);

            // Populate namespace prefixes.
            PopulateNamespacesList(inputCustomGarletorFileType, namespaceSettings);

            // Document file type configuration identifier.
            var fileTypeConfigurationIdentifier = GetFileTypeConfigurationId(inputCustomGarletorFileType);
            if (fileTypeConfigurationIdentifier != null)
            {
                namespaceSettings.SaveToSettingsBundle(outputSettingsBundle, fileTypeConfigurationIdentifier);
            }
        }
        #endregion

        #region Private methods.
        /// <summary>
        /// Parses the NamespaceUsage value text into the enum, ignoring case. A missing element,
        /// empty text or a text naming no member falls back to default(NamespaceUse), the enum's
        /// value 0. Enum.Parse also accepts numeric text such as "1".
        /// </summary>
        private XmlParserSettings.NamespaceUse GetNamespaceUsageSetting(XDocument customGarletorFileType)
        {
            var xmlNamespaceManager = CreateXmlNamespaceManager(customGarletorFileType);
            var namespaceUsageElement = customGarletorFileType.XPathSelectElement("s:objects/s:object[@id='Extractor']/s:property[@name='NativeExtractor']/s:object/s:property[@name='Parser']/s:object/s:property[@name='ParserSettings']/s:object/s:property[@name='NamespaceUsage']/s:value", xmlNamespaceManager);
            if (namespaceUsageElement != null)
            {
                if (!String.IsNullOrEmpty(namespaceUsageElement.Value))
                {
                    // Enum.Parse throws ArgumentException for an unknown name. Catching it makes a
                    // bad value behave like a missing one.
                    try
                    {
                        return (XmlParserSettings.NamespaceUse)Enum.Parse(typeof(XmlParserSettings.NamespaceUse), namespaceUsageElement.Value, true);
                    }
                    catch (ArgumentException)
                    {
                    }
                }
            }
            return default(XmlParserSettings.NamespaceUse);
        }

        private void PopulateNamespacesList(XDocument customGarletorFileType, XmlParserNamespaceSettings settings)
        {
            var xmlNamespaceManager = CreateXmlNamespaceManager(customGarletorFileType);
            var xmlNamespaceElements = customGarletorFileType.XPathSelectElements("s:objects/s:object[@id='Extractor']/s:property[@name='NativeExtractor']/s:object/s:property[@name='Parser']/s:object/s:property[@name='ParserSettings']/s:object/s:property[@name='Namespaces']/s:list/*", xmlNamespaceManager);
            foreach (var xmlNamespaceElement in xmlNamespaceElements)
            {
                var namespaceOptions = new XmlParserNamespace();

                var namespacePrefixElement = xmlNamespaceElement.XPathSelectElement("s:property[@name='Prefix']/s:value", xmlNamespaceManager);
                var namespaceUriElement = xmlNamespaceElement.XPathSelectElement("s:property[@name='Uri']/s:value", xmlNamespaceManager);
                // An entry is added only when both a Prefix and a Uri value element exist; an
                // entry with just one of them is dropped. Empty texts still count as present.
                if ((namespacePrefixElement != null) && (namespaceUriElement != null))
                {
                    namespaceOptions.Prefix = namespacePrefixElement.Value;
                    namespaceOptions.Uri = namespaceUriElement.Value;
                    settings.Namespaces.Add(namespaceOptions);
                }
            }
        }
        #endregion
    }
}

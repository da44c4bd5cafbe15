/*
 * Rewrites a custom document properties XML file with translated text. The source file is loaded,
 * each property element is matched to a paragraph unit by its id, the unit's text replaces the
 * property's value, and the result is saved to the target path. Properties with no matching unit
 * or no child element keep their original value.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Constants.DocumentProperties;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.DocumentProperties
{
    internal class CustomPropertiesWriterService
    {
        private readonly ParagraphUnitTextExtractor _paragraphUnitTextExtractor;
        private readonly IXmlDocumentService _xmlDocumentService;

        public CustomPropertiesWriterService(IXmlDocumentService xmlDocumentService, ParagraphUnitTextExtractor paragraphUnitTextExtractor)
        {
            _xmlDocumentService = xmlDocumentService;

            _paragraphUnitTextExtractor = paragraphUnitTextExtractor;
        }

        public void UpdateCustomPropertiesFile(string sourceCustomPropertiesFilePath, string targetCustomPropertiesFilePath, IEnumerable<IParagraphUnit> customParagraphUnits)
        {
            var customPropsXml = _xmlDocumentService.Load(sourceCustomPropertiesFilePath, false);

            UpdateCustomProperties(customParagraphUnits, customPropsXml);

            _xmlDocumentService.Save(customPropsXml, targetCustomPropertiesFilePath);
        }

        private void UpdateCustomProperties(IEnumerable<IParagraphUnit> customPropertyParagraphUnits, XDocument customPropsXml)
        {
            // Matching on the local name ignores any XML namespace on the element.
            var propertyNodes = customPropsXml.Root.Descendants().Where(x => x.Name.LocalName == "property");

            foreach (var propertyNode in propertyNodes)
            {
                var propertyId = ExtractPropertyId(propertyNode);
                // The first descendant is taken as the value element; setting its Value replaces
                // all of its content with the text.
                var propertyValueNode = propertyNode.Descendants().FirstOrDefault();
                if (propertyValueNode != null)
                {
                    // A linear search per property; if several units carry the same id, the first
                    // one wins.
                    var paragraphUnit = customPropertyParagraphUnits.FirstOrDefault(pu => pu.GetDefaultContextMetadata(CustomPropertiesConstants.CustomPropertyIdMetaKey) == propertyId);
                    if (paragraphUnit != null)
                        propertyValueNode.Value = _paragraphUnitTextExtractor.ExtractTextFromActiveParagraph(paragraphUnit);
                }
            }
        }

        private static string ExtractPropertyId(XElement propertyNode)
        {
            // Throws a NullReferenceException if a property element lacks a pid attribute.
            return propertyNode.Attribute("pid").Value;
        }
    }
}

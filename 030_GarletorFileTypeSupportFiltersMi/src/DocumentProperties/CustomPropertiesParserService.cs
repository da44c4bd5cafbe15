/*
 * Turns the custom properties part of a package, when the file exists, into paragraph units. Each
 * property element counts only when its first child element is a text-typed value with non-blank
 * content. The unit's context info always uses the property name. The identifier passed to the
 * parser context is the pid attribute or the name, depending on the flag.
 */
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Constants.DocumentProperties;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services.DocumentProperties;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.DocumentProperties
{
    /// <summary>
    /// Reads the custom properties of a package that hold text: each becomes a paragraph unit,
    /// known by the property's id or by its name.
    /// </summary>
    internal class CustomPropertiesParserService
    {
        /// <summary>
        /// Value elements are matched by local name against these three; a property with any other
        /// value element is skipped.
        /// </summary>
        private static readonly string[] TextValueTypes = { "lpwstr", "lpstr", "bstr" };

        private readonly IXmlDocumentService _xmlDocumentService;
        private readonly IFileService _fileService;
        private readonly GarletorFrameworkService _garletorFrameworkService;
        private readonly DocumentPropertyContextInfoService _documentPropertyContextInfoService;
        private readonly IDocumentPropertiesParserContext _documentPropertiesParserContext;

        public CustomPropertiesParserService(IXmlDocumentService xmlDocumentService, IFileService fileService,
            GarletorFrameworkService garletorFrameworkService, DocumentPropertyContextInfoService documentPropertyContextInfoService,
            IDocumentPropertiesParserContext documentPropertiesParserContext)
        {
            _xmlDocumentService = xmlDocumentService;
            _fileService = fileService;
            _garletorFrameworkService = garletorFrameworkService;
            _documentPropertyContextInfoService = documentPropertyContextInfoService;
            _documentPropertiesParserContext = documentPropertiesParserContext;
        }

        /// <summary>
        /// A property is known by its id (pid) when asked for, else by its name.
        /// </summary>
        public virtual void ParseCustomProperties(string customPropertiesFilePath, bool identifyByPropertyId)
        {
            // An empty path or an absent file returns without creating any units.
            if (string.IsNullOrEmpty(customPropertiesFilePath) || !_fileService.FileExists(customPropertiesFilePath))
            {
                return;
            }

            var document = _xmlDocumentService.Load(customPropertiesFilePath, true);
            // Matching is by local name, so namespace prefixes do not matter. A document without a
            // root leaves properties null, and the loop then runs over an empty sequence.
            var properties = document.Root?.Elements().Where(element => element.Name.LocalName == CustomPropertiesConstants.CustomProperty);
            foreach (var property in properties ?? Enumerable.Empty<System.Xml.Linq.XElement>())
            {
                // Only the first child element is taken as the value; later children are ignored.
                var valueElement = property.Elements().FirstOrDefault();
                // Value is the concatenated text of the element, so a value of only spaces such as
                // "  " is skipped as well.
                if (valueElement == null || !TextValueTypes.Contains(valueElement.Name.LocalName) || string.IsNullOrWhiteSpace(valueElement.Value))
                {
                    continue;
                }

                // The explicit string cast of an absent XAttribute gives null, so a property
                // without a name attribute gets a null name, and a null identifier when the flag
                // is false or pid is absent.
                var name = (string)property.Attribute(CustomPropertiesConstants.PropertyNameAttribute);
                var identifier = identifyByPropertyId ? (string)property.Attribute(CustomPropertiesConstants.PropertyIdAttribute) : name;

                // The unit starts without context info and then gets context info naming the
                // property, whichever identifier is used.
                var paragraphUnit = _garletorFrameworkService.CreateParagraphUnitWithoutContextInfo();
                _documentPropertyContextInfoService.SetContextInfoForProperty(paragraphUnit, name);
                paragraphUnit.Source.Add(_garletorFrameworkService.CreateText(valueElement.Value));
                _documentPropertiesParserContext.AddParagraphUnitInformation(paragraphUnit, identifier);
            }
        }
    }
}

/*
 * Reads the core or the extended properties part, when the file exists, and turns the listed text
 * properties into paragraph units. For each listed name, the first direct child of the root with
 * that local name is used. Its text is split at ';', and each non-blank item becomes one unit. The
 * property name serves both as the unit's context info and as its identifier in the parser
 * context.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services.DocumentProperties;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.DocumentProperties
{
    /// <summary>
    /// Reads the translatable summary properties of a package: the core properties (title,
    /// subject, author, ...) and the extended ones (manager, company, hyperlink base). Each value
    /// becomes paragraph units, one for each of its ";"-separated items, which the writer joins
    /// again.
    /// </summary>
    internal class SummaryPropertiesParserService
    {
        /// <summary>
        /// Names are compared with the element's local name exactly, case included, so the core and
        /// extended lists keep their own casing.
        /// </summary>
        private static readonly string[] CoreProperties = { "title", "subject", "creator", "category", "keywords", "description", "contentStatus" };
        private static readonly string[] ExtendedProperties = { "Manager", "Company", "HyperlinkBase" };

        private readonly IXmlDocumentService _xmlDocumentService;
        private readonly IFileService _fileService;
        private readonly GarletorFrameworkService _garletorFrameworkService;
        private readonly DocumentPropertyContextInfoService _documentPropertyContextInfoService;
        private readonly IDocumentPropertiesParserContext _documentPropertiesParserContext;

        public SummaryPropertiesParserService(IXmlDocumentService xmlDocumentService, IFileService fileService,
            GarletorFrameworkService garletorFrameworkService, DocumentPropertyContextInfoService documentPropertyContextInfoService,
            IDocumentPropertiesParserContext documentPropertiesParserContext)
        {
            _xmlDocumentService = xmlDocumentService;
            _fileService = fileService;
            _garletorFrameworkService = garletorFrameworkService;
            _documentPropertyContextInfoService = documentPropertyContextInfoService;
            _documentPropertiesParserContext = documentPropertiesParserContext;
        }

        public virtual void ParseCoreProperties(string corePropertiesFilePath)
        {
            ParseProperties(corePropertiesFilePath, CoreProperties);
        }

        public virtual void ParseExtendedProperties(string extendedPropertiesFilePath)
        {
            ParseProperties(extendedPropertiesFilePath, ExtendedProperties);
        }

        private void ParseProperties(string filePath, string[] propertyNames)
        {
            // An empty path or an absent file returns without creating any units.
            if (string.IsNullOrEmpty(filePath) || !_fileService.FileExists(filePath))
            {
                return;
            }

            // This is one load per file; every listed property is then looked up in the same
            // document.
            var document = _xmlDocumentService.Load(filePath, true);
            foreach (var propertyName in propertyNames)
            {
                // Only the first element with the name counts, and a missing root yields null, so
                // nothing is added for that property.
                var propertyElement = document.Root?.Elements().FirstOrDefault(element => element.Name.LocalName == propertyName);
                if (propertyElement != null)
                {
                    // Value is the text of the element and all its descendants, so an element that
                    // is present but empty produces no units.
                    AddParagraphUnits(propertyName, propertyElement.Value);
                }
            }
        }

        private void AddParagraphUnits(string propertyName, string value)
        {
            // With StringSplitOptions.None, empty items are kept and then dropped by the blank
            // test, and the remaining items are not trimmed. For example, "alpha; ;beta" splits
            // into "alpha", " " and "beta"; " " is dropped, leaving two units.
            foreach (var item in value.Split(new[] { ';' }, StringSplitOptions.None).Where(item => !string.IsNullOrWhiteSpace(item)))
            {
                var paragraphUnit = _garletorFrameworkService.CreateParagraphUnitWithoutContextInfo();
                _documentPropertyContextInfoService.SetContextInfoForProperty(paragraphUnit, propertyName);
                paragraphUnit.Source.Add(_garletorFrameworkService.CreateText(item));
                // Every item of one property is added under the same property name, so several
                // units can share one identifier.
                _documentPropertiesParserContext.AddParagraphUnitInformation(paragraphUnit, propertyName);
            }
        }
    }
}

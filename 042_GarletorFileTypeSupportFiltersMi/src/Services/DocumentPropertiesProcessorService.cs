/*
 * Reads the core, extended and custom document-property parts of an extracted Word package and
 * passes each property to the bilingual content handler as a paragraph unit. Each public
 * Parse…File method asks the content-types context for the part's relative path and does nothing
 * when that path is null or empty. Otherwise its private counterpart joins the path to the
 * extraction folder and calls Initialize on the shared parser context. It then lets a parser
 * service fill that context and turns the collected entries into paragraph units tagged with a
 * metadata key. All three parts share one parser context, so each parse reads back whatever that
 * context holds after its own Initialize and parse calls.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.DocumentProperties;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.DocumentProperties;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services
{
    internal class DocumentPropertiesProcessorService
    {
        private readonly SharedContext _sharedContext;
        private readonly ContentTypesContext _contentTypesContext;
        private readonly DocxDocumentPropertiesParserContext _docxDocumentPropertiesParserContext;
        /// <summary>
        /// The handler is kept as a factory and invoked once per paragraph unit, so each unit goes
        /// to whatever handler the factory returns at that moment.
        /// </summary>
        private readonly Func<IBilingualContentHandler> _contentHandler;
        private readonly SummaryPropertiesParserService _summaryPropertiesParserService;
        private readonly CustomPropertiesParserService _customPropertiesParserService;

        public DocumentPropertiesProcessorService(SharedContext sharedContext,
            ContentTypesContext contentTypesContext,
            DocxDocumentPropertiesParserContext docxDocumentPropertiesParserContext,
            Func<IBilingualContentHandler> contentHandler,
            SummaryPropertiesParserService summaryPropertiesParserService,
            CustomPropertiesParserService customPropertiesParserService)
        {
            _sharedContext = sharedContext;
            _contentTypesContext = contentTypesContext;
            _docxDocumentPropertiesParserContext = docxDocumentPropertiesParserContext;
            _contentHandler = contentHandler;
            _summaryPropertiesParserService = summaryPropertiesParserService;
            _customPropertiesParserService = customPropertiesParserService;
        }

        public virtual void ParseCorePropertiesFile()
        {
            var corePropertiesFileRelativePath =
                _contentTypesContext.GetCorePropertiesFileRelativePath();

            // A null or empty path means the content-types context names no core-properties part,
            // so nothing is parsed and the handler receives no units.
            if (!string.IsNullOrEmpty(corePropertiesFileRelativePath))
            {
                ParseCoreProperties(corePropertiesFileRelativePath);
            }
        }

        public virtual void ParseExtendedPropertiesFile()
        {
            var extendedPropertiesFileRelativePath =
                _contentTypesContext.GetExtendedPropertiesFileRelativePath();

            if (!string.IsNullOrEmpty(extendedPropertiesFileRelativePath))
            {
                ParseExtendedProperties(extendedPropertiesFileRelativePath);
            }
        }

        public virtual void ParseCustomPropertiesFile()
        {
            var customPropertiesFilePath =
                _contentTypesContext.GetCustomPropertiesFileRelativePath();

            if (!string.IsNullOrEmpty(customPropertiesFilePath))
            {
                ParseCustomProperties(customPropertiesFilePath);
            }
        }

        private void ParseCoreProperties(string corePropertiesFileRelativePath)
        {
            // Part paths from the content-types context are relative and are resolved against the
            // folder where the package was extracted.
            var corePropertiesFilePath =
                Path.Combine(_sharedContext.ExtractedArchivePath, corePropertiesFileRelativePath);

            // Initialize runs before the parser service because the parser writes into this
            // context, and CreateDocumentPropertyParagraphUnits later reads
            // ParagraphUnitsInformation back from it.
            _docxDocumentPropertiesParserContext.Initialize();

            _summaryPropertiesParserService.ParseCoreProperties(corePropertiesFilePath);

            var documentPropertyParagraphUnits =
                CreateDocumentPropertyParagraphUnits("CorePropertyType");

            // Only core-property units are also stored in CorePropertyParagraphUnits; extended and
            // custom units go to the handler without being kept here.
            _docxDocumentPropertiesParserContext.CorePropertyParagraphUnits.AddRange(
                documentPropertyParagraphUnits);

            foreach (var documentPropertyParagraphUnit in documentPropertyParagraphUnits)
            {
                _contentHandler().ProcessParagraphUnit(documentPropertyParagraphUnit);
            }
        }

        private void ParseExtendedProperties(string extendedPropertiesFileRelativePath)
        {
            var extendedPropertiesFilePath =
                Path.Combine(_sharedContext.ExtractedArchivePath, extendedPropertiesFileRelativePath);

            _docxDocumentPropertiesParserContext.Initialize();

            _summaryPropertiesParserService.ParseExtendedProperties(extendedPropertiesFilePath);

            var documentPropertyParagraphUnits =
                CreateDocumentPropertyParagraphUnits("ExtendedPropertyName");

            foreach (var documentPropertyParagraphUnit in documentPropertyParagraphUnits)
            {
                _contentHandler().ProcessParagraphUnit(documentPropertyParagraphUnit);
            }
        }

        private void ParseCustomProperties(string customPropertiesFilePath)
        {
            var filePath = Path.Combine(
                _sharedContext.ExtractedArchivePath,
                customPropertiesFilePath);

            _docxDocumentPropertiesParserContext.Initialize();

            // Custom properties go through their own parser service rather than the
            // summary-properties parser used for the core and extended parts.
            _customPropertiesParserService.ParseCustomProperties(filePath,
                false);

            var documentPropertyParagraphUnits =
                CreateDocumentPropertyParagraphUnits("CustomPropertyName");

            foreach (var documentPropertyParagraphUnit in documentPropertyParagraphUnits)
            {
                _contentHandler().ProcessParagraphUnit(documentPropertyParagraphUnit);
            }
        }

        private List<IParagraphUnit> CreateDocumentPropertyParagraphUnits(string
            propertyNameMetaKey)
        {
            var result = new List<IParagraphUnit>();

            // Each entry pairs a paragraph unit already built by the parser (Item1) with the value
            // to attach to it as default context metadata (Item2).
            var paragraphUnitsInformation = _docxDocumentPropertiesParserContext.ParagraphUnitsInformation;

            foreach (var paragraphUnitInformation in paragraphUnitsInformation)
            {
                var paragraphUnit = paragraphUnitInformation.Item1;

                // For an entry whose Item2 is "X", a core-property call sets "CorePropertyType" to
                // "X" on that unit.
                paragraphUnit.SetDefaultContextMetadata(propertyNameMetaKey,
                    paragraphUnitInformation.Item2);

                result.Add(paragraphUnit);
            }

            // Units keep the order of the context's entries, which is the order they reach the
            // handler; if the context has no entries, the list is empty and the handler is never
            // called.
            return result;
        }
    }
}

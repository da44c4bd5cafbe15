/*
 * Turns document properties into paragraph units and sends them to the bilingual content handler.
 * The settings decide whether summary properties, which come from the core and extended files, and
 * custom properties are parsed. Each kind runs in the same order of steps: clear the shared
 * context, have a parser service read the property file, then output every paragraph unit
 * collected in the context with metadata that identifies the property. Because every kind clears
 * the same list first, each output pass sends only the units of its own kind.
 */
using System;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Constants.DocumentProperties;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.DocumentProperties;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Context;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.DocumentProperties
{
    internal class PptxDocumentPropertiesParser
    {
        private readonly PptxDocumentPropertiesParserContext _documentPropertiesParserContext;
        private readonly PowerPointParserContext _powerPointParserContext;
        /// <summary>
        /// A factory, not an instance, so the handler is obtained at the moment each unit is
        /// output.
        /// </summary>
        private readonly Func<IBilingualContentHandler> _contentHandler;
        private readonly CustomPropertiesParserService _customPropertiesParserService;
        private readonly SummaryPropertiesParserService _summaryPropertiesParserService;

        public PptxDocumentPropertiesParser(PowerPointParserContext powerPointParserContext,
            PptxDocumentPropertiesParserContext documentPropertiesParserContext, Func<IBilingualContentHandler> contentHandler,
            SummaryPropertiesParserService summaryPropertiesParserService, CustomPropertiesParserService customPropertiesParserService)
        {
            _powerPointParserContext = powerPointParserContext;
            _documentPropertiesParserContext = documentPropertiesParserContext;
            _contentHandler = contentHandler;
            _summaryPropertiesParserService = summaryPropertiesParserService;
            _customPropertiesParserService = customPropertiesParserService;
        }

        public void ParseProperties()
        {
            var settings = _powerPointParserContext.Settings.CommonSettings;

            if (settings.MustExtractSummaryProperties())
            {
                ParseCoreProperties();
                ParseExtendedProperties();
            }

            if (settings.MustExtractCustomProperties())
            {
                ParseCustomProperties();
            }
        }

        private void ParseCoreProperties()
        {
            // Clears units left from an earlier pass so they are not output a second time.
            _documentPropertiesParserContext.Initialize();

            _summaryPropertiesParserService.ParseCoreProperties(_documentPropertiesParserContext.CorePropertiesFilePath);

            // Core and extended properties store their identifier under "DocumentPropertyName",
            // and custom properties store theirs under "CustomPropertyId".
            OutputParagraphUnits(DocumentPropertyType.Core, "DocumentPropertyName");
        }

        private void ParseExtendedProperties()
        {
            _documentPropertiesParserContext.Initialize();

            _summaryPropertiesParserService.ParseExtendedProperties(_documentPropertiesParserContext.ExtendedPropertiesFilePath);

            OutputParagraphUnits(DocumentPropertyType.Extended, "DocumentPropertyName");
        }

        private void ParseCustomProperties()
        {
            _documentPropertiesParserContext.Initialize();

            _customPropertiesParserService.ParseCustomProperties(_documentPropertiesParserContext.CustomPropertiesFilePath, true);

            OutputParagraphUnits(DocumentPropertyType.Custom, "CustomPropertyId");
        }

        /// <summary>
        /// For each collected pair, Item1 is the unit and Item2 its identifier. The identifier goes
        /// under the given key, and the enum name, for example "Core", goes under
        /// "DocumentPropertyType". An empty list outputs nothing.
        /// </summary>
        private void OutputParagraphUnits(DocumentPropertyType type, string propertyIdentifierMetaKey)
        {
            var paragraphUnits = _documentPropertiesParserContext.ParagraphUnitsInformation;

            foreach (var paragraphInformation in paragraphUnits)
            {
                var paragraphUnit = paragraphInformation.Item1;
                paragraphUnit.SetDefaultContextMetadata(propertyIdentifierMetaKey, paragraphInformation.Item2);

                paragraphUnit.SetDefaultContextMetadata("DocumentPropertyType", type.ToString());


                // The factory is called for every unit, so each unit goes to whatever handler the
                // container returns at that moment.
                _contentHandler().ProcessParagraphUnit(paragraphUnit);
            }
        }
    }
}

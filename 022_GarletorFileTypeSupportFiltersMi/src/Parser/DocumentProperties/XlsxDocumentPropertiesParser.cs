/*
 * Turns the workbook's summary and custom document properties into paragraph units and passes them
 * to the bilingual content handler. ParseProperties checks two settings, one for core and extended
 * properties together and one for custom properties. For each enabled group, the shared context is
 * cleared and a service parses one properties file into it. The collected units are then walked,
 * each is tagged with its property identifier and property type, and each is sent to the handler.
 * Keeping the order clear, parse, output within each group stops one group's units from being
 * emitted again with the next group.
 */
using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Constants.DocumentProperties;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.DocumentProperties;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Context;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.DocumentProperties
{
    internal class XlsxDocumentPropertiesParser
    {
        /// <summary>
        /// A factory, not a handler; it is invoked once per output unit.
        /// </summary>
        private readonly Func<IBilingualContentHandler> _contentHandler;
        private readonly XlsxDocumentPropertiesParserContext _documentPropertiesParserContext;
        private readonly ExcelParserContext _excelParserContext;
        private readonly CustomPropertiesParserService _customPropertiesParserService;
        private readonly SummaryPropertiesParserService _summaryPropertiesParserService;

        public XlsxDocumentPropertiesParser(ExcelParserContext excelParserContext,
                                            XlsxDocumentPropertiesParserContext documentPropertiesParserContext,
                                            Func<IBilingualContentHandler> contentHandler,
                                            SummaryPropertiesParserService summaryPropertiesParserService,
                                            CustomPropertiesParserService customPropertiesParserService)
        {
            _excelParserContext = excelParserContext;
            _documentPropertiesParserContext = documentPropertiesParserContext;
            _contentHandler = contentHandler;
            _summaryPropertiesParserService = summaryPropertiesParserService;
            _customPropertiesParserService = customPropertiesParserService;
        }

        /// <summary>
        /// Parses the document properties
        /// </summary>
        public void ParseProperties()
        {
            // Core and extended properties share this one setting. Custom properties have their
            // own, so with both settings off nothing is output.
            if (_excelParserContext.Settings.CommonSettings.MustExtractSummaryProperties())
            {
                ParseCoreProperties();
                ParseExtendedProperties();
            }

            if (_excelParserContext.Settings.CommonSettings.MustExtractCustomProperties())
            {
                ParseCustomProperties();
            }
        }

        private void ParseCoreProperties()
        {
            // Clearing first matters because the context list is shared. Without it, units
            // collected by an earlier group would be emitted again, tagged with this group's type.
            _documentPropertiesParserContext.Initialize();
            // The path is read from the context's CorePropertiesFilePath. The units the service
            // collects are what OutputParagraphUnits reads next.
            _summaryPropertiesParserService.ParseCoreProperties(_documentPropertiesParserContext.CorePropertiesFilePath);
            OutputParagraphUnits(DocumentPropertyType.Core,
                                 "DocumentPropertyName");
        }

        private void ParseExtendedProperties()
        {
            _documentPropertiesParserContext.Initialize();
            _summaryPropertiesParserService.ParseExtendedProperties(_documentPropertiesParserContext.ExtendedPropertiesFilePath);
            OutputParagraphUnits(DocumentPropertyType.Extended,
                                 "DocumentPropertyName");
        }

        private void ParseCustomProperties()
        {
            _documentPropertiesParserContext.Initialize();
            _customPropertiesParserService.ParseCustomProperties(_documentPropertiesParserContext.CustomPropertiesFilePath, true);
            // Custom properties store their identifier under a different metadata key than core
            // and extended properties do.
            OutputParagraphUnits(DocumentPropertyType.Custom,
                                 "CustomPropertyId");
        }

        /// <summary>
        /// Each collected tuple's Item2 is stored under propertyIdentifierMetaKey, and the type's
        /// ToString text under "DocumentPropertyType". For example, a core unit paired with
        /// identifier X gets DocumentPropertyName = X.
        /// </summary>
        private void OutputParagraphUnits(DocumentPropertyType type, string propertyIdentifierMetaKey)
        {
            List<Tuple<IParagraphUnit, string>> paragraphUnitsInformation = _documentPropertiesParserContext.ParagraphUnitsInformation;
            foreach (Tuple<IParagraphUnit, string> tuple in paragraphUnitsInformation)
            {
                IParagraphUnit paragraphUnit = tuple.Item1;
                paragraphUnit.SetDefaultContextMetadata(propertyIdentifierMetaKey, tuple.Item2);
                paragraphUnit.SetDefaultContextMetadata("DocumentPropertyType",
                                                        type.ToString());
                // Calling the factory here resolves the handler at output time, once per unit.
                _contentHandler().ProcessParagraphUnit(paragraphUnit);
            }
        }
    }
}

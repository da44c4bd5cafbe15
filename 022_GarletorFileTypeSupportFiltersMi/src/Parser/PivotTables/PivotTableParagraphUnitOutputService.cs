/*
 * Builds paragraph units for a pivot table and hands each to the bilingual content handler. Every
 * unit carries the table's definition file path as metadata, set by SetPivotTableMetadata. The
 * structure unit adds the sheet, cache definition, name, sheet id and whether the cache source is
 * external. The alternative text units hold the text as source, plus a metadata value naming which
 * part they hold; a part that is null or empty produces no unit.
 */
using System;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.AlternativeText;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid.PivotTables;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Resources;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.PivotTables
{
    /// <summary>
    /// Outputs a pivot table: a structure paragraph unit that tells the writer of its definition,
    /// its cache and its sheet, and a paragraph unit for each part of its alternative text.
    /// </summary>
    internal class PivotTableParagraphUnitOutputService
    {
        /// <summary>
        /// A factory rather than a handler: it is called at each output, so the handler is fetched
        /// when a unit is sent, not when this service is built.
        /// </summary>
        private readonly Func<IBilingualContentHandler> _contentHandler;
        private readonly GarletorFrameworkService _garletorFrameworkService;

        public PivotTableParagraphUnitOutputService(Func<IBilingualContentHandler> contentHandler, GarletorFrameworkService garletorFrameworkService)
        {
            _contentHandler = contentHandler;
            _garletorFrameworkService = garletorFrameworkService;
        }

        public void OutputStructureParagraphUnitForPivotTable(PivotTable pivotTable)
        {
            var paragraphUnit = _garletorFrameworkService.CreateStructureParagraphUnit();
            SetPivotTableMetadata(pivotTable, paragraphUnit);
            paragraphUnit.SetDefaultContextMetadata("WorksheetFile", pivotTable.SheetRelativePath);
            paragraphUnit.SetDefaultContextMetadata("PivotCacheDefinitionFile", pivotTable.PivotCache.PivotCacheDefinitionFileRelativePath);
            paragraphUnit.SetDefaultContextMetadata("PivotTableName", pivotTable.Name);
            paragraphUnit.SetDefaultContextMetadata("SheetId", pivotTable.SheetId);
            // The bool becomes the text "True" or "False".
            paragraphUnit.SetDefaultContextMetadata("HasExternalSource", pivotTable.PivotCache.Source.IsExternal().ToString());
            _contentHandler().ProcessParagraphUnit(paragraphUnit);
        }

        public void OutputParagraphUnitForAlternativeTextTitle(PivotTable pivotTable)
        {
            // Title and description are output independently; either can be missing without
            // affecting the other.
            OutputAlternativeText(pivotTable, pivotTable.AlternativeTextTitle, AlternativeTextConstants.AltTextTitleTypeMetaValue, ExcelStringResources.AlternativeTitleContextInformationName,
                ExcelStringResources.AlternativePivotTableTitleContextInformationDescription);
        }

        public void OutputParagraphUnitForAlternativeTextDescription(PivotTable pivotTable)
        {
            OutputAlternativeText(pivotTable, pivotTable.AlternativeTextDescription, AlternativeTextConstants.AltTextDescriptionTypeMetaValue, ExcelStringResources.AlternativeDescriptionContextInformationName,
                ExcelStringResources.AlternativePivotTableDescriptionContextInformationDescription);
        }

        /// <summary>
        /// Shared by title and description, which differ only in the text, the type value and the
        /// two context strings passed in.
        /// </summary>
        private void OutputAlternativeText(PivotTable pivotTable, string text, string altTextType, string contextName, string contextDescription)
        {
            if (string.IsNullOrEmpty(text))
            {
                return;
            }

            // The context info uses the common alternative text code, with the name and
            // description that tell title from description.
            var contextInfo = _garletorFrameworkService.CreateCustomContextInfo(ExcelStringResources.AlternativeTextContextInformationCode,
                contextName, contextDescription);
            var paragraphUnit = _garletorFrameworkService.CreateParagraphUnit(contextInfo);
            paragraphUnit.Source.Add(_garletorFrameworkService.CreateText(text));
            SetPivotTableMetadata(pivotTable, paragraphUnit);
            paragraphUnit.SetDefaultContextMetadata(AlternativeTextConstants.AltTextTypeMetaKey, altTextType);
            _contentHandler().ProcessParagraphUnit(paragraphUnit);
        }

        /// <summary>
        /// The one key every unit from this service carries, naming the table's definition part on
        /// each of them.
        /// </summary>
        private static void SetPivotTableMetadata(PivotTable pivotTable, IParagraphUnit paragraphUnit)
        {
            paragraphUnit.SetDefaultContextMetadata("PivotTableDefinitionFile", pivotTable.TableDefinitionFileRelativePath);
        }
    }
}

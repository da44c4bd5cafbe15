/*
 * Emits the paragraph units that belong to a table as a whole: a structure unit, and translatable
 * units for the table's alternative-text title and description. Every unit carries the worksheet's
 * relative path and the table file's path relative to that worksheet as default context metadata.
 * The alt-text units also carry a type value that tells title from description. Each unit goes to
 * the content handler fetched from the factory at the time of the call.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.AlternativeText;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid.Tables;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Resources;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using System;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Tables
{
    internal class TableParagraphUnitOutputService
    {
        private readonly Func<IBilingualContentHandler> _contentHandler;
        private readonly GarletorFrameworkService _garletorFrameworkService;

        public TableParagraphUnitOutputService(Func<IBilingualContentHandler> contentHandler, GarletorFrameworkService garletorFrameworkService)
        {
            _contentHandler = contentHandler;
            _garletorFrameworkService = garletorFrameworkService;
        }

        public void OutputStructureParagraphUnitForTable(Table table)
        {
            var paragraphUnit= _garletorFrameworkService.CreateStructureParagraphUnit();
            SetTableMetadata(table, paragraphUnit);
            _contentHandler().ProcessParagraphUnit(paragraphUnit);
        }

        public void OutputParagraphUnitForAlternativeTextTitle(Table table)
        {
            // Nothing is emitted for a missing or empty title, so a table with a title but no
            // description yields a title unit only.
            if (string.IsNullOrEmpty(table.AlternativeTextTitle))
            {
                return;
            }

            var text = _garletorFrameworkService.CreateText(table.AlternativeTextTitle);

            var contextInfo = _garletorFrameworkService.CreateCustomContextInfo(ExcelStringResources.TableTitleContextInformationCode,
                ExcelStringResources.TableTitleContextInformationName, ExcelStringResources.TableTitleContextInformationDescription);
            // The context info uses the table-title resource code, name and description. The
            // description method below mirrors this with the table-description resources.
            var paragraphUnit = _garletorFrameworkService.CreateParagraphUnit(contextInfo);
            
            paragraphUnit.Source.Add(text);

            SetTableMetadata(table, paragraphUnit);
            // Both alt-text units carry the same table paths, so this type value and the context
            // info are what tell a title unit apart from a description unit.
            paragraphUnit.SetDefaultContextMetadata(AlternativeTextConstants.AltTextTypeMetaKey, AlternativeTextConstants.AltTextTitleTypeMetaValue);

            _contentHandler().ProcessParagraphUnit(paragraphUnit);
        }

        public void OutputParagraphUnitForAlternativeTextDescription(Table table)
        {
            if (string.IsNullOrEmpty(table.AlternativeTextDescription))
            {
                return;
            }

            var text = _garletorFrameworkService.CreateText(table.AlternativeTextDescription);

            var contextInfo = _garletorFrameworkService.CreateCustomContextInfo(ExcelStringResources.TableDescriptionContextInformationCode,
                ExcelStringResources.TableDescriptionContextInformationName, ExcelStringResources.TableDescriptionContextInformationDescription);
            var paragraphUnit = _garletorFrameworkService.CreateParagraphUnit(contextInfo);

            paragraphUnit.Source.Add(text);
            
            SetTableMetadata(table, paragraphUnit);
            paragraphUnit.SetDefaultContextMetadata(AlternativeTextConstants.AltTextTypeMetaKey, AlternativeTextConstants.AltTextDescriptionTypeMetaValue);

            _contentHandler().ProcessParagraphUnit(paragraphUnit);
        }

        private static void SetTableMetadata(Table table, IParagraphUnit paragraphUnit)
        {
            // Both values are taken from the Table as they stand, with no checks made here.
            paragraphUnit.SetDefaultContextMetadata(TableConstants.WorksheetRelativeFilePathMetaKey, table.SheetRelativePath);
            paragraphUnit.SetDefaultContextMetadata(TableConstants.TableFilePathRelativeToWorksheetMetaKey, table.TableFileRelativePath);
        }
    }
}

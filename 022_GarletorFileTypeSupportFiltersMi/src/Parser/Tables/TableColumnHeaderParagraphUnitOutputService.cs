/*
 * Builds and emits one bilingual paragraph unit for a table column header. The header's name
 * becomes the source text. The unit carries a table-column-header context, the context and
 * structure info that ContextInfoContext adds, default formatting derived from the default font,
 * and the owning table's id as metadata. The finished unit is passed to the content handler
 * returned by the injected factory.
 */
using System;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid.Tables;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Styles;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Resources;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Tables
{
    internal class TableColumnHeaderParagraphUnitOutputService
    {
        /// <summary>
        /// This is a factory rather than a handler instance, so the handler is fetched anew on each
        /// output call. Whichever handler the factory returns at that moment receives the unit.
        /// </summary>
        private readonly Func<IBilingualContentHandler> _contentHandler;
        private readonly GarletorFrameworkService _garletorFrameworkService;
        private readonly ContextInfoContext _contextInfoContext;
        private readonly FormattingMapper _formattingMapper;

        public TableColumnHeaderParagraphUnitOutputService(Func<IBilingualContentHandler> contentHandler,
            GarletorFrameworkService garletorFrameworkService, ContextInfoContext contextInfoContext,
            FormattingMapper formattingMapper)
        {
            _contentHandler = contentHandler;
            _garletorFrameworkService = garletorFrameworkService;
            _contextInfoContext = contextInfoContext;
            _formattingMapper = formattingMapper;
        }

        public void OutputParagraphUnit(TableColumnHeader columnHeader)
        {
            var contextInfo = _garletorFrameworkService.CreateCustomContextInfo(
                ExcelStringResources.TableColumnHeaderContextInformationCode,
                ExcelStringResources.TableColumnHeaderContextInformationName,
                ExcelStringResources.TableColumnHeaderContextInformationDescription);
            var paragraphUnit = _garletorFrameworkService.CreateParagraphUnit(contextInfo);

            SetContextInformation(paragraphUnit);
            SetParagraphFormatting(paragraphUnit);

            var text = _garletorFrameworkService.CreateText(columnHeader.Name);
            paragraphUnit.Source.Add(text);

            // The value is stored under the hidden-header-row key, so the table id travels with
            // the unit; the column's own Id is not written into the unit.
            paragraphUnit.SetDefaultContextMetadata(TableConstants.TableIdForHiddenHeaderRowMetaKey, columnHeader.TableId);

            _contentHandler().ProcessParagraphUnit(paragraphUnit);
        }

        public void SetParagraphFormatting(IParagraphUnit paragraphUnit)
        {
            // Formatting always comes from Font.Default, not from any cell style, so every header
            // unit gets the same default formatting.
            var rtf = Font.Default.ToRunProperties();
            var formattingGroup = _formattingMapper.MapToFormattingGroup(rtf);
            paragraphUnit.DefaultContext().DefaultFormatting = formattingGroup;
        }

        private void SetContextInformation(IParagraphUnit paragraphUnit)
        {
            _contextInfoContext.AddStoredContextAndStructureInfoToParagraphUnit(paragraphUnit);
        }
    }
}

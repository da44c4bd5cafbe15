/*
 * Rebuilds table information from the paragraph units found while writing, and stores it in the
 * shared TableWriterContext. Units whose context metadata has no table file path are ignored. A
 * unit with a table path but no alt-text type registers a new Table that records its table path
 * and worksheet path. A unit that does carry an alt-text type looks up the table already
 * registered under that path and stores its text as the table's alternative-text title or
 * description. The table's own unit must therefore be handled before the alt-text units for that
 * table, or their text is dropped.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Tables;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.AlternativeText;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Messages;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid.Tables;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Tables
{
    internal class TableParagraphUnitRoute: IRoute<ParagraphUnitFound>
    {
        private readonly TableWriterContext _tableWriterContext;
        private readonly ParagraphUnitTextExtractor _paragraphUnitTextExtractor;

        public TableParagraphUnitRoute(TableWriterContext tableWriterContext, ParagraphUnitTextExtractor paragraphUnitTextExtractor)
        {
            _tableWriterContext = tableWriterContext;
            _paragraphUnitTextExtractor = paragraphUnitTextExtractor;
        }

        /// <summary>
        /// Every unit is accepted here; the filtering by metadata happens inside Handle.
        /// </summary>
        public bool CanHandle(ParagraphUnitFound paragraphUnitFound)
        {
            return true;
        }

        public void Handle(ParagraphUnitFound paragraphUnitFound)
        {
            var paragraphUnit = paragraphUnitFound.ParagraphUnit;
            var tableFile = paragraphUnit.GetDefaultContextMetadata(TableConstants.TableFilePathRelativeToWorksheetMetaKey);
            // A null or empty table path means the unit does not belong to a table, so nothing is
            // recorded.
            if (string.IsNullOrEmpty(tableFile))
            {
                return;
            }

            var altTextType = paragraphUnit.GetDefaultContextMetadata(AlternativeTextConstants.AltTextTypeMetaKey);
            // An empty alt-text type marks the unit that stands for the table itself rather than
            // for one of its alternative texts.
            if (string.IsNullOrEmpty(altTextType))
            {
                HandleTableParagraphUnit(paragraphUnit, tableFile);
            }
            else
            {
                HandleAltTextParagraphUnit(paragraphUnit, altTextType, tableFile);
            }
        }

        private void HandleTableParagraphUnit(IParagraphUnit paragraphUnit, string tableFile)
        {
            var worksheetRelativeFilePathMetadata = paragraphUnit.GetDefaultContextMetadata(TableConstants.WorksheetRelativeFilePathMetaKey);
            var table = new Table
            {
                TableFileRelativePath = tableFile,
                SheetRelativePath = worksheetRelativeFilePathMetadata,
            };
            // Registering the table here is what lets later alt-text units find it by path, and
            // lets TablesWriter write it.
            _tableWriterContext.AddTable(table);
        }

        private void HandleAltTextParagraphUnit(IParagraphUnit paragraphUnit, string altTextType, string tableFileRelativePath)
        {
            var table = _tableWriterContext.GetTableByRelativePath(tableFileRelativePath);
            // If no table is registered under this path yet, the alternative text is discarded
            // without any message.
            if (table == null)
            {
                return;
            }

            // The text is extracted before the type is checked, so extraction also runs for a type
            // that matches neither case below.
            var text = _paragraphUnitTextExtractor.ExtractBackwardConvertedTextInAttributeFromActiveParagraph(paragraphUnit);

            // Any alt-text type other than the title or description values leaves the table
            // unchanged.
            switch (altTextType)
            {
                case AlternativeTextConstants.AltTextTitleTypeMetaValue:
                    table.AlternativeTextTitle = text;
                    break;
                case AlternativeTextConstants.AltTextDescriptionTypeMetaValue:
                    table.AlternativeTextDescription = text;
                    break;
            }
        }
    }
}

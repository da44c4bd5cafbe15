/*
 * Collects column name translations from paragraph units that belong to a table's hidden header
 * row. CanHandle accepts every ParagraphUnitFound, so Handle does the filtering: it reads the
 * table id from the unit's default context metadata and returns early when no id is present. For a
 * matching unit, it stores the converted text pair in TableWriterContext under that id.
 * CalculatedColumnFormulaRoute later reads these pairs by table id through GetTranslatedColumns.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Tables;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Messages;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Tables
{
    internal class TableColumnHeaderParagraphUnitRoute : IRoute<ParagraphUnitFound>
    {
        private readonly TableWriterContext _tableWriterContext;
        private readonly ParagraphUnitTextExtractor _paragraphUnitTextExtractor;

        public TableColumnHeaderParagraphUnitRoute(TableWriterContext tableWriterContext,
            ParagraphUnitTextExtractor paragraphUnitTextExtractor)
        {
            _tableWriterContext = tableWriterContext;
            _paragraphUnitTextExtractor = paragraphUnitTextExtractor;
        }

        public bool CanHandle(ParagraphUnitFound paragraphUnitFound)
        {
            return true;
        }

        public void Handle(ParagraphUnitFound paragraphUnitFound)
        {
            var paragraphUnit = paragraphUnitFound.ParagraphUnit;

            var tableId = paragraphUnit.GetDefaultContextMetadata(TableConstants.TableIdForHiddenHeaderRowMetaKey);

            // A null id and an empty id are both skipped, so units from outside such a header row
            // store nothing.
            if (string.IsNullOrEmpty(tableId))
            {
                return;
            }

            // This text comes from an attribute in the active paragraph. The next value is taken
            // from paragraphUnit.Source.
            var sourceConvertedText =
                _paragraphUnitTextExtractor.ExtractBackwardConvertedTextInAttributeFromActiveParagraph(paragraphUnit);

            var targetConvertedText =
                _paragraphUnitTextExtractor.ExtractBackwardConvertedTextFromParagraph(paragraphUnit.Source);

            // The arguments go in the order target text, then source text, for this table id.
            _tableWriterContext.StoreTranslatedColumn(tableId, targetConvertedText, sourceConvertedText);
        }
    }
}

/*
 * Writes alternative text for tables. Paragraph units carrying the table alternative-text metadata
 * key are accepted, and each one is written either as a table caption or as a table description.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Messages;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Writer
{
    internal class TableAlternativeTextWriterRoute : IRoute<ParagraphUnitFound>
    {
        private readonly TableAlternativeTextWriterService _tableAlternativeTextWriterService;

        public TableAlternativeTextWriterRoute(TableAlternativeTextWriterService tableAlternativeTextWriterService)
        {
            _tableAlternativeTextWriterService = tableAlternativeTextWriterService;
        }

        /// <summary>
        /// Only units whose default context holds TableAlternativeTextMetaKey are accepted; all
        /// others are rejected.
        /// </summary>
        public bool CanHandle(ParagraphUnitFound paragraphUnitFound)
        {
            var paragraphUnit = paragraphUnitFound.ParagraphUnit;
            if (!paragraphUnit.DefaultContextContainsMetadata(TableConstants.TableAlternativeTextMetaKey))
            {
                return false;
            }

            return true;
        }

        public void Handle(ParagraphUnitFound paragraphUnitFound)
        {
            var paragraphUnit = paragraphUnitFound.ParagraphUnit;
            // A unit that also holds w:tblCaption metadata is written as the caption. Every other
            // accepted unit falls back to the description writer, so exactly one write happens per
            // unit.
            if (paragraphUnit.DefaultContextContainsMetadata("w:tblCaption"))
            {
                _tableAlternativeTextWriterService.WriteTableCaption(paragraphUnit);
            }
            else
            {
                _tableAlternativeTextWriterService.WriteTableDescription(paragraphUnit);
            }
        }
    }
}

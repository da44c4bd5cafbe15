/*
 * Runs for a footnote's paragraph unit. It reads the FootnoteReferenceStyleId metadata from the
 * unit's default context and passes it to the formatting cleanup service shared with endnotes. It
 * then clears the footnote context's custom mark flag.
 */
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser
{
    internal class FootnoteFormattingCleanupConsumer
    {
        private readonly FootnoteAndEndnoteFormattingCleanupService _footnoteAndEndnoteFormattingCleanupService;
        private readonly FootnoteParserContext _footnoteParserContext;

        public FootnoteFormattingCleanupConsumer(
            FootnoteAndEndnoteFormattingCleanupService footnoteAndEndnoteFormattingCleanupService,
            FootnoteParserContext footnoteParserContext)
        {
            _footnoteAndEndnoteFormattingCleanupService = footnoteAndEndnoteFormattingCleanupService;
            _footnoteParserContext = footnoteParserContext;
        }

        public virtual void Consume(IParagraphUnit paragraphUnit)
        {
            var footnoteReferenceStyleId = paragraphUnit.GetDefaultContextMetadata("FootnoteReferenceStyleId");
            _footnoteAndEndnoteFormattingCleanupService.CleanUpFormatting(footnoteReferenceStyleId);

            // Resetting IsCustomMark after cleanup means the next footnote does not inherit the
            // flag set for this one.
            _footnoteParserContext.IsCustomMark = false;
        }
    }
}

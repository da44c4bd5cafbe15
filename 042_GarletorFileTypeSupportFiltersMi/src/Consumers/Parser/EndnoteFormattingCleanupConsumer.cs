/*
 * Runs for an endnote's paragraph unit. It reads the EndnoteReferenceStyleId metadata from the
 * unit's default context and passes it to the formatting cleanup service shared with footnotes. It
 * then clears the endnote context's custom mark flag.
 */
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser
{
    internal class EndnoteFormattingCleanupConsumer
    {
        private readonly FootnoteAndEndnoteFormattingCleanupService _footnoteAndEndnoteFormattingCleanupService;
        private readonly EndnoteParserContext _endnoteParserContext;

        public EndnoteFormattingCleanupConsumer(
            FootnoteAndEndnoteFormattingCleanupService footnoteAndEndnoteFormattingCleanupService,
            EndnoteParserContext endnoteParserContext)
        {
            _footnoteAndEndnoteFormattingCleanupService = footnoteAndEndnoteFormattingCleanupService;
            _endnoteParserContext = endnoteParserContext;
        }

        public virtual void Consume(IParagraphUnit paragraphUnit)
        {
            var endnoteReferenceStyleId = paragraphUnit.GetDefaultContextMetadata("EndnoteReferenceStyleId");
            _footnoteAndEndnoteFormattingCleanupService.CleanUpFormatting(endnoteReferenceStyleId);

            // Resetting IsCustomMark after cleanup means the next endnote does not inherit the
            // flag set for this one.
            _endnoteParserContext.IsCustomMark = false;
        }
    }
}

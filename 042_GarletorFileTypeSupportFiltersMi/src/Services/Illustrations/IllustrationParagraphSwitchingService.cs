/*
 * Points all five writer contexts (main document, headers and footers, footnotes, endnotes and
 * comments) at one paragraph unit supplied by the caller, and later calls each context's
 * switch-back method. Both public methods visit the contexts in the same order, beginning with the
 * main document context, so the two calls act on the same set of contexts as a pair.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Illustrations
{
    internal class IllustrationParagraphSwitchingService
    {
        private readonly HeaderAndFooterWriterContext _headerAndFooterWriterContext;
        private readonly DocxWriterContext _docxWriterContext;
        private readonly FootnoteWriterContext _footnoteWriterContext;
        private readonly CommentWriterContext _commentWriterContext;
        private readonly EndnoteWriterContext _endnoteWriterContext;

        public IllustrationParagraphSwitchingService(HeaderAndFooterWriterContext headerAndFooterWriterContext,
            DocxWriterContext docxWriterContext,
            FootnoteWriterContext footnoteWriterContext,
            EndnoteWriterContext endnoteWriterContext,
            CommentWriterContext commentWriterContext)
        {
            _headerAndFooterWriterContext = headerAndFooterWriterContext;
            _docxWriterContext = docxWriterContext;
            _footnoteWriterContext = footnoteWriterContext;
            _endnoteWriterContext = endnoteWriterContext;
            _commentWriterContext = commentWriterContext;
        }

        /// <summary>
        /// Calls the switch-back method on the same five contexts, in the same order as
        /// SwitchCurrentParagraphWith, so none of the switched contexts is left out.
        /// </summary>
        public void SwitchBackParagraphUnit()
        {
            _docxWriterContext.SwitchBackCurrentParagraphUnit();
            _headerAndFooterWriterContext.SwitchBackParagraphUnit();
            _footnoteWriterContext.SwitchBackParagraphUnit();
            _endnoteWriterContext.SwitchBackParagraphUnit();
            _commentWriterContext.SwitchBackParagraphUnit();
        }

        /// <summary>
        /// The same paragraph unit instance is passed to every context, so all five are given one
        /// unit instead of each keeping its own current one.
        /// </summary>
        public void SwitchCurrentParagraphWith(IParagraphUnit paragraphUnitToUse)
        {
            _docxWriterContext.SwitchCurrentParagraphUnitWith(paragraphUnitToUse);
            _headerAndFooterWriterContext.SwitchCurrentParagraphUnit(paragraphUnitToUse);
            _footnoteWriterContext.SwitchCurrentParagraphWith(paragraphUnitToUse);
            _endnoteWriterContext.SwitchCurrentParagraphWith(paragraphUnitToUse);
            _commentWriterContext.SwitchCurrentParagraphWith(paragraphUnitToUse);
        }
    }
}

/*
 * Tracks a footnote reference tag pair's formatting in the formatting context. It then copies the
 * pair's rStyle metadata onto the current paragraph under the FootnoteReferenceStyleId key.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser
{
    internal class TrackFootnoteFormattingTagPairConsumer
    {
        private readonly DocxParserContext _context;
        private readonly FormattingContext _formattingContext;

        public TrackFootnoteFormattingTagPairConsumer(DocxParserContext context, FormattingContext formattingContext)
        {
            _context = context;
            _formattingContext = formattingContext;
        }

        public virtual void Consume(ITagPair tagPair)
        {
            _formattingContext.TrackContentFormattingTagPair(tagPair);
            string referenceStyleId = tagPair.StartTagProperties.GetMetaData("rStyle");
            // This key differs from the one the endnote consumer uses, so the paragraph metadata
            // keeps the two reference kinds apart.
            _context.AddMetaDataToParagraph("FootnoteReferenceStyleId", referenceStyleId);
        }
    }
}

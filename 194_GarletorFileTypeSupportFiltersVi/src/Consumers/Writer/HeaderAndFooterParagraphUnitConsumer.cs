using Garletor.FileTypeSupport.Filters.Visio.Contexts.Writer;
using Garletor.FileTypeSupport.Filters.Visio.Extensions;
using Garletor.FileTypeSupport.Filters.Visio.Messaging;
using Garletor.FileTypeSupport.Filters.Visio.Services.Writer;

namespace Garletor.FileTypeSupport.Filters.Visio.Consumers.Writer
{
    internal class HeaderAndFooterParagraphUnitConsumer : Consumer<ParagraphUnitFound>
    {
        private readonly WriterContext _writerContext;
        private readonly ParagraphUnitTextExtractor _paragraphUnitTextExtractor;
        public HeaderAndFooterParagraphUnitConsumer(WriterContext writerContext, ParagraphUnitTextExtractor paragraphUnitTextExtractor)
        {
            _writerContext = writerContext;
            _paragraphUnitTextExtractor = paragraphUnitTextExtractor;
        }

        protected override bool CanConsume(ParagraphUnitFound message)
        {
            // Only paragraph units tagged with HeaderAndFooterType are handled here.
            return message.ParagraphUnit.DefaultContextContainsMetadata("HeaderAndFooterType");
        }

        protected override void Consume(ParagraphUnitFound message)
        {
            var pu = message.ParagraphUnit;
            var headerAndFooterType = pu.GetDefaultContextMetadata("HeaderAndFooterType");
            var text = _paragraphUnitTextExtractor.ExtractTextFromActiveParagraph(pu);
            UpdateHeaderAndFooter(headerAndFooterType, text);
        }

        private void UpdateHeaderAndFooter(string headerAndFooterType, string targetText)
        {
            var headerFooter = _writerContext.CurrentDiagram.HeaderFooter;
            // Only the six header and footer slots are recognised; any other type value is ignored
            // and its text discarded.
            switch (headerAndFooterType)
            {
                case "HeaderLeft":
                    headerFooter.HeaderLeft = targetText;
                    break;
                case "HeaderCenter":
                    headerFooter.HeaderCenter = targetText;
                    break;
                case "HeaderRight":
                    headerFooter.HeaderRight = targetText;
                    break;
                case "FooterLeft":
                    headerFooter.FooterLeft = targetText;
                    break;
                case "FooterCenter":
                    headerFooter.FooterCenter = targetText;
                    break;
                case "FooterRight":
                    headerFooter.FooterRight = targetText;
                    break;
            }
        }
    }
}

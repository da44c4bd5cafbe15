/*
 * Writes translated header and footer text back into the current diagram. A paragraph unit
 * qualifies when its default context carries the header/footer type metadata. Its extracted active
 * text goes into whichever of the six HeaderFooter slots that type names.
 */
using Garletor.FileTypeSupport.Filters.Visio.Contexts.Writer;
using Garletor.FileTypeSupport.Filters.Visio.Constants;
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
            return message.ParagraphUnit.DefaultContextContainsMetadata(MetadataConstants.HeaderAndFooterTypeMetaKey);
        }

        protected override void Consume(ParagraphUnitFound message)
        {
            var pu = message.ParagraphUnit;
            // The type value picks the slot: left, center or right of either the header or the
            // footer.
            var headerAndFooterType = pu.GetDefaultContextMetadata(MetadataConstants.HeaderAndFooterTypeMetaKey);
            var text = _paragraphUnitTextExtractor.ExtractTextFromActiveParagraph(pu);
            UpdateHeaderAndFooter(headerAndFooterType, text);
        }

        private void UpdateHeaderAndFooter(string headerAndFooterType, string targetText)
        {
            // HeaderFooter belongs to the current diagram, not to a page or shape, so if two units
            // name the same slot it is overwritten and the last one written wins.
            var headerFooter = _writerContext.CurrentDiagram.HeaderFooter;
            // A type that matches none of the six constants leaves the header and footer
            // untouched, since the switch has no default.
            switch (headerAndFooterType)
            {
                case MetadataConstants.HeaderLeftTypeMetaValue:
                    headerFooter.HeaderLeft = targetText;
                    break;
                case MetadataConstants.HeaderCenterTypeMetaValue:
                    headerFooter.HeaderCenter = targetText;
                    break;
                case MetadataConstants.HeaderRightTypeMetaValue:
                    headerFooter.HeaderRight = targetText;
                    break;
                case MetadataConstants.FooterLeftTypeMetaValue:
                    headerFooter.FooterLeft = targetText;
                    break;
                case MetadataConstants.FooterCenterTypeMetaValue:
                    headerFooter.FooterCenter = targetText;
                    break;
                case MetadataConstants.FooterRightTypeMetaValue:
                    headerFooter.FooterRight = targetText;
                    break;
            }
        }
    }
}

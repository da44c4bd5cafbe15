/*
 * Writes translated alternative text back into Visio user cells. A paragraph unit qualifies when
 * its default context carries the alt-text type metadata. Its active paragraph text is extracted,
 * and every user cell whose NameU equals that type gets the text as its value.
 */
using Garletor.FileTypeSupport.Filters.Visio.Constants;
using Garletor.FileTypeSupport.Filters.Visio.Contexts.Writer;
using Garletor.FileTypeSupport.Filters.Visio.Extensions;
using Garletor.FileTypeSupport.Filters.Visio.Messaging;
using Garletor.FileTypeSupport.Filters.Visio.Services.Writer;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Visio.Consumers.Writer
{
    internal class AlternativeTextParagraphUnitConsumer : Consumer<ParagraphUnitFound>
    {
        private readonly WriterContext _writerContext;
        private readonly ParagraphUnitTextExtractor _paragraphUnitTextExtractor;
        public AlternativeTextParagraphUnitConsumer(WriterContext writerContext, ParagraphUnitTextExtractor paragraphUnitTextExtractor)
        {
            _writerContext = writerContext;
            _paragraphUnitTextExtractor = paragraphUnitTextExtractor;
        }

        protected override bool CanConsume(ParagraphUnitFound message)
        {
            return message.ParagraphUnit.DefaultContextContainsMetadata(MetadataConstants.AltTextTypeMetaKey);
        }

        protected override void Consume(ParagraphUnitFound message)
        {
            var pu = message.ParagraphUnit;
            var altType = pu.GetDefaultContextMetadata(MetadataConstants.AltTextTypeMetaKey);
            var text = _paragraphUnitTextExtractor.ExtractTextFromActiveParagraph(pu);
            UpdateAlternativeTextProperties(pu, altType, text);
        }

        private void UpdateAlternativeTextProperties(IParagraphUnit paragraphUnit, string altType, string targetText)
        {
            // The presence of shape-id metadata picks the owner: with it, the users of the writer
            // context's current shape; without it, the users of the current page's page sheet.
            var shapeId = paragraphUnit.DefaultContextContainsMetadata(MetadataConstants.ShapeIdMetadataKey);
            var users = shapeId ? _writerContext.CurrentShape.Users : _writerContext.CurrentPage.PageSheet.Users;
            // The loop does not stop at the first match, so each cell with the same NameU receives
            // the same text.
            foreach (Aspose.Diagram.User user in users)
            {
                if (user.NameU != altType)
                {
                    continue;
                }

                user.Value.Val = targetText;
            }
        }
    }
}

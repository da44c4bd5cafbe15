/*
 * Writes translated comment text back into page annotations. Paragraph units whose default context
 * has a CommentId are taken and the id is parsed. The matching annotation on the writer context's
 * current page sheet then gets the extracted active text.
 */
using Garletor.FileTypeSupport.Filters.Visio.Contexts.Writer;
using Garletor.FileTypeSupport.Filters.Visio.Extensions;
using Garletor.FileTypeSupport.Filters.Visio.Messaging;
using Garletor.FileTypeSupport.Filters.Visio.Services.Writer;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Visio.Consumers.Writer
{
    internal class CommentParagraphUnitConsumer : Consumer<ParagraphUnitFound>
    {
        private readonly WriterContext _writerContext;
        private readonly ParagraphUnitTextExtractor _paragraphUnitTextExtractor;
        public CommentParagraphUnitConsumer(WriterContext writerContext, ParagraphUnitTextExtractor paragraphUnitTextExtractor)
        {
            _writerContext = writerContext;
            _paragraphUnitTextExtractor = paragraphUnitTextExtractor;
        }

        protected override bool CanConsume(ParagraphUnitFound message)
        {
            return message.ParagraphUnit.DefaultContextContainsMetadata("CommentId");
        }

        protected override void Consume(ParagraphUnitFound message)
        {
            var pu = message.ParagraphUnit;
            // The TryParse result is ignored; on a missing or non-numeric id commentId is 0, so
            // the annotation with marker index 0, if any, is updated.
            int.TryParse(pu.GetDefaultContextMetadata("CommentId"), out var commentId);
            var text = _paragraphUnitTextExtractor.ExtractTextFromActiveParagraph(pu);
            UpdateCommentContextProperty(commentId, text);
        }

        private void UpdateCommentContextProperty(int commentId, string targetText)
        {
            var annotations = _writerContext.CurrentPage.PageSheet.Annotations;
            foreach (Aspose.Diagram.Annotation a in annotations)
            {
                if (a.MarkerIndex.Value != commentId)
                {
                    continue;
                }

                a.Comment.Value = targetText;
                // Only the first annotation whose MarkerIndex equals the id is changed; later ones
                // with the same index keep their text.
                break;
            }
        }
    }
}

/*
 * Walks a paragraph's markup tree and concatenates the text of every text node into one string.
 * Tag pairs, segments and comment markers are descended into. Placeholders, location and other
 * markers, locked content and revision markers are skipped, along with anything inside them. Each
 * comment marker is first handed to the CommentsProcessor, so extracting text also drives comment
 * processing.
 */
using System.Collections.Generic;
using System.Text;
using Garletor.FileTypeSupport.Filters.Visio.Services.Writer.Comments;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Visio.Services.Parser
{
    internal class CommonTextExtractorVisitor : IMarkupDataVisitor
    {
        /// <summary>
        /// One builder is reused across calls. ExtractText clears it first, so an instance serves
        /// one extraction at a time.
        /// </summary>
        private readonly StringBuilder _textContentBuilder;
        private readonly CommentsProcessor _commentsProcessor;


        public CommonTextExtractorVisitor(CommentsProcessor commentsProcessor)
        {
            _commentsProcessor = commentsProcessor;
            _textContentBuilder = new StringBuilder();
        }

        private void ResetExtractor()
        {
            _textContentBuilder.Clear();
        }


        public void VisitTagPair(ITagPair tagPair)
        {
            VisitChildren(tagPair);
        }

        public void VisitPlaceholderTag(IPlaceholderTag tag)
        {
            
        }

        public void VisitText(IText text)
        {
            AppendExtractedText(text.Properties.Text);
        }

        public void VisitSegment(ISegment segment)
        {
            VisitChildren(segment);
        }

        public void VisitLocationMarker(ILocationMarker location)
        {
            
        }

        public void VisitCommentMarker(ICommentMarker commentMarker)
        {
            // The processor receives the marker first, and the commented text inside it is still
            // extracted afterwards.
            _commentsProcessor.ProcessCommentMarker(commentMarker);

            VisitChildren(commentMarker);
        }

        public void VisitOtherMarker(IOtherMarker marker)
        {
            
        }

        /// <summary>
        /// Locked content is not descended into, so any text inside it is left out of the result.
        /// </summary>
        public void VisitLockedContent(ILockedContent lockedContent)
        {
            
        }

        /// <summary>
        /// Children of revision markers are not visited either, so their text is omitted.
        /// </summary>
        public void VisitRevisionMarker(IRevisionMarker revisionMarker)
        {
            
        }


        /// <summary>
        /// For example, a paragraph holding text "A", a tag pair around "B" and a placeholder
        /// returns "AB".
        /// </summary>
        public string ExtractText(IParagraph paragraph)
        {
            ResetExtractor();

            VisitChildren(paragraph);

            return _textContentBuilder.ToString();
        }

        private void VisitChildren(IEnumerable<IAbstractMarkupData> container)
        {
            foreach (var child in container)
            {
                // Each child calls back its matching Visit method, which recurses again for
                // container types.
                child.AcceptVisitor(this);
            }
        }

        private void AppendExtractedText(string text)
        {
            _textContentBuilder.Append(text);
        }
    }
}

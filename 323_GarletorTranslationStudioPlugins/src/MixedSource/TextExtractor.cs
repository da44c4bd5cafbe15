/*
PURPOSE:
This class is a helper class for obtaining the plain text from a segment that may have tags inside it.
*/
using Garletor.FileTypeSupport.Framework.BilingualApi;
using System.Collections.Generic;
namespace Garletor.TranslationStudio.Plugins.AnyTM.MixedSource
{
    /// <summary>
    /// Visitor that walks a segment's markup tree, descending through containers and appending only
    /// text nodes to PlainText.
    /// </summary>
    class TextExtractor : IMarkupDataVisitor
    {
        /// <summary>
        /// Each call builds a fresh extractor, so text never carries over between segments. If the
        /// segment holds no text, PlainText is never assigned and the result is null rather than an
        /// empty string.
        /// </summary>
        public static string GetPlainText(ISegment segment)
        {
            var extractor = new TextExtractor();
            extractor.VisitChildren(segment);
            return extractor.PlainText;
        }
        public string PlainText { get; set; }
        void VisitChildren(IEnumerable<IAbstractMarkupData> container)
        {
            foreach (var item in container)
            {
                item.AcceptVisitor(this);
            }
        }

        public void VisitCommentMarker(ICommentMarker commentMarker)
        {
            VisitChildren(commentMarker);
        }

        /// <summary>
        /// Location markers carry no text and are skipped.
        /// </summary>
        public void VisitLocationMarker(ILocationMarker location)
        {
        }

        public void VisitLockedContent(ILockedContent lockedContent)
        {
            // Locked content is walked through its Content container rather than as a container
            // itself.
            VisitChildren(lockedContent.Content);
        }

        public void VisitOtherMarker(IOtherMarker marker)
        {
            VisitChildren(marker);
        }

        /// <summary>
        /// Placeholder tags are skipped, so they add nothing to the output.
        /// </summary>
        public void VisitPlaceholderTag(IPlaceholderTag tag)
        {
        }

        public void VisitRevisionMarker(IRevisionMarker revisionMarker)
        {
            // Inserted and feedback-added revisions contribute their text, while deleted and all
            // other revision types are skipped, so deleted text never appears in the result.
            switch (revisionMarker.Properties.RevisionType)
            {
                case RevisionType.Inserted:
                    VisitChildren(revisionMarker);
                    break;
                case RevisionType.FeedbackAdded:
                    VisitChildren(revisionMarker);
                    break;
                case RevisionType.Deleted:
                default:
                    break;
            }
        }

        public void VisitSegment(ISegment segment)
        {
            VisitChildren(segment);
        }

        public void VisitTagPair(ITagPair tagPair)
        {
            VisitChildren(tagPair);
        }

        public void VisitText(IText text)
        {
            // Appends with no separator, so adjacent nodes "Hello" and " world" join as "Hello
            // world". The first append onto a null PlainText gives just that node's text.
            PlainText += text.ToString();
        }
    }
}

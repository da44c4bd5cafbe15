/*
 * Flattens a paragraph into plain text by visiting its items and appending to one shared
 * StringBuilder. CollectParagraphText clears the buffer first, so one instance can be reused
 * across paragraphs one at a time. Tag pairs, segments, comment markers and revisions that are not
 * deletions are descended into. Placeholders, location markers, other markers and locked content
 * add nothing, and subclasses change this through the virtual members.
 */
namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services.Writer
{
    using System.Text;
    using Garletor.FileTypeSupport.Framework.BilingualApi;

    internal class ParagraphTextVisitor : IMarkupDataVisitor
    {
        /// <summary>
        /// This is protected so that subclasses can append their own text, such as placeholder text
        /// or brackets.
        /// </summary>
        protected readonly StringBuilder TextCollected;

        public ParagraphTextVisitor()
        {
            TextCollected = new StringBuilder();
        }

        public virtual string CollectParagraphText(IParagraph paragraph)
        {
            // Clearing here drops text left over from a previous paragraph.
            TextCollected.Clear();

            foreach (var item in paragraph)
            {
                item.AcceptVisitor(this);
            }

            return TextCollected.ToString();
        }

        public virtual void VisitTagPair(ITagPair tagPair)
        {
            foreach (var item in tagPair)
            {
                item.AcceptVisitor(this);
            }
        }

        public virtual void VisitPlaceholderTag(IPlaceholderTag tag)
        {
        }

        public void VisitText(IText text)
        {
            // StringBuilder.Append(object) appends the text item's ToString result.
            TextCollected.Append(text);
        }

        public void VisitSegment(ISegment segment)
        {
            foreach (var item in segment)
            {
               item.AcceptVisitor(this);
            }
        }

        public void VisitLocationMarker(ILocationMarker location)
        {
        }

        public void VisitCommentMarker(ICommentMarker commentMarker)
        {
            foreach (var item in commentMarker)
            {
                item.AcceptVisitor(this);
            }
        }

        public void VisitOtherMarker(IOtherMarker marker)
        {
        }

        public void VisitLockedContent(ILockedContent lockedContent)
        {
        }

        public void VisitRevisionMarker(IRevisionMarker revisionMarker)
        {
            // Deleted and feedback-deleted revisions add no text, while other revisions contribute
            // their children.
            if (revisionMarker.Properties.RevisionType == RevisionType.Delete ||
                revisionMarker.Properties.RevisionType == RevisionType.FeedbackDeleted)
            {
                return;
            }

            foreach (var item in revisionMarker)
            {
                item.AcceptVisitor(this);
            }
        }
    }
}

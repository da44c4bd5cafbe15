/*
 * Walks a segment's markup tree to record whether it contains any revision marker. VisitSegment
 * resets the flag and then descends through tag pairs, comment markers, other markers and locked
 * content. Text, placeholders and location markers are treated as leaves. Read HasRevisions only
 * after AcceptVisitor has run on a segment.
 */
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.Verification.TermVerifier
{
    internal class SegmentVisitor : IMarkupDataVisitor
    {
        public bool HasRevisions { get; set; }

        private void VisitChildren(IAbstractMarkupDataContainer container)
        {
            foreach (var child in container)
            {
                child.AcceptVisitor(this);
            }
        }

        #region IMarkupDataVisitor Members

        public void VisitCommentMarker(ICommentMarker commentMarker)
        {
            VisitChildren(commentMarker);
        }

        public void VisitLocationMarker(ILocationMarker location)
        {
        }

        public void VisitLockedContent(ILockedContent lockedContent)
        {
            // Locked content is entered through its Content container, so revisions inside locked
            // text also count.
            VisitChildren(lockedContent.Content);
        }

        public void VisitOtherMarker(IOtherMarker marker)
        {
            VisitChildren(marker);
        }

        public void VisitPlaceholderTag(IPlaceholderTag tag)
        {
        }

        /// <summary>
        /// Children of a revision marker are not visited, because finding one marker is enough to
        /// set the flag.
        /// </summary>
        public void VisitRevisionMarker(IRevisionMarker revisionMarker)
        {
            HasRevisions = true;
        }

        public void VisitSegment(ISegment segment)
        {
            // The reset lets one visitor be reused across segments. Within a segment nothing
            // clears the flag once it is set.
            HasRevisions = false;
            VisitChildren(segment);
        }

        public void VisitTagPair(ITagPair tagPair)
        {
            VisitChildren(tagPair);
        }

        public void VisitText(IText text)
        {
        }

        #endregion
    }
}

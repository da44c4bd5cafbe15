/*
 * Walks markup data in document order and publishes a dispatcher message for each tag pair,
 * placeholder and text item. Tag pairs are published whole, without descending into them.
 * Segments, comment markers, other markers, locked content and revisions that are not deletions
 * are opened, and their children are dispatched. Location markers produce nothing.
 */
namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services.Writer
{
    using System.Collections.Generic;
    using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;
    using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Writer.Messages;
    using Garletor.FileTypeSupport.Framework.BilingualApi;

    internal class MarkupDataDispatcher : IMarkupDataVisitor
    {
        private readonly IDispatcher _dispatcher;

        public MarkupDataDispatcher(IDispatcher dispatcher)
        {
            _dispatcher = dispatcher;
        }

        public void DispatchContentFrom(IEnumerable<IAbstractMarkupData> container)
        {
            foreach (IAbstractMarkupData item in container)
            {
                item.AcceptVisitor(this);
            }
        }

        public void VisitTagPair(ITagPair tagPair)
        {
            // Children are not visited here, so subscribers must handle the content of the pair
            // themselves.
            _dispatcher.Publish(new TagPairFound(tagPair));
        }

        public void VisitPlaceholderTag(IPlaceholderTag tag)
        {
            _dispatcher.Publish(new PlaceholderFound(tag));
        }

        public void VisitText(IText text)
        {
            _dispatcher.Publish(new TextFound(text));
        }

        public void VisitSegment(ISegment segment)
        {
            DispatchContentFrom(segment);
        }

        public void VisitLocationMarker(ILocationMarker location)
        {
        }

        public void VisitCommentMarker(ICommentMarker commentMarker)
        {
            DispatchContentFrom(commentMarker);
        }

        public void VisitOtherMarker(IOtherMarker marker)
        {
            DispatchContentFrom(marker);
        }

        public void VisitLockedContent(ILockedContent lockedContent)
        {
            // This dispatches the Content collection of the locked content rather than the locked
            // item itself.
            DispatchContentFrom(lockedContent.Content);
        }

        public void VisitRevisionMarker(IRevisionMarker revisionMarker)
        {
            // Deleted and feedback-deleted revisions are dropped, so their text is never
            // published. Other revision types pass their children through.
            if (revisionMarker.Properties.RevisionType == RevisionType.Delete ||
                revisionMarker.Properties.RevisionType == RevisionType.FeedbackDeleted)
            {
                return;
            }

            foreach (IAbstractMarkupData item in revisionMarker)
            {
                item.AcceptVisitor(this);
            }
        }
    }
}

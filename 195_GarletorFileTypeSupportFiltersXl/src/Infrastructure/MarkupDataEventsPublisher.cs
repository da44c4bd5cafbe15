/*
 * Works by double dispatch: PublishEventsFrom calls AcceptVisitor on each item, the item calls
 * back its own Visit method, and that method publishes a message wrapping the item. Other markers
 * and locked content publish no message of their own. They pass their children back through
 * PublishEventsFrom, so the children reach the bus in order, as if the wrapper were absent.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.WriterMessages;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure
{
    /// <summary>
    /// Walks bilingual content and publishes a writer message for each item, so the writer
    /// consumers write it. Locked content and other markers are walked into; location markers write
    /// nothing.
    /// </summary>
    internal class MarkupDataEventsPublisher : IMarkupDataVisitor
    {
        private readonly IMessagePublisher _publisher;

        public MarkupDataEventsPublisher(IMessagePublisher publisher)
        {
            _publisher = publisher;
        }

        public virtual void PublishEventsFrom(IEnumerable<IAbstractMarkupData> container)
        {
            foreach (var markupData in container)
            {
                markupData.AcceptVisitor(this);
            }
        }

        /// <summary>
        /// The pair goes out as one message, and its children are not visited here.
        /// </summary>
        public void VisitTagPair(ITagPair tagPair)
        {
            _publisher.Publish(new TagPairFound(tagPair));
        }

        public void VisitPlaceholderTag(IPlaceholderTag tag)
        {
            _publisher.Publish(new PlaceholderFound(tag));
        }

        public void VisitText(IText text)
        {
            _publisher.Publish(new TextFound(text));
        }

        public void VisitSegment(ISegment segment)
        {
            _publisher.Publish(new SegmentFound(segment));
        }

        /// <summary>
        /// Publishes nothing, so location markers get no writer message.
        /// </summary>
        public void VisitLocationMarker(ILocationMarker location)
        {
        }

        public void VisitCommentMarker(ICommentMarker commentMarker)
        {
            _publisher.Publish(new CommentFound(commentMarker));
        }

        public void VisitOtherMarker(IOtherMarker marker)
        {
            // The marker itself is passed as the sequence of items to walk.
            PublishEventsFrom(marker);
        }

        public void VisitLockedContent(ILockedContent lockedContent)
        {
            // Locked content is walked through its Content, not itself.
            PublishEventsFrom(lockedContent.Content);
        }

        public void VisitRevisionMarker(IRevisionMarker revisionMarker)
        {
            _publisher.Publish(new RevisionMarkerFound(revisionMarker));
        }
    }
}

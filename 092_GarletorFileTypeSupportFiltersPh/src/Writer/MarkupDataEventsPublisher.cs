/*
 * Walks a bilingual markup tree and publishes one AbstractMarkupDataMessage to the message bus for
 * each tag pair, placeholder, text and other marker. Segments, locked content and revision markers
 * are descended into rather than published, and location and comment markers are skipped. Because
 * the message's type argument is the static type at the call, a tag pair produces
 * AbstractMarkupDataMessage<ITagPair>, so subscribers can select by element kind.
 */
using System.Collections.Generic;

using Garletor.FileTypeSupport.Filters.Photoshop.Messaging;
using Garletor.FileTypeSupport.Filters.Photoshop.Messaging.MessageBus;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Photoshop.Writer
{
    /// <summary>
    /// Visits markup data and publishes events for each one.
    /// </summary>
    internal class MarkupDataEventsPublisher : IMarkupDataExtendedVisitor
    {
        private readonly IMessageBus _messageBus;

        public MarkupDataEventsPublisher(IMessageBus messageBus)
        {
            _messageBus = messageBus;
        }

        #region IMarkupDataExtendedVisitor Members
        /// <summary>
        /// Only these three leaf handlers are virtual, so a subclass can change how they are
        /// published. A tag pair's own children are not visited here.
        /// </summary>
        public virtual void VisitTagPair(ITagPair tagPair)
        {
            PublishAbstractMarkupDataMessage(tagPair);
        }

        public virtual void VisitPlaceholderTag(IPlaceholderTag placeholderTag)
        {
            PublishAbstractMarkupDataMessage(placeholderTag);
        }

        public virtual void VisitText(IText text)
        {
            PublishAbstractMarkupDataMessage(text);
        }

        public void VisitSegment(ISegment segment)
        {
            VisitChildren(segment);
        }

        public void VisitLocationMarker(ILocationMarker location)
        {
            // Do nothing
        }

        public void VisitCommentMarker(ICommentMarker commentMarker)
        {
            // Do nothing
        }

        public void VisitOtherMarker(IOtherMarker marker)
        {
            PublishAbstractMarkupDataMessage(marker);
        }

        public void VisitLockedContent(ILockedContent lockedContent)
        {
            VisitChildren(lockedContent.Content);
        }

        public void VisitRevisionMarker(IRevisionMarker revisionMarker)
        {
            // Deleted and feedback-deleted revisions are skipped together with all their children,
            // so their text never reaches subscribers. Every other revision type is walked like
            // plain content.
            if (revisionMarker.Properties.RevisionType == RevisionType.Delete ||
                revisionMarker.Properties.RevisionType == RevisionType.FeedbackDeleted)
                return; //in the preview we don't need the deleted content
            VisitChildren(revisionMarker);
        }
	#endregion

        /// <summary>
        /// Public, so a caller can start the traversal from any container. Children are visited in
        /// enumeration order, which sets the order in which messages are published.
        /// </summary>
        public void VisitChildren(IEnumerable<IAbstractMarkupData> container)
        {
            foreach (var abstractMarkupDataContainer in container)
            {
                abstractMarkupDataContainer.AcceptVisitor(this);
            }
        }

        private void PublishAbstractMarkupDataMessage<T>(T element) where T : IAbstractMarkupData
        {
            var message = new AbstractMarkupDataMessage<T>(element);
            _messageBus.Publish(message);
        }
    }
}

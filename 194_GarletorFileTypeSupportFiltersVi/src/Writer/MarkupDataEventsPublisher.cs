using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.Visio.Messaging;
using Garletor.FileTypeSupport.Filters.Visio.Messaging.MessageBus;
using Garletor.FileTypeSupport.Filters.Visio.Services.Writer.Comments;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Visio.Writer
{
    /// <summary>
    /// Visits the translated content of a paragraph of shape text and publishes a message for each text,
    /// placeholder and other marker, in their order, so that the writer's consumers append them to the shape's text.
    /// Tag pairs, segments, locked content and revisions publish what they hold (deleted text is left out); comment
    /// markers hand their comments to the comments processor.
    /// </summary>
    internal class MarkupDataEventsPublisher : IMarkupDataExtendedVisitor
    {
        private readonly IMessageBus _messageBus;
        private readonly CommentsProcessor _commentsProcessor;

        public MarkupDataEventsPublisher(IMessageBus messageBus, CommentsProcessor commentsProcessor)
        {
            _messageBus = messageBus;
            _commentsProcessor = commentsProcessor;
        }

        public void VisitTagPair(ITagPair tagPair)
        {
            VisitChildren(tagPair);
        }

        public void VisitPlaceholderTag(IPlaceholderTag tag)
        {
            Publish(tag);
        }

        public void VisitText(IText text)
        {
            Publish(text);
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
            _commentsProcessor.ProcessCommentMarker(commentMarker);
            VisitChildren(commentMarker);
        }

        public void VisitOtherMarker(IOtherMarker marker)
        {
            Publish(marker);
            VisitChildren(marker);
        }

        public void VisitLockedContent(ILockedContent lockedContent)
        {
            VisitChildren(lockedContent.Content);
        }

        public void VisitRevisionMarker(IRevisionMarker revisionMarker)
        {
            if (revisionMarker.Properties.RevisionType == RevisionType.Delete ||
                revisionMarker.Properties.RevisionType == RevisionType.FeedbackDeleted)
            {
                return;
            }

            VisitChildren(revisionMarker);
        }

        public void VisitChildren(IEnumerable<IAbstractMarkupData> container)
        {
            foreach (var child in container)
            {
                child.AcceptVisitor(this);
            }
        }

        private void Publish<T>(T element) where T : IAbstractMarkupData
        {
            _messageBus.Publish(new AbstractMarkupDataMessage<T>(element));
        }
    }
}

using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.Markdown.Contexts.Writer;
using Garletor.FileTypeSupport.Filters.Markdown.Messaging;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Markdown.Writer
{
    /// <summary>
    /// Walks the content of a paragraph and publishes its texts, tag pairs and placeholders on the bus for the
    /// writer's consumers; segments, comment and other markers, locked content and kept revisions are walked through.
    /// Deleted content is left out.
    /// </summary>
    internal class MarkupDataEventsPublisher : IMarkupDataExtendedVisitor
    {
        private readonly IMessageBus _messageBus;
        private readonly CharacterEscapingContext _characterEscapingContext;

        public MarkupDataEventsPublisher(IMessageBus messageBus, CharacterEscapingContext characterEscapingContext)
        {
            _messageBus = messageBus;
            _characterEscapingContext = characterEscapingContext;
        }

        public void VisitTagPair(ITagPair tagPair)
        {
            _messageBus.Publish<ITagPair>(tagPair);
        }

        public void VisitPlaceholderTag(IPlaceholderTag tag)
        {
            _messageBus.Publish<IPlaceholderTag>(tag);
        }

        public void VisitText(IText text)
        {
            _messageBus.Publish<IText>(text);
        }

        public void VisitSegment(ISegment segment)
        {
            // What is escaped throughout a segment is decided again for each segment.
            _characterEscapingContext.SegmentSpecific.Reset();
            VisitChildren(segment);
        }

        public void VisitLocationMarker(ILocationMarker location)
        {
        }

        public void VisitCommentMarker(ICommentMarker commentMarker)
        {
            VisitChildren(commentMarker);
        }

        public void VisitOtherMarker(IOtherMarker marker)
        {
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
            foreach (var item in container)
            {
                item.AcceptVisitor(this);
            }
        }
    }
}

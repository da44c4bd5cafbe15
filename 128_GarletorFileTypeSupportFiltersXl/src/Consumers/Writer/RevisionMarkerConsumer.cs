/*
 * Writes the content of revision markers by visiting their children through the markup-data events
 * publisher. Markers whose revision type is FeedbackAdded or Delete are skipped, so nothing inside
 * them is visited or written by this consumer. Every other revision type passes its children on to
 * be written.
 */
using Garletor.FileTypeSupport.Filters.Xliff2.Messaging;
using Garletor.FileTypeSupport.Filters.Xliff2.Writer;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Xliff2.Consumers.Writer
{
    internal class RevisionMarkerConsumer : Consumer<AbstractMarkupDataMessage<IRevisionMarker>>
    {
        private readonly IMarkupDataEventsPublisher _markupDataEventsPublisher;

        public RevisionMarkerConsumer(IMarkupDataEventsPublisher markupDataEventsPublisher)
        {
            _markupDataEventsPublisher = markupDataEventsPublisher;
        }

        protected override void Consume(AbstractMarkupDataMessage<IRevisionMarker> message)
        {
            var element = message.Element;
            var markerType = element.Properties.RevisionType;

            // The early return skips the whole subtree, including any nested tags or markers
            // inside the revision.
            if (markerType == RevisionType.FeedbackAdded || markerType == RevisionType.Delete)
                return;

            _markupDataEventsPublisher.VisitChildren(element);
        }
    }
}

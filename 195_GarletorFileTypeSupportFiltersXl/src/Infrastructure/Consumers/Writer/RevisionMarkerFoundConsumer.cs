/*
 * Filters the revision markers met while writing. Markers of type Delete or FeedbackDeleted are
 * dropped, so their content raises no markup events, while every other revision type has its
 * content passed to the markup events publisher.
 */
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.WriterMessages;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.Consumers.Writer
{
    internal class RevisionMarkerFoundConsumer : IConsume<RevisionMarkerFound>
    {
        private readonly MarkupDataEventsPublisher _eventsPublisher;

        public RevisionMarkerFoundConsumer(MarkupDataEventsPublisher eventsPublisher)
        {
            _eventsPublisher = eventsPublisher;
        }


        public void Consume(RevisionMarkerFound message)
        {
            var revisionMarker = message.RevisionMarker;
            switch (revisionMarker.Properties.RevisionType)
            {
                // Falling through to break without publishing is what discards the deleted
                // content.
                case RevisionType.Delete:
                case RevisionType.FeedbackDeleted:
                    break;
                default:
                    _eventsPublisher.PublishEventsFrom(revisionMarker);
                    break;
            }
        }
    }
}

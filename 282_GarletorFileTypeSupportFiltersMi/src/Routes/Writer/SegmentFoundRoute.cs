/*
 * Forwards each found segment to the markup-data publisher and silently skips messages that carry
 * no segment.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.Messages;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Writer
{
    internal class SegmentFoundRoute
    {
        private readonly MarkupDataEventsPublisherService _publisher;
        public SegmentFoundRoute(MarkupDataEventsPublisherService publisher)
        {
            _publisher = publisher;
        }

        public void Handle(SegmentFound segmentFound)
        {
            if (segmentFound.Segment == null)
            {
                return;
            }

            _publisher.PublishEventsFrom(segmentFound.Segment);
        }
    }
}

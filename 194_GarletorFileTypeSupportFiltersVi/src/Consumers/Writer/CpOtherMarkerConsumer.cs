/*
 * Turns each other-marker met during writing into character properties on the shape being written,
 * using the marker type as a numeric value.
 */
using System.Globalization;
using Garletor.FileTypeSupport.Filters.Visio.Messaging;
using Garletor.FileTypeSupport.Filters.Visio.Services.Writer;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Visio.Consumers.Writer
{
    internal class CpOtherMarkerConsumer : Consumer<AbstractMarkupDataMessage<IOtherMarker>>
    {
        private readonly ShapeWriterService _shapeWriterService;

        public CpOtherMarkerConsumer(ShapeWriterService shapeWriterService)
        {
            _shapeWriterService = shapeWriterService;
        }

        protected override void Consume(AbstractMarkupDataMessage<IOtherMarker> message)
        {
            var markerType = message.Element.MarkerType;
            // MarkerType must be an integer in invariant form, e.g. "3" gives 3; any other text
            // makes int.Parse throw.
            var value = int.Parse(markerType, NumberStyles.Integer, CultureInfo.InvariantCulture);

            _shapeWriterService.AddCharacterProperties(value);
        }
    }
}

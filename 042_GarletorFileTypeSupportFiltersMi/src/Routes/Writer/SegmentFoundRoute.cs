/*
 * When a segment is found during writing, records its id as the current segment id in the shared
 * writer context. It then has a freshly resolved markup visitor publish events from that segment.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Messages;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Writer
{
    internal class SegmentFoundRoute : IRoute<SegmentFound>
    {
        private readonly DocxWriterContext _docxWriterContext;
        private readonly Core.Infrastructure.Container _container;

        public SegmentFoundRoute(DocxWriterContext docxWriterContext, global::Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Container container)
        {
            _docxWriterContext = docxWriterContext;
            _container = container;
        }

        public bool CanHandle(SegmentFound segmentFound)
        {
            return segmentFound.Segment != null;
        }

        public void Handle(SegmentFound segmentFound)
        {
            // Repeats the CanHandle null check, so calling Handle directly with no segment does
            // nothing.
            if (segmentFound.Segment == null)
            {
                return;
            }

            // The id is stored before the visitor runs, so anything the visitor triggers sees this
            // segment's id rather than the previous one.
            _docxWriterContext.CurrentSegementId = segmentFound.Segment.Properties.Id.ToString();
            // The visitor is resolved from the container on each call rather than kept in a field.
            var markupDataExtendedVisitor = _container.Resolve<IMarkupDataExtendedVisitor>();
            markupDataExtendedVisitor.PublishEventsFrom(segmentFound.Segment);
        }
    }
}

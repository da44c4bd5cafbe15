/*
 * Links a drawing to a timeline. When a timeslicer element gives a timeline name, a timeline with
 * that name is prepared in TimelineParserContext and handed to the DrawingContext.
 */
using System;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Drawings;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.PivotTables.Timelines
{
    internal class DrawingToTimelineReferenceRoute : IRoute<Entity>
    {
        private readonly TimelineParserContext _timelineContext;
        private readonly DrawingContext _drawingContext;

        public DrawingToTimelineReferenceRoute(TimelineParserContext timelineContext,
                                               DrawingContext drawingContext)
        {
            _timelineContext = timelineContext;
            _drawingContext = drawingContext;
        }

        public bool CanHandle(Entity entity)
        {
            // Only the element name is checked, so both the opening and closing timeslicer tags
            // pass; unlike the other routes here, end tags are not filtered out.
            if(!entity.LocalNameIs("timeslicer"))
            {
                return false;
            }

            return true;
        }

        public void Handle(Entity entity)
        {
            var name = entity.GetAttributeValueOrEmpty("name");

            // Without a name, no timeline is prepared and SetTimeline is not called.
            if(String.IsNullOrEmpty(name))
            {
                return;
            }

            var timeline = _timelineContext.PrepareTimeline(name);

            _drawingContext.SetTimeline(timeline);
        }
    }
}

/*
 * Collects translated paragraph units that belong to slide layouts. A unit qualifies when its
 * default context carries the slide-layout relative-path metadata key. Handle then queues the unit
 * in the shared drawing-text writer context and marks the slide-layouts context as having received
 * such units, state that other writers can read later.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.SlideLayouts;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Messages;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Drawings;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.SlideLayouts
{
    internal class SlideLayoutParagraphUnitRoute : IRoute<ParagraphUnitFound>
    {
        private readonly DrawingTextWriterContext _drawingTextWriterContext;
        private readonly SlideLayoutsWriterContext _slideLayoutsWriterContext;

        public SlideLayoutParagraphUnitRoute(DrawingTextWriterContext drawingTextWriterContext, SlideLayoutsWriterContext slideLayoutsWriterContext)
        {
            _drawingTextWriterContext = drawingTextWriterContext;
            _slideLayoutsWriterContext = slideLayoutsWriterContext;
        }

        /// <summary>
        /// A unit without the slide-layout relative-path key in its default context metadata
        /// returns false and is not handled by this route.
        /// </summary>
        public bool CanHandle(ParagraphUnitFound paragraphUnitFound)
        {
            var paragraphUnit = paragraphUnitFound.ParagraphUnit;
            if (!paragraphUnit.DefaultContextContainsMetadata(SlideLayoutConstants.SlideLayoutRelativePathMetaKey))
            {
                return false;
            }
            return true;
        }

        public void Handle(ParagraphUnitFound paragraphUnitFound)
        {
            var paragraphUnit = paragraphUnitFound.ParagraphUnit;

            // The unit is stored together with the SlideLayoutRelativePath name. The flag below
            // only ever moves from false to true here, so each further unit just sets it to true
            // again.
            _drawingTextWriterContext.Add(paragraphUnit, "SlideLayoutRelativePath");
            _slideLayoutsWriterContext.FoundSlideLayoutParagraphUnits = true;
        }
    }
}

/*
 * Recognises paragraph units whose default context carries "ChartFile" metadata and queues them
 * for writing back into chart files. Handle adds the unit to the shared DrawingTextWriterContext
 * under that same key. It also sets FoundChartParagraphUnits, which ChartsWriter checks before it
 * writes any chart file.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Messages;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Drawings;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Charts
{
    internal class ChartParagraphUnitRoute : IRoute<ParagraphUnitFound>
    {
        private readonly DrawingTextWriterContext _drawingTextWriterContext;
        private readonly ChartsWriterContext _chartsWriterContext;

        public ChartParagraphUnitRoute(DrawingTextWriterContext drawingWriterContext, ChartsWriterContext chartsWriterContext)
        {
            _drawingTextWriterContext = drawingWriterContext;
            _chartsWriterContext = chartsWriterContext;
        }

        public bool CanHandle(ParagraphUnitFound paragraphUnitFound)
        {
            var paragraphUnit = paragraphUnitFound.ParagraphUnit;
            // A unit without "ChartFile" metadata in its default context is not handled by this
            // route.
            if (!paragraphUnit.DefaultContextContainsMetadata("ChartFile"))
            {
                return false;
            }

            return true;
        }

        public void Handle(ParagraphUnitFound paragraphUnitFound)
        {
            var paragraphUnit = paragraphUnitFound.ParagraphUnit;
            _drawingTextWriterContext.Add(paragraphUnit, "ChartFile");

            // Set on every match and never cleared here, so one matching unit is enough for
            // ChartsWriter to write chart files.
            _chartsWriterContext.FoundChartParagraphUnits = true;
        }
    }
}

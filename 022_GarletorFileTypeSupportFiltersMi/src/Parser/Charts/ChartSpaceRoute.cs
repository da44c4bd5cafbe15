/*
 * Brackets the collection of each chart in ChartsContext. A chartSpace start tag resets the
 * collected text lists and user shapes, and the matching end tag builds a Chart from them and
 * passes it to DrawingContext.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Drawings;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Charts
{
    internal class ChartSpaceRoute : IRoute<Entity>
    {
        private readonly ChartsContext _chartsContext;
        private readonly DrawingContext _drawingContext;

        public ChartSpaceRoute(ChartsContext chartsContext, DrawingContext drawingContext)
        {
            _chartsContext = chartsContext;
            _drawingContext = drawingContext;
        }

        public bool CanHandle(Entity entity)
        {
            if (!entity.LocalNameIs("chartSpace"))
                return false;

            return true;
        }

        public void Handle(Entity entity)
        {
            if (entity.IsStartTag())
            {
                _chartsContext.PrepareNewChart();
            }
            else if (entity.IsEndTag())
            {
                // The chart is built at the end tag, so it holds everything stored since the start
                // tag.
                var chart = _chartsContext.BuildChart();
                _drawingContext.SetChart(chart);
            }
        }
    }
}

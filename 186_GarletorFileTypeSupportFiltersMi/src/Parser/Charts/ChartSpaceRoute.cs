/*
 * Ties the life of a chart to its "chartSpace" element. The opening tag makes the charts context
 * prepare a new chart. The matching closing tag builds that chart and hands it to the drawing
 * context.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Charts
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
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Entities that are neither a start tag nor an end tag fall through both branches and
        /// change nothing.
        /// </summary>
        public void Handle(Entity entity)
        {
            if(entity.IsStartTag())
            {
                _chartsContext.PrepareNewChart();
            }
            else if(entity.IsEndTag())
            {
                // Whatever the charts context gathered between the opening and closing tags goes
                // into the chart it builds here.
                var chart = _chartsContext.BuildChart();

                _drawingContext.SetChart(chart);
            }
        }
    }
}

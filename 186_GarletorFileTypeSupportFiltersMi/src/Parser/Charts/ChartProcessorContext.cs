/*
 * Holds chart parsing state: the chart being built, and whether the title being read belongs to
 * the chart or to an axis.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Charts;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Charts
{
    class ChartProcessorContext
    {      
        public Chart CurrentChart { get; set;}      
        /// <summary>
        /// Only the two methods below change this value.
        /// </summary>
        public ChartTitleType CurrentChartTitleType { get; private set; }

        public void SetActiveChartTitle()
        {
            CurrentChartTitleType = ChartTitleType.Chart;
        }

        public void SetActiveAxisTitle()
        {
            CurrentChartTitleType = ChartTitleType.Axis;
        }
    }
}

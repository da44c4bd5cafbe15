/*
 * Holds chart parsing state: the relative path of the chart file being parsed, its title type, and
 * the chart files already processed.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Charts;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.DrawingML
{
    internal class ChartsParserContext
    {
        public string ChartFileRelativePath { get; set; }

        public ChartTitleType ChartTitleType { get; set; }

        public List<string> ProcessedChartFiles = new List<string>();
    }
}

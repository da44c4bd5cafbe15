/*
 * Shared holder for the chart that ChartProcessor sets before publishing its text.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid.Illustrations;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid.Processors
{
    internal class ChartProcessorContext
    {
        public Chart CurrentChart { get; set; }
    }
}

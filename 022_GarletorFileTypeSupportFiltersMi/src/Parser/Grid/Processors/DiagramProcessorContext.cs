/*
 * Shared holder for the diagram that DiagramProcessor sets and DiagramPointHyperlinksProcessor
 * reads its file name from.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid.Illustrations;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid.Processors
{
    internal class DiagramProcessorContext
    {
        public Diagram CurrentlyProcessedDiagram { get; set; }
    }
}

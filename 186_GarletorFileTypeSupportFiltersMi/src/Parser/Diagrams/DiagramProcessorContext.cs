/*
 * Carries one piece of state: the diagram point being processed.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Diagrams
{
	internal class DiagramProcessorContext
	{
		public DiagramPoint CurrentlyProcessedDiagramPoint { get; set; }
	}
}

/*
 * An immutable, typed link between two diagram points. An endpoint is null when its model id
 * matched no point already added.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Diagrams
{
	internal class DiagramPointConnection
	{
		public string Type { get; private set; }
		public DiagramPoint Source { get; private set; }
		public DiagramPoint Destination { get; private set; }

		public DiagramPointConnection(string type, DiagramPoint source, DiagramPoint destination)
		{
			Type = type;
			Source = source;
			Destination = destination;
		}
	}
}

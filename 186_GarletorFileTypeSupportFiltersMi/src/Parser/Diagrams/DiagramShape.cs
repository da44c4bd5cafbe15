/*
 * Position and size of one diagram shape, linked to a point through its model id. The four values
 * stay zero until routes set them.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Diagrams
{
	internal class DiagramShape
	{
		public long OffsetX { get; set; }
		public long OffsetY { get; set; }
		public long Width { get; set; }
		public long Height { get; set; }

		public string DiagramPointId { get; private set; }

		public DiagramShape(string modelId)
		{
			DiagramPointId = modelId;
		}
	}
}

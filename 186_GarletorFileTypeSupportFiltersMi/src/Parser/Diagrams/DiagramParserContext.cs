/*
 * Holds the parsing state shared by the diagram routes: the diagram being filled, the point
 * currently open and the current shape. Each point is appended to the current diagram when
 * created. Connections look up their endpoints by model id among points already added.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Diagrams
{
	using System.Linq;

	using Core.Illustrations;
	using Drawings;

	internal class DiagramParserContext
	{
		public Diagram CurrentDiagram { get; set; }
		public DiagramPoint DiagramPoint { get; set; }
		public DiagramShape DiagramShape { get; private set; }

		public void CreateDiagramPoint(string modelId)
		{
			DiagramPoint = new DiagramPoint()
			{
				ModelId = modelId,
				Type = IllustrationType.DiagramPoint
			};
			// CurrentDiagram must be set before any point is created.
			CurrentDiagram.Points.Add(DiagramPoint);
		}

		public void CreateShape(string modelId)
		{
			DiagramShape = new DiagramShape(modelId);
		}

		public void AddDiagramPointConnection(string type, string sourceModelId, string destinationModelId)
		{
			// An id with no matching point gives null, and duplicate ids resolve to the first
			// point added. The connection is added even when an endpoint is null.
			var sourceDiagramPoint = CurrentDiagram.Points.FirstOrDefault(p => p.ModelId == sourceModelId);
			var destinationDiagramPoint = CurrentDiagram.Points.FirstOrDefault(p => p.ModelId == destinationModelId);

			var connection = new DiagramPointConnection(type, sourceDiagramPoint, destinationDiagramPoint);

			CurrentDiagram.Connections.Add(connection);
		}

		public DiagramPoint GetSourceOfPresentation(string presentationModelId)
		{
			// Returns the source of the first presOf or presParOf connection whose destination has
			// the given id, or null if there is none. For example, presOf from A to B makes the
			// call for B return A.
			return CurrentDiagram.Connections
				.Where(c => (c.Type == "presOf" || c.Type == "presParOf") && c.Destination.ModelId == presentationModelId)
				.Select(c => c.Source)
				.FirstOrDefault();
		}

		public void AddHyperlinkInsideTextBody(IllustrationHyperlink hyperlink)
		{
			// Both hyperlink methods write to the currently open point, so one must exist.
			DiagramPoint.HyperlinksInsideTextBody.Add(hyperlink);
		}

		public void SetHyperlinkOverIllustration(IllustrationHyperlink hyperlink)
		{
			DiagramPoint.HyperlinkOverIllustration = hyperlink;
		}
	}
}

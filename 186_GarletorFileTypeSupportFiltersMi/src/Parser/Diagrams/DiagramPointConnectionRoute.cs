/*
 * For each opening cxn element, reads the type, srcId and destId attributes and records a
 * connection between the matching points.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Diagrams
{
	using Core.Infrastructure.MarkupReader;
	using Core.Routes;

	internal class DiagramPointConnectionRoute : IRoute<Entity>
	{
		private readonly DiagramParserContext _diagramParserContext;

		public DiagramPointConnectionRoute(DiagramParserContext diagramParserContext)
		{
			_diagramParserContext = diagramParserContext;
		}

		public bool CanHandle(Entity entity)
		{
			if (!entity.LocalNameIs("cxn") || entity.IsEndTag())
			{
				return false;
			}
			return true;
		}

		public void Handle(Entity entity)
		{
			string type = entity.GetAttributeValue("type");
			string sourceModelId = entity.GetAttributeValue("srcId");
			string destinationModelId = entity.GetAttributeValue("destId");

			// Endpoints are resolved at this moment. A point that appears later than this cxn is
			// not linked, and the connection holds null for it.
			_diagramParserContext.AddDiagramPointConnection(type, sourceModelId, destinationModelId);
		}
	}
}

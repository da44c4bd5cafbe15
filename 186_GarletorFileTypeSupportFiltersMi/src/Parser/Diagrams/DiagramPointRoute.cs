/*
 * Opens and closes the current diagram point in the parser context as dgm:pt elements start and
 * end.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Diagrams
{
	using Core.Infrastructure.MarkupReader;
	using Core.Routes;

	internal class DiagramPointRoute : IRoute<Entity>
	{
		private readonly DiagramParserContext _diagramParserContext;

		public DiagramPointRoute(DiagramParserContext diagramParserContext)
		{
			_diagramParserContext = diagramParserContext;
		}

		public bool CanHandle(Entity entity)
		{
			if (entity.Name != "dgm:pt")
			{
				return false;
			}
			return true;
		}

		public void Handle(Entity entity)
		{
			// A start tag creates a point from its modelId attribute and appends it to the current
			// diagram. An end tag sets the current point to null, so it is no longer current. Any
			// other kind of entity changes nothing.
			if (entity.IsStartTag())
			{
				PrepareNewDiagramPoint(entity);
			}
			else if (entity.IsEndTag())
			{
				_diagramParserContext.DiagramPoint = null;
			}
		}

		private void PrepareNewDiagramPoint(Entity entity)
		{
			string modelId = entity.GetAttributeValue("modelId");

			_diagramParserContext.CreateDiagramPoint(modelId);
		}
	}
}

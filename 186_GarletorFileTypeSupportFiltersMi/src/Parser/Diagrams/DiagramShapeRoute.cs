/*
 * For each element whose local name is sp, creates a shape in the shared DiagramParserContext,
 * keyed by the element's modelId attribute.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Diagrams
{
	internal class DiagramShapeRoute: IRoute<Entity>
	{
		private readonly DiagramParserContext _diagramParserContext;

		public DiagramShapeRoute(DiagramParserContext diagramParserContext)
		{
			_diagramParserContext = diagramParserContext;
		}

		public bool CanHandle(Entity entity)
		{
			if (!entity.LocalNameIs("sp"))
			{
				return false;
			}
			return true;
		}

		public void Handle(Entity entity)
		{
			// DrawingDispatchConfiguration lists this route ahead of DiagramShapeDispatchRoute,
			// which matches the same elements.
			var modelId = entity.GetAttributeValue("modelId");
			_diagramParserContext.CreateShape(modelId);
		}
	}
}

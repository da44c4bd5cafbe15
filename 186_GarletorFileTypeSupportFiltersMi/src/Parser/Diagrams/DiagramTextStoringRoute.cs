/*
 * Adds each dgm:t entity to the text body of the diagram point held by the shared
 * DiagramParserContext.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Diagrams
{
	internal class DiagramTextStoringRoute : IRoute<Entity>
	{
		private readonly DiagramParserContext _diagramParserContext;
		public DiagramTextStoringRoute(DiagramParserContext diagramParserContext)
		{
			_diagramParserContext = diagramParserContext;
		}

		public bool CanHandle(Entity entity)
		{
			if(entity.Name != "dgm:t")
			{
				return false;
			}
			return true;
		}

		public void Handle(Entity entity)
		{
			// The entity goes to whichever point the context holds right now, so that point must
			// be set before its text arrives. Start and end tags are both added.
			_diagramParserContext.DiagramPoint.TextBody.Add(entity);
		}
	}
}

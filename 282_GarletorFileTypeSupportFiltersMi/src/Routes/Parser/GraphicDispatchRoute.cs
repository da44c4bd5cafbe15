/*
 * Reacts only to entities named a:graphic. For those, it marks the entity as handled in the parser
 * context. It then passes the entity's type and the graphic dispatch configuration to the active
 * dispatch service.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser
{
	internal class GraphicDispatchRoute
	{
		private readonly DocxParserProcessingContext _context;
		private readonly ActiveDispatchRoutesService _activeDispatch;
		private readonly GraphicDispatchConfiguration _graphicDispatchConfiguration;

		public GraphicDispatchRoute(DocxParserProcessingContext context, ActiveDispatchRoutesService activeDispatch, GraphicDispatchConfiguration graphicDispatchConfiguration)
		{
			_context = context;
			_activeDispatch = activeDispatch;
			_graphicDispatchConfiguration = graphicDispatchConfiguration;
		}

		public void Handle(Entity entity)
		{
			// Exact string equality, so a:graphicData does not match here; that element has its
			// own dispatch route.
			if (entity.Name != "a:graphic")
			{
				return;
			}
			
			_context.SetEntityHandled();
			_activeDispatch.Process(entity.EntityType, _graphicDispatchConfiguration);
		}
	}
}

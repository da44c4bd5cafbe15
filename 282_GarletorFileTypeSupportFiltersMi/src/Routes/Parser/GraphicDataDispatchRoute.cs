/*
 * Reacts only to entities named a:graphicData. For those, it marks the current entity as handled
 * in the shared parser context. It then gives the entity's type and the graphic-data dispatch
 * configuration to the active dispatch service. Any other name returns at once and leaves the
 * context unchanged.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser
{
	internal class GraphicDataDispatchRoute
	{
		private readonly DocxParserProcessingContext _docxParserContext;
		private readonly ActiveDispatchRoutesService _activeDispatch;
		private readonly GraphicDataDispatchConfiguration _graphicDataDispatchConfiguration;

		public GraphicDataDispatchRoute(DocxParserProcessingContext docxParserContext, ActiveDispatchRoutesService activeDispatch, GraphicDataDispatchConfiguration graphicDataDispatchConfiguration)
		{
			_docxParserContext = docxParserContext;
			_activeDispatch = activeDispatch;
			_graphicDataDispatchConfiguration = graphicDataDispatchConfiguration;
		}

		public void Handle(Entity entity)
		{
			if (entity.Name != "a:graphicData")
			{
				return;
			}
			
			// The handled flag is set before Process runs, so it is already set while the dispatch
			// service works with this configuration.
			_docxParserContext.SetEntityHandled();
			_activeDispatch.Process(entity.EntityType, _graphicDataDispatchConfiguration);
		}
	}
}

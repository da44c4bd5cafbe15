/*
 * Matches wp:docPr entities, marks each one handled on the shared DocxParserContext, and hands its
 * tag kind to ActiveDispatchRoutesService together with the document-properties dispatch
 * configuration.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser
{
	internal class DocPropertiesDispatchRoute : IRoute<Entity>
	{
		private readonly DocxParserContext _context;
		private readonly ActiveDispatchRoutesService _activeDispatch;
		private readonly DocPropertiesDispatchConfiguration _docPropertiesDispatchConfiguration;

		public DocPropertiesDispatchRoute(
			DocxParserContext context,
			ActiveDispatchRoutesService activeDispatch,
			DocPropertiesDispatchConfiguration docPropertiesDispatchConfiguration)
		{
			_context = context;
			_activeDispatch = activeDispatch;
			_docPropertiesDispatchConfiguration = docPropertiesDispatchConfiguration;
		}

		public bool CanHandle(Entity entity)
		{
			return entity.Name == "wp:docPr";
		}

		public void Handle(Entity entity)
		{
			// The entity is marked handled before the dispatch call, so whatever the dispatch does
			// sees it as handled.
			_context.SetEntityHandled();

			// Only the entity's tag kind goes to the service along with the configuration, and the
			// entity object itself is not passed.
			_activeDispatch.Process(entity.EntityType, _docPropertiesDispatchConfiguration);
		}
	}
}

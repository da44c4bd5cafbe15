/*
 * Matches w:endnote entities, dispatches each one's tag kind through the endnote dispatch
 * configuration, and then marks it handled on the shared DocxParserContext.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser
{
	internal class EndnoteDispatchRoute : IRoute<Entity>
	{
		private readonly DocxParserContext _context;
		private readonly ActiveDispatchRoutesService _activeDispatch;
		private readonly EndnoteDispatchConfiguration _configuration;

		public EndnoteDispatchRoute(
			DocxParserContext context,
			ActiveDispatchRoutesService activeDispatch,
			EndnoteDispatchConfiguration configuration)
		{
			_context = context;
			_activeDispatch = activeDispatch;
			_configuration = configuration;
		}

		public bool CanHandle(Entity entity)
		{
			return entity.Name == "w:endnote";
		}

		public void Handle(Entity endnote)
		{
			// The dispatch runs before the entity is marked handled, which is the reverse of the
			// docPr and drawing dispatch routes. Code reached through the dispatch therefore runs
			// while the entity is not yet marked handled.
			_activeDispatch.Process(endnote.EntityType, _configuration);

			_context.SetEntityHandled();
		}
	}
}

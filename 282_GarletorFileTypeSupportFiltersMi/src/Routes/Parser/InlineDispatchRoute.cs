/*
 * Reacts only to entities named wp:inline. For those, it marks the entity as handled and gives the
 * entity's type and the inline dispatch configuration to the active dispatch service.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser
{
	internal class InlineDispatchRoute
	{
		private readonly DocxParserProcessingContext _context;
		private readonly ActiveDispatchRoutesService _activeDispatch;
		private readonly InlineDispatchConfiguration _inlineDispatchConfiguration;

		public InlineDispatchRoute(DocxParserProcessingContext context, ActiveDispatchRoutesService activeDispatch, InlineDispatchConfiguration inlineDispatchConfiguration)
		{
			_context = context;
			_activeDispatch = activeDispatch;
			_inlineDispatchConfiguration = inlineDispatchConfiguration;
		}

		public void Handle(Entity entity)
		{
			// Exact, case-sensitive equality; any other element name leaves both the context and
			// the dispatch service untouched.
			if (entity.Name != "wp:inline")
			{
				return;
			}
			
			_context.SetEntityHandled();
			_activeDispatch.Process(entity.EntityType, _inlineDispatchConfiguration);
		}
	}
}

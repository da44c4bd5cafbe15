/*
 * Marks a wp:anchor entity handled and passes its entity type to the active-dispatch service with
 * the anchor dispatch configuration.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser
{
	internal class AnchorDispatchRoute : IRoute<Entity>
	{
		private readonly DocxParserContext _context;
		private readonly ActiveDispatchRoutesService _activeDispatch;
		private readonly AnchorDispatchConfiguration _anchorDispatchConfiguration;

		public AnchorDispatchRoute(
			DocxParserContext context,
			ActiveDispatchRoutesService activeDispatch,
			AnchorDispatchConfiguration anchorDispatchConfiguration)
		{
			_context = context;
			_activeDispatch = activeDispatch;
			_anchorDispatchConfiguration = anchorDispatchConfiguration;
		}

		public bool CanHandle(Entity entity)
		{
			// This is a name-only match, so the opening and closing anchor tags both reach Handle,
			// each dispatching with its own EntityType.
			return entity.Name == "wp:anchor";
		}

		public void Handle(Entity entity)
		{
			// Marking comes before dispatch, and no condition or scope check applies, so every
			// wp:anchor offered to this route is taken.
			_context.SetEntityHandled();
			_activeDispatch.Process(entity.EntityType, _anchorDispatchConfiguration);
		}
	}
} 

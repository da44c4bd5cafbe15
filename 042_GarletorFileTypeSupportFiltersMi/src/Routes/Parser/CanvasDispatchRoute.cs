/*
 * Marks a wpc:wpc entity handled and passes its entity type to the active-dispatch service with
 * the canvas dispatch configuration.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser
{
	internal class CanvasDispatchRoute : IRoute<Entity>
	{
		private readonly DocxParserContext _context;
		private readonly ActiveDispatchRoutesService _activeDispatch;
		private readonly CanvasDispatchConfiguration _canvasConfiguration;

		public CanvasDispatchRoute(
			DocxParserContext context, 
			ActiveDispatchRoutesService activeDispatch, 
			CanvasDispatchConfiguration canvasConfiguration)
		{
			_context = context;
			_activeDispatch = activeDispatch;
			_canvasConfiguration = canvasConfiguration;
		}

		public bool CanHandle(Entity entity)
		{
			// CanvasRoute matches the same name but only consumes the entity. This route is the
			// one that marks it handled and dispatches.
			return entity.Name == "wpc:wpc";
		}

		public void Handle(Entity entity)
		{
			// No scope or tag-kind check comes before marking, so both the opening and closing
			// wpc:wpc tags are dispatched.
			_context.SetEntityHandled();
			_activeDispatch.Process(entity.EntityType, _canvasConfiguration);
		}
	}
} 

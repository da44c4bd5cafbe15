/*
 * Matches w:drawing entities and marks each one handled on the shared DocxParserContext. It then
 * passes the entity's tag kind and the drawing dispatch configuration to
 * ActiveDispatchRoutesService.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser
{
	internal class DrawingDispatchRoute : IRoute<Entity>
	{
		private readonly DocxParserContext _context;
		private readonly ActiveDispatchRoutesService _activeDispatch;
		private readonly DrawingDispatchConfiguration _drawingDispatchConfiguration;

		public DrawingDispatchRoute(
			DocxParserContext context,
			ActiveDispatchRoutesService activeDispatch,
			DrawingDispatchConfiguration drawingDispatchConfiguration)
		{
			_context = context;
			_activeDispatch = activeDispatch;
			_drawingDispatchConfiguration = drawingDispatchConfiguration;
		}

		public bool CanHandle(Entity entity)
		{
			return entity.Name == "w:drawing";
		}

		public void Handle(Entity entity)
		{
			// Marking happens before dispatch, as in the other dispatch routes that take a
			// DocxParserContext.
			_context.SetEntityHandled();

			_activeDispatch.Process(entity.EntityType, _drawingDispatchConfiguration);
		}
	}
}

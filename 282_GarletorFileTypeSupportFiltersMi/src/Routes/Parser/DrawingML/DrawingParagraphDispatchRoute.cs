/*
 * Claims a:p entities for paragraph dispatch and ignores all other names. It flags a matching
 * entity as handled and passes its type and the paragraph dispatch configuration to the active
 * dispatch service.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.DispatchConfiguration.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser.DrawingML
{
	internal class DrawingParagraphDispatchRoute
	{
		private readonly DocxParserProcessingContext _context;
		private readonly ActiveDispatchRoutesService _activeDispatch;
		private readonly DrawingParagraphDispatchConfiguration _drawingParagraphDispatchConfiguration;

		public DrawingParagraphDispatchRoute(
			DocxParserProcessingContext context,
			ActiveDispatchRoutesService activeDispatch,
			DrawingParagraphDispatchConfiguration drawingParagraphDispatchConfiguration)
		{
			_context = context;
			_activeDispatch = activeDispatch;
			_drawingParagraphDispatchConfiguration = drawingParagraphDispatchConfiguration;
		}

		public void Handle(Entity entity)
		{
			if (entity.Name != "a:p")
			{
				return;
			}

			// DrawingParagraphRoute also reacts to a:p but never sets the handled flag, so this
			// route is the one that sets it for a:p.
			_context.SetEntityHandled();
			_activeDispatch.Process(entity.EntityType, _drawingParagraphDispatchConfiguration);
		}
	}
}

/*
 * Matches every a:p entity, marks it handled, and forwards its tag type to the active-dispatch
 * service together with the drawing paragraph dispatch configuration. DrawingParagraphRoute
 * matches the same name. This route only flags and dispatches, while that route produces output
 * and manages the paragraph container and formatting state.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration.DrawingML;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.DrawingML
{
	internal class DrawingParagraphDispatchRoute : IRoute<Entity>
	{
		private readonly DocxParserContext _docxParserContext;
		private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;
		private readonly DrawingParagraphDispatchConfiguration _drawingParagraphDispatchConfiguration;

		public DrawingParagraphDispatchRoute(DocxParserContext docxParserContext, ActiveDispatchRoutesService activeDispatchRoutesService,
			DrawingParagraphDispatchConfiguration drawingParagraphDispatchConfiguration)
		{
			_docxParserContext = docxParserContext;
			_activeDispatchRoutesService = activeDispatchRoutesService;
			_drawingParagraphDispatchConfiguration = drawingParagraphDispatchConfiguration;
		}

		public bool CanHandle(Entity entity)
		{
			// The check uses only the name, so start, end and empty a:p tags all match.
			return entity.Name == "a:p";
		}

		public void Handle(Entity entity)
		{
			// The handled flag is set before Process applies the configuration for this tag type.
			_docxParserContext.SetEntityHandled();
			_activeDispatchRoutesService.Process(entity.EntityType, _drawingParagraphDispatchConfiguration);
		}
	}
}

/*
 * Routes a drawing shape (dsp:sp) through its own dispatch configuration. Each dsp:sp entity, of
 * any entity type, is marked handled first. Its entity type is then passed with
 * DrawingShapeDispatchConfiguration to ActiveDispatchRoutesService.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration.DrawingML;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.DrawingML
{
	internal class DrawingShapeDispatchRoute : IRoute<Entity>
	{
		private readonly DocxParserContext _docxParserContext;
		private readonly ActiveDispatchRoutesService _activeDispatch;
		private readonly DrawingShapeDispatchConfiguration _drawingShapeDispatchConfiguration;

		public DrawingShapeDispatchRoute(DocxParserContext docxParserContext,
										 ActiveDispatchRoutesService activeDispatch,
										 DrawingShapeDispatchConfiguration drawingShapeDispatchConfiguration)
		{
			_docxParserContext = docxParserContext;
			_activeDispatch = activeDispatch;
			_drawingShapeDispatchConfiguration = drawingShapeDispatchConfiguration;
		}

		public bool CanHandle(Entity entity)
		{
			return entity.Name == "dsp:sp";
		}

		public void Handle(Entity entity)
		{
			_docxParserContext.SetEntityHandled();

			// The service receives only the entity type and the configuration, not the entity
			// itself.
			_activeDispatch.Process(entity.EntityType, _drawingShapeDispatchConfiguration);
		}
	}
}

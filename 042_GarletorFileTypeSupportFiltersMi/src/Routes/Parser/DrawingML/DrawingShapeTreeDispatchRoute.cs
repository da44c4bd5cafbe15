/*
 * Routes a drawing shape tree (dsp:spTree) through its own dispatch configuration. Each dsp:spTree
 * entity, whatever its type, is marked handled first. Its entity type is then passed with
 * DrawingShapeTreeDispatchConfiguration to ActiveDispatchRoutesService.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration.DrawingML;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.DrawingML
{
	internal class DrawingShapeTreeDispatchRoute : IRoute<Entity>
	{
		private readonly DocxParserContext _docxParserContext;
		private readonly ActiveDispatchRoutesService _activeDispatch;
		private readonly DrawingShapeTreeDispatchConfiguration _drawingShapeTreeDispatchConfiguration;

		public DrawingShapeTreeDispatchRoute(DocxParserContext docxParserContext,
											 ActiveDispatchRoutesService activeDispatch,
											 DrawingShapeTreeDispatchConfiguration drawingShapeTreeDispatchConfiguration)
		{
			_docxParserContext = docxParserContext;
			_activeDispatch = activeDispatch;
			_drawingShapeTreeDispatchConfiguration = drawingShapeTreeDispatchConfiguration;
		}

		public bool CanHandle(Entity entity)
		{
			return entity.Name == "dsp:spTree";
		}

		public void Handle(Entity entity)
		{
			_docxParserContext.SetEntityHandled();

			// The service is given the entity type only, not the entity, along with the shape tree
			// configuration.
			_activeDispatch.Process(entity.EntityType, _drawingShapeTreeDispatchConfiguration);
		}
	}
}

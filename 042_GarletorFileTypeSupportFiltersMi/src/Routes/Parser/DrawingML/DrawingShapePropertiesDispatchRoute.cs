/*
 * Routes drawing shape properties (dsp:spPr) through their own dispatch configuration. Each
 * dsp:spPr entity, whether a start, end or empty tag, is marked handled first. Its entity type is
 * then passed with DrawingShapePropertiesDispatchConfiguration to ActiveDispatchRoutesService.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration.DrawingML;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.DrawingML
{
	internal class DrawingShapePropertiesDispatchRoute : IRoute<Entity>
	{
		private readonly DocxParserContext _docxParserContext;
		private readonly ActiveDispatchRoutesService _activeDispatch;
		private readonly DrawingShapePropertiesDispatchConfiguration _drawingShapePropertiesDispatchConfiguration;

		public DrawingShapePropertiesDispatchRoute(DocxParserContext docxParserContext,
												   ActiveDispatchRoutesService activeDispatch,
												   DrawingShapePropertiesDispatchConfiguration drawingShapePropertiesDispatchConfiguration)
		{
			_docxParserContext = docxParserContext;
			_activeDispatch = activeDispatch;
			_drawingShapePropertiesDispatchConfiguration = drawingShapePropertiesDispatchConfiguration;
		}

		public bool CanHandle(Entity entity)
		{
			return entity.Name == "dsp:spPr";
		}

		public void Handle(Entity entity)
		{
			_docxParserContext.SetEntityHandled();

			// Only the entity type reaches the service, so anything it does depends on the tag
			// kind and the configuration alone.
			_activeDispatch.Process(entity.EntityType, _drawingShapePropertiesDispatchConfiguration);
		}
	}
}

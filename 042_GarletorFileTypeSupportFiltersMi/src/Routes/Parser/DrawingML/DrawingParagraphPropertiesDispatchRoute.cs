/*
 * Matches each a:pPr entity, the paragraph properties of DrawingML text. It marks the entity
 * handled in the parser context, then passes the entity's tag type and the paragraph properties
 * dispatch configuration to the active-dispatch service.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration.DrawingML;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.DrawingML
{
	internal class DrawingParagraphPropertiesDispatchRoute : IRoute<Entity>
	{
		private readonly DocxParserContext _context;
		private readonly ActiveDispatchRoutesService _activeDispatch;
		private readonly DrawingParagraphPropertiesDispatchConfiguration _drawingParagraphPropertiesDispatchConfiguration;

		public DrawingParagraphPropertiesDispatchRoute(DocxParserContext context, ActiveDispatchRoutesService activeDispatch,
			DrawingParagraphPropertiesDispatchConfiguration dispatchConfiguration)
		{
			_context = context;
			_activeDispatch = activeDispatch;
			_drawingParagraphPropertiesDispatchConfiguration = dispatchConfiguration;
		}

		public bool CanHandle(Entity entity)
		{
			// Only the name is compared, so start, end and empty a:pPr tags all match.
			return entity.Name == "a:pPr";
		}

		public void Handle(Entity entity)
		{
			// Flagging happens first, so the entity is already handled while Process applies the
			// configuration.
			_context.SetEntityHandled();
			_activeDispatch.Process(entity.EntityType, _drawingParagraphPropertiesDispatchConfiguration);
		}
	}
}

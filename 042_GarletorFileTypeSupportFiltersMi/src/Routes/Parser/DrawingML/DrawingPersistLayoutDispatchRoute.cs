/*
 * Matches each dsp:drawing entity, of any tag type, and marks it handled in the parser context. It
 * then hands the entity's tag type and the persist layout dispatch configuration to the
 * active-dispatch service, which applies that configuration for the given tag type.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration.DrawingML;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.DrawingML
{
	internal class DrawingPersistLayoutDispatchRoute : IRoute<Entity>
	{
		private readonly DocxParserContext _docxParserContext;
		private readonly ActiveDispatchRoutesService _activeDispatch;
		private readonly DrawingPersistLayoutDispatchConfiguration _drawingPersistLayoutDispatchConfiguration;

		public DrawingPersistLayoutDispatchRoute(DocxParserContext docxParserContext, ActiveDispatchRoutesService activeDispatch,
			DrawingPersistLayoutDispatchConfiguration drawingPersistLayoutDispatchConfiguration)
		{
			_docxParserContext = docxParserContext;
			_activeDispatch = activeDispatch;
			_drawingPersistLayoutDispatchConfiguration = drawingPersistLayoutDispatchConfiguration;
		}

		public bool CanHandle(Entity entity)
		{
			// Only the name is compared, so start, end and empty dsp:drawing tags all match.
			return entity.Name == "dsp:drawing";
		}

		public void Handle(Entity entity)
		{
			// The entity is flagged before dispatch, so the flag is set while the configuration is
			// processed.
			_docxParserContext.SetEntityHandled();
			_activeDispatch.Process(entity.EntityType, _drawingPersistLayoutDispatchConfiguration);
		}
	}
}

/*
 * Handles a:br entities of every tag type. It marks each one as handled in the parser context,
 * then passes its tag type and the drawing break dispatch configuration to the active-dispatch
 * service. DrawingBreakRoute also matches a:br, but it accepts only empty and end tags.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration.DrawingML;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.DrawingML
{
	internal class DrawingBreakDispatchRoute : IRoute<Entity>
	{
		private readonly DocxParserContext _docxParserContext;
		private readonly ActiveDispatchRoutesService _activeDispatch;
		private readonly DrawingBreakDispatchConfiguration _drawingBreakDispatchConfiguration;

		public DrawingBreakDispatchRoute(DocxParserContext docxParserContext, ActiveDispatchRoutesService activeDispatch,
			DrawingBreakDispatchConfiguration drawingBreakDispatchConfiguration)
		{
			_docxParserContext = docxParserContext;
			_activeDispatch = activeDispatch;
			_drawingBreakDispatchConfiguration = drawingBreakDispatchConfiguration;
		}

		/// <summary>
		/// This is a name-only check, so start, end and empty a:br tags all match here.
		/// </summary>
		public bool CanHandle(Entity entity)
		{
			return entity.Name == "a:br";
		}

		public void Handle(Entity entity)
		{
			// The entity is flagged first, then the configuration is dispatched by tag type.
			_docxParserContext.SetEntityHandled();
			_activeDispatch.Process(entity.EntityType, _drawingBreakDispatchConfiguration);
		}
	}
}

/*
 * Matches each a:r run entity, marks it handled in the parser context, and passes its tag type
 * with the drawing run dispatch configuration to the active-dispatch service.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration.DrawingML;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.DrawingML
{
	internal class DrawingRunDispatchRoute : IRoute<Entity>
	{
		private readonly DocxParserContext _context;
		private readonly ActiveDispatchRoutesService _activeDispatch;
		/// <summary>
		/// The field is named for text runs but holds the DrawingRunDispatchConfiguration passed
		/// in.
		/// </summary>
		private readonly DrawingRunDispatchConfiguration _drawingTextRunDispatchConfiguration;

		public DrawingRunDispatchRoute(DocxParserContext context, ActiveDispatchRoutesService activeDispatch,
			DrawingRunDispatchConfiguration drawingTextRunDispatchConfiguration)
		{
			_context = context;
			_activeDispatch = activeDispatch;
			_drawingTextRunDispatchConfiguration = drawingTextRunDispatchConfiguration;
		}

		public bool CanHandle(Entity entity)
		{
			// Only the name is compared, so start, end and empty a:r tags all match.
			return entity.Name == "a:r";
		}

		public void Handle(Entity entity)
		{
			_context.SetEntityHandled();
			_activeDispatch.Process(entity.EntityType, _drawingTextRunDispatchConfiguration);
		}
	}
}

/*
 * Matches each a:rPr entity, marks it handled in the parser context, and passes its tag type and
 * the run properties dispatch configuration to the active-dispatch service. The children of a:rPr
 * are matched separately by DrawingFormattingRoute, which checks scope rather than names.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration.DrawingML;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.DrawingML
{
	internal class DrawingRunPropertiesDispatchRoute : IRoute<Entity>
	{
		private readonly DocxParserContext _context;
		private readonly ActiveDispatchRoutesService _activeDispatch;
		private readonly DrawingRunPropertiesDispatchConfiguration _drawingRunPropertiesDispatchConfiguration;

		public DrawingRunPropertiesDispatchRoute(DocxParserContext context, ActiveDispatchRoutesService activeDispatch,
			DrawingRunPropertiesDispatchConfiguration drawingRunPropertiesDispatchConfiguration)
		{
			_context = context;
			_activeDispatch = activeDispatch;
			_drawingRunPropertiesDispatchConfiguration = drawingRunPropertiesDispatchConfiguration;
		}

		public bool CanHandle(Entity entity)
		{
			// Only the a:rPr tag itself is named here, and its start, end and empty forms all
			// match.
			return entity.Name == "a:rPr";
		}

		public void Handle(Entity entity)
		{
			// The handled flag is set before Process applies the configuration for this tag type.
			_context.SetEntityHandled();
			_activeDispatch.Process(entity.EntityType, _drawingRunPropertiesDispatchConfiguration);
		}
	}
}

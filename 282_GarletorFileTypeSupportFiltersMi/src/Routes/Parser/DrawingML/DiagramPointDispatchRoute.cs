/*
 * Claims dgm:pt entities for point dispatch. Any other name returns straight away and leaves the
 * context unchanged. A match is marked handled on the shared parser context, and then its entity
 * type and the injected point dispatch configuration are passed to the active dispatch service's
 * Process.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.DispatchConfiguration.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser.DrawingML
{
	internal class DiagramPointDispatchRoute
	{
		private readonly DocxParserProcessingContext _context;
		private readonly ActiveDispatchRoutesService _activeDispatch;
		private readonly DiagramPointDispatchConfiguration _diagramPointDispatchConfiguration;

		public DiagramPointDispatchRoute(
			DocxParserProcessingContext context,
			ActiveDispatchRoutesService activeDispatch,
			DiagramPointDispatchConfiguration diagramPointDispatchConfiguration)
		{
			_context = context;
			_activeDispatch = activeDispatch;
			_diagramPointDispatchConfiguration = diagramPointDispatchConfiguration;
		}

		public void Handle(Entity entity)
		{
			// An exact, case-sensitive string comparison, so the dgm prefix must appear exactly as
			// written.
			if (entity.Name != "dgm:pt")
			{
				return;
			}

			// Set before Process runs, so the handled flag is already on the context when the
			// dispatch service is called.
			_context.SetEntityHandled();
			_activeDispatch.Process(entity.EntityType, _diagramPointDispatchConfiguration);
		}
	}
}

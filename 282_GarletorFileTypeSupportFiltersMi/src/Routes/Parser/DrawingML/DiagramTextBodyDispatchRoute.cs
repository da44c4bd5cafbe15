/*
 * Claims dgm:t entities. Names that don't match return untouched. A match is flagged as handled,
 * and its entity type is given, together with the text body dispatch configuration, to the active
 * dispatch service.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.DispatchConfiguration.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser.DrawingML
{
	internal class DiagramTextBodyDispatchRoute
	{
		private readonly DocxParserProcessingContext _context;
		private readonly ActiveDispatchRoutesService _activeDispatch;
		private readonly DiagramTextBodyDispatchConfiguration _diagramTextBodyDispatchConfiguration;

		public DiagramTextBodyDispatchRoute(
			DocxParserProcessingContext context,
			ActiveDispatchRoutesService activeDispatch,
			DiagramTextBodyDispatchConfiguration diagramTextBodyDispatchConfiguration)
		{
			_context = context;
			_activeDispatch = activeDispatch;
			_diagramTextBodyDispatchConfiguration = diagramTextBodyDispatchConfiguration;
		}

		public void Handle(Entity entity)
		{
			// Only the name is tested, so every entity type named dgm:t, whether start tag, end
			// tag or another type, reaches Process.
			if (entity.Name != "dgm:t")
			{
				return;
			}

			_context.SetEntityHandled();
			_activeDispatch.Process(entity.EntityType, _diagramTextBodyDispatchConfiguration);
		}
	}
}

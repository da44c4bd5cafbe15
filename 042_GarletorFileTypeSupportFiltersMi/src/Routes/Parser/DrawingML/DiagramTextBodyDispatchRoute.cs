/*
 * Routes every dgm:t entity, whatever its tag type, into the shared active-dispatch service.
 * Handle first marks the entity as handled in the parser context. It then passes the entity's tag
 * type and the diagram text body dispatch configuration to Process, and Process acts on that
 * configuration.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration.DrawingML;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.DrawingML
{
	internal class DiagramTextBodyDispatchRoute : IRoute<Entity>
	{
		private readonly DocxParserContext _context;
		private readonly ActiveDispatchRoutesService _activeDispatch;
		private readonly DiagramTextBodyDispatchConfiguration _diagramTextBodyDispatchConfiguration;

		public DiagramTextBodyDispatchRoute(DocxParserContext context, ActiveDispatchRoutesService activeDispatch,
			DiagramTextBodyDispatchConfiguration diagramTextBodyDispatchConfiguration)
		{
			_context = context;
			_activeDispatch = activeDispatch;
			_diagramTextBodyDispatchConfiguration = diagramTextBodyDispatchConfiguration;
		}

		/// <summary>
		/// Only the name is compared, so start, end and empty dgm:t tags all reach Handle.
		/// </summary>
		public bool CanHandle(Entity entity)
		{
			return entity.Name == "dgm:t";
		}

		public void Handle(Entity entity)
		{
			// The handled flag is set before Process runs, so it is already in place while the
			// configuration is applied.
			_context.SetEntityHandled();
			_activeDispatch.Process(entity.EntityType, _diagramTextBodyDispatchConfiguration);
		}
	}
}

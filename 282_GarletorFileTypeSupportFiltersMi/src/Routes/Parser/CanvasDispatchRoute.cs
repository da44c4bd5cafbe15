/*
 * Handles only wpc:wpc entities. It flags the entity as handled in the shared parser context, then
 * gives the entity's type and the canvas dispatch configuration to ActiveDispatchRoutesService.
 * Other names return without touching the context.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser
{
    internal class CanvasDispatchRoute
    {
        private readonly DocxParserProcessingContext _context;
        private readonly ActiveDispatchRoutesService _activeDispatch;
        private readonly CanvasDispatchConfiguration _canvasConfiguration;

        public CanvasDispatchRoute(DocxParserProcessingContext context, ActiveDispatchRoutesService activeDispatch, CanvasDispatchConfiguration canvasConfiguration)
        {
            _context = context;
            _activeDispatch = activeDispatch;
            _canvasConfiguration = canvasConfiguration;
        }

        public void Handle(Entity entity)
        {
            if (entity.Name != "wpc:wpc")
            {
                return;
            }
            // CanvasRoute matches the same wpc:wpc name and consumes the entity; this route only
            // sets the flag and starts the active dispatch.
            _context.SetEntityHandled();
            _activeDispatch.Process(entity.EntityType, _canvasConfiguration);
        }
    }
}

/*
 * Routes "v:shape" elements into dispatch. Handle first marks the entity handled on the shared
 * DocxParserContext, then passes the entity type and the old-shape dispatch configuration to
 * ActiveDispatchRoutesService. The class keeps no state of its own, and its three fields are set
 * once in the constructor. OldShapeRoute matches the same element name.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser
{
    internal class OldShapeDispatchRoute : IRoute<Entity>
    {
        private readonly DocxParserContext _context;
        private readonly ActiveDispatchRoutesService _activeDispatch;
        private readonly OldShapeDispatchConfiguration _oldShapeDispatchConfiguration;

        public OldShapeDispatchRoute(DocxParserContext context,
            ActiveDispatchRoutesService activeDispatch,
            OldShapeDispatchConfiguration oldShapeDispatchConfiguration)
        {
            _context = context;
            _activeDispatch = activeDispatch;
            _oldShapeDispatchConfiguration = oldShapeDispatchConfiguration;
        }

        public bool CanHandle(Entity entity)
        {
            return entity.Name == "v:shape";
        }

        public void Handle(Entity entity)
        {
            // The entity is marked before Process is called, so the context already records it as
            // handled during dispatch.
            _context.SetEntityHandled();

            _activeDispatch.Process(entity.EntityType, _oldShapeDispatchConfiguration);
        }
    }
}

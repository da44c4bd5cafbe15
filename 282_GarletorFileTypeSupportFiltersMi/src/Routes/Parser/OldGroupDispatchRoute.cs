/*
 * Activates the old-group dispatch configuration for VML group elements. Only an entity named
 * v:group is acted on: it is marked handled in the parser context, and its entity type and the
 * configuration then go to the active-dispatch service. Any other name returns at once, leaving
 * the entity for other routes.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser
{
    internal class OldGroupDispatchRoute
    {
        private readonly DocxParserProcessingContext _context;
        private readonly ActiveDispatchRoutesService _activeDispatch;
        private readonly OldGroupDispatchConfiguration _shapeGroupDispatchConfiguration;

        public OldGroupDispatchRoute(DocxParserProcessingContext context,
                                     ActiveDispatchRoutesService activeDispatch,
                                     OldGroupDispatchConfiguration shapeGroupDispatchConfiguration)
        {
            _context = context;
            _activeDispatch = activeDispatch;
            _shapeGroupDispatchConfiguration = shapeGroupDispatchConfiguration;
        }

        public void Handle(Entity entity)
        {
            if (entity.Name != "v:group")
            {
                return;
            }

            _context.SetEntityHandled();
            // The configuration stored in _shapeGroupDispatchConfiguration is the
            // OldGroupDispatchConfiguration given to the constructor.
            _activeDispatch.Process(entity.EntityType, _shapeGroupDispatchConfiguration);
        }
    }
}

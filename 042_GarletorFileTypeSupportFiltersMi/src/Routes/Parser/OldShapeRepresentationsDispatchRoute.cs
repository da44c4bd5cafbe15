/*
 * Dispatches every element whose name is listed in IllustrationConstants.OldShapeRepresentations,
 * instead of a single fixed name as the other dispatch routes use. Handle marks the entity handled
 * on DocxParserContext, then passes the entity type and the representations dispatch configuration
 * to ActiveDispatchRoutesService. OldShapeRepresentationsRoute runs the same membership test, so
 * editing that constant set changes both routes at once.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser
{
    internal class OldShapeRepresentationsDispatchRoute : IRoute<Entity>
    {
        private readonly DocxParserContext _context;
        private readonly ActiveDispatchRoutesService _activeDispatch;
        private readonly OldShapeRepresentationsDispatchConfiguration _oldShapeRepresentationsDispatchConfiguration;

        public OldShapeRepresentationsDispatchRoute(DocxParserContext context, ActiveDispatchRoutesService activeDispatch,
            OldShapeRepresentationsDispatchConfiguration oldShapeRepresentationsDispatchConfiguration)
        {
            _context = context;
            _activeDispatch = activeDispatch;
            _oldShapeRepresentationsDispatchConfiguration = oldShapeRepresentationsDispatchConfiguration;
        }

        public bool CanHandle(Entity entity)
        {
            // Selection follows the set's own Contains. Adding or removing a name there changes
            // which elements reach both this route and OldShapeRepresentationsRoute.
            return IllustrationConstants.OldShapeRepresentations.Contains(entity.Name);
        }

        public void Handle(Entity entity)
        {
            _context.SetEntityHandled();

            _activeDispatch.Process(entity.EntityType, _oldShapeRepresentationsDispatchConfiguration);
        }
    }
}

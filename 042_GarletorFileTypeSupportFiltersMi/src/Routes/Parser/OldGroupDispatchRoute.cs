/*
 * Handles VML group entities. It marks each one handled on the shared DocxParserContext, then
 * hands the entity type with the OldGroupDispatchConfiguration to ActiveDispatchRoutesService.
 * OldGroupRoute matches the same name but passes the entity to a consumer instead of dispatching.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser
{
    internal class OldGroupDispatchRoute : IRoute<Entity>
    {
        private readonly DocxParserContext _context;
        private readonly ActiveDispatchRoutesService _activeDispatch;
        private readonly OldGroupDispatchConfiguration _shapeGroupDispatchConfiguration;

        public OldGroupDispatchRoute(DocxParserContext context, ActiveDispatchRoutesService activeDispatch,
                                     OldGroupDispatchConfiguration shapeGroupDispatchConfiguration)
        {
            _context = context;
            _activeDispatch = activeDispatch;
            _shapeGroupDispatchConfiguration = shapeGroupDispatchConfiguration;
        }

        public bool CanHandle(Entity entity)
        {
            return entity.Name == EntityName.Vml.Group;
        }

        public void Handle(Entity entity)
        {
            // The handled flag is set before dispatching, so it is already in place while the
            // dispatch service processes this entity type.
            _context.SetEntityHandled();

            _activeDispatch.Process(entity.EntityType, _shapeGroupDispatchConfiguration);
        }
    }
}

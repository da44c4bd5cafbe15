/*
 * Routes "w:pict" elements into dispatch. The entity is first marked handled on the shared parser
 * context, and then its entity type and the old-picture dispatch configuration are passed to the
 * active dispatch service. OldPictureRoute matches the same element name, so both routes select
 * the same elements.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser
{
    internal class OldPictureDispatchRoute : IRoute<Entity>
    {
        private readonly DocxParserContext _context;
        private readonly ActiveDispatchRoutesService _activeDispatch;
        private readonly OldPictureDispatchConfiguration _oldPictureDispatchConfiguration;

        public OldPictureDispatchRoute(DocxParserContext context,
            ActiveDispatchRoutesService activeDispatch,
            OldPictureDispatchConfiguration oldPictureDispatchConfiguration)
        {
            _context = context;
            _activeDispatch = activeDispatch;
            _oldPictureDispatchConfiguration = oldPictureDispatchConfiguration;
        }

        /// <summary>
        /// The match is exact and case-sensitive on the qualified name, including the "w" prefix,
        /// so an element written with a different prefix does not match.
        /// </summary>
        public bool CanHandle(Entity entity)
        {
            return entity.Name == "w:pict";
        }

        public void Handle(Entity entity)
        {
            _context.SetEntityHandled();

            _activeDispatch.Process(entity.EntityType, _oldPictureDispatchConfiguration);
        }
    }
}

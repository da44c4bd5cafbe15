/*
 * Hands each p element to ActiveDispatchRoutesService together with the paragraph route set, so
 * the entities inside a comment paragraph are routed by
 * ModernCommentParagraphDispatchConfiguration.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.ModernComments
{
    internal class ModernCommentParagraphDispatchRoute : IRoute<Entity>
    {
        private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;
        private readonly ModernCommentParagraphDispatchConfiguration _dispatchConfiguration;

        public ModernCommentParagraphDispatchRoute(ModernCommentParagraphDispatchConfiguration paragraphDispatchConfiguration,
            ActiveDispatchRoutesService activeDispatchRoutesService)
        {
            _dispatchConfiguration = paragraphDispatchConfiguration;
            _activeDispatchRoutesService = activeDispatchRoutesService;
        }

        public bool CanHandle(Entity entity)
        {
            // Only the local name is checked, so both the start and end tags of p reach Handle.
            return entity.LocalNameIs("p");
        }

        public void Handle(Entity entity)
        {
            // The entity type, start or end, is passed along with the route set, and Process uses
            // both to decide how the active routes change.
            _activeDispatchRoutesService.Process(entity.EntityType, _dispatchConfiguration);
        }
    }
}

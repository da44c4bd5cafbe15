/*
 * Claims text elements and hands their processing to ActiveDispatchRoutesService with the
 * TextBodyDispatchConfiguration route set. That set includes TextBodyRoute, which opens and closes
 * the comment.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Comments
{
    internal class TextBodyDispatchRoute : IRoute<Entity>
    {
        private readonly DispatchContext _dispatchContext;
        private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;
        private readonly TextBodyDispatchConfiguration _textBodyDispatchConfiguration;

        public TextBodyDispatchRoute(DispatchContext dispatchContext, ActiveDispatchRoutesService activeDispatchRoutesService, TextBodyDispatchConfiguration textBodyDispatchConfiguration)
        {
            _dispatchContext = dispatchContext;
            _activeDispatchRoutesService = activeDispatchRoutesService;
            _textBodyDispatchConfiguration = textBodyDispatchConfiguration;
        }

        public bool CanHandle(Entity entity)
        {
            // Only the local name is checked, so start and end tags both match. TextBodyRoute and
            // StoreCommentTextRoute use the same test.
            if (!entity.LocalNameIs("text"))
            {
                return false;
            }

            return true;
        }

        public void Handle(Entity entity)
        {
            // Marks the entity handled in the shared dispatch context before passing its type and
            // the text-body route set on.
            _dispatchContext.SetEntityHandled();
            _activeDispatchRoutesService.Process(entity.EntityType, _textBodyDispatchConfiguration);
        }
    }
}

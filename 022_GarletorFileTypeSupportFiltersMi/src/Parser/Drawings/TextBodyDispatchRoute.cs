/*
 * Claims txBody elements. It marks each one as handled in the shared DispatchContext, then passes
 * the entity type and TextBodyDispatchConfiguration to ActiveDispatchRoutesService.Process.
 * TextBoxDispatcherConfiguration registers this route directly on a dispatcher.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Drawings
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
            // Only the local name is checked, so the txBody start tag and end tag both qualify.
            if (!entity.LocalNameIs("txBody"))
            {
                return false;
            }

            return true;
        }

        public void Handle(Entity entity)
        {
            // The handled mark is set first and stays set even if Process throws.
            _dispatchContext.SetEntityHandled();

            _activeDispatchRoutesService.Process(entity.EntityType, _textBodyDispatchConfiguration);
        }
    }
}

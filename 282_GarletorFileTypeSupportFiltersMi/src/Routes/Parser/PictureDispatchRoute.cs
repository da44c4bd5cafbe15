/*
 * Activates the picture dispatch configuration for pic:pic, the DrawingML picture element. A
 * matching entity is marked handled in the parser context, and its entity type goes with the
 * picture configuration to the active-dispatch service. Any other name returns without effect.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser
{
    internal class PictureDispatchRoute
    {
        private readonly DocxParserProcessingContext _context;
        private readonly ActiveDispatchRoutesService _activeDispatch;
        private readonly PictureDispatchConfiguration _pictureDispatchConfiguration;

        public PictureDispatchRoute(DocxParserProcessingContext context,
                                    ActiveDispatchRoutesService activeDispatch,
                                    PictureDispatchConfiguration dispatchConfiguration)
        {
            _context = context;
            _activeDispatch = activeDispatch;
            _pictureDispatchConfiguration = dispatchConfiguration;
        }

        public void Handle(Entity entity)
        {
            if (entity.Name != "pic:pic")
            {
                return;
            }

            // Marking comes before dispatch, the same order the other dispatch routes follow.
            _context.SetEntityHandled();
            _activeDispatch.Process(entity.EntityType, _pictureDispatchConfiguration);
        }
    }
}

/*
 * Hands a drawing paragraph's content to a nested dispatch pass. Any entity whose local name is
 * "p" is accepted, and it is marked handled in the dispatch context. The active dispatch routes
 * service then processes it with the paragraph dispatch configuration, so the tags inside the
 * paragraph are matched against that configuration's routes.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Drawings
{
    internal class DrawingParagraphDispatchRoute : IRoute<Entity>
    {
        private readonly DispatchContext _dispatchContext;
        private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;
        private readonly DrawingParagraphDispatchConfiguration _drawingParagraphDispatchConfiguration;

        public DrawingParagraphDispatchRoute(DispatchContext dispatchContext,
                                            ActiveDispatchRoutesService activeDispatchRoutesService,
                                            DrawingParagraphDispatchConfiguration drawingParagraphDispatchConfiguration)
        {
            _dispatchContext = dispatchContext;
            _activeDispatchRoutesService = activeDispatchRoutesService;
            _drawingParagraphDispatchConfiguration = drawingParagraphDispatchConfiguration;
        }

        public bool CanHandle(Entity entity)
        {
            // Both start and end tags of "p" match here, unlike routes that filter out end tags.
            if (!entity.LocalNameIs("p"))
            {
                return false;
            }

            return true;
        }

        public void Handle(Entity entity)
        {
            // The entity is marked handled before the nested processing starts.
            _dispatchContext.SetEntityHandled();

            // Only the entity's type, not the entity itself, is passed along with the
            // configuration.
            _activeDispatchRoutesService.Process(entity.EntityType, _drawingParagraphDispatchConfiguration);
        }
    }
}

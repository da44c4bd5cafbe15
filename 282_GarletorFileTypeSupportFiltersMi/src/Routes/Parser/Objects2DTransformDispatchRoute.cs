/*
 * Opens dispatch for a DrawingML two-dimensional transform element, a:xfrm. A matching entity is
 * first marked handled in the shared parser context. Its type is then passed, with the transform
 * dispatch configuration, to the active dispatch service. The routes enabled there, such as the
 * one for offsets and extents, then see the elements nested inside the transform.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.DispatchConfiguration;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser
{
    internal class Objects2DTransformDispatchRoute
    {
        private readonly DocxParserProcessingContext _context;
        private readonly ActiveDispatchRoutesService _activeDispatch;
        private readonly Objects2DTransformDispatchConfiguration _objects2DTransformDispatchConfiguration;

        public Objects2DTransformDispatchRoute(DocxParserProcessingContext context, ActiveDispatchRoutesService activeDispatch, Objects2DTransformDispatchConfiguration objects2DTransformDispatchConfiguration)
        {
            _context = context;
            _activeDispatch = activeDispatch;
            _objects2DTransformDispatchConfiguration = objects2DTransformDispatchConfiguration;
        }

        public void Handle(Entity entity)
        {
            if (entity.Name != "a:xfrm")
            {
                return;
            }

            // Setting the handled flag before dispatch matches the order used by the other
            // dispatch routes, so the context state is the same whichever route claims an entity.
            _context.SetEntityHandled();

            _activeDispatch.Process(entity.EntityType, _objects2DTransformDispatchConfiguration);
        }
    }
}

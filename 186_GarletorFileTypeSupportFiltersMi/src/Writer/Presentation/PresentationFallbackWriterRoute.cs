/*
 * Catch-all route for presentation entities that accepts everything. If no other route has marked
 * the entity handled, it copies the entity's text unchanged to the presentation markup writer. If
 * another route has marked it, nothing is written and the mark is cleared.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Presentation
{
    internal class PresentationFallbackWriterRoute : IRoute<Entity>
    {
        private readonly DispatchContext _dispatchContext;
        private readonly PresentationWriterContext _presentationWriterContext;

        public PresentationFallbackWriterRoute(DispatchContext dispatchContext, PresentationWriterContext presentationWriterContext)
        {
            _dispatchContext = dispatchContext;
            _presentationWriterContext = presentationWriterContext;
        }

        public bool CanHandle(Entity entity)
        {
            return true;
        }

        public void Handle(Entity entity)
        {
            if (_dispatchContext.IsEntityHandled)
            {
                // Clearing resets the flag for the next entity. If it stayed set, the next entity
                // would be skipped here and declined by the defRPr route.
                _dispatchContext.InvalidateEntityHandled();

                return;
            }

            _presentationWriterContext.MarkupWriter.Write(entity.ToString());
        }
    }
}

/*
 * Writes each drawing markup entity through the shared drawing markup writer as its string form.
 * If the shared dispatch context marks the entity as already handled, it writes nothing and resets
 * that flag instead.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Drawings
{
    internal class DrawingFallbackWriterRoute : IRoute<Entity>
    {
        private readonly DispatchContext _dispatchContext;
        private readonly DrawingWriterContext _drawingWriterContext;

        public DrawingFallbackWriterRoute(DispatchContext dispatchContext, DrawingWriterContext drawingWriterContext)
        {
            _dispatchContext = dispatchContext;
            _drawingWriterContext = drawingWriterContext;
        }

        public bool CanHandle(Entity entity)
        {
            // Accepts every entity, so the handled flag alone decides whether anything is written.
            return true;
        }

        public void Handle(Entity entity)
        {
            if (_dispatchContext.IsEntityHandled)
            {
                // Clearing the flag here keeps one entity's handled state from suppressing output
                // for the next entity.
                _dispatchContext.InvalidateEntityHandled();
                return;
            }

            _drawingWriterContext.MarkupWriter.Write(entity.ToString());
        }
    }
}

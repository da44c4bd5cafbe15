/*
 * Stores the txBody start tag in the DrawingContext's text box body when no equation is in
 * progress. The end tag is claimed too, but Handle does nothing with it.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Drawings
{
    internal class StoreTextBodyRoute : IRoute<Entity>
    {
        private readonly DrawingContext _drawingContext;

        public StoreTextBodyRoute(DrawingContext drawingContext)
        {
            _drawingContext = drawingContext;
        }

        public bool CanHandle(Entity entity)
        {
            if (!entity.LocalNameIs("txBody"))
            {
                return false;
            }

            // Inside an equation, even txBody is declined by this route.
            if (_drawingContext.IsInEquation)
            {
                return false;
            }

            return true;
        }

        public void Handle(Entity entity)
        {
            // Only the start tag is stored. An end tag passes CanHandle but is dropped here.
            if (entity.IsStartTag())
            {
                _drawingContext.StoreTextBoxBodyEntity(entity);
            }
        }
    }
}

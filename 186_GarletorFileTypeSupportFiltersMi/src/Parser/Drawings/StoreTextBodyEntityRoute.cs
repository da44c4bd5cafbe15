/*
 * Stores every entity it is given into the drawing context's text box body. CanHandle accepts
 * anything, so what reaches this route depends only on which route lists contain it.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings
{
    internal class StoreTextBodyEntityRoute : IRoute<Entity>
    {
        private readonly DrawingContext _drawingContext;

        public StoreTextBodyEntityRoute(DrawingContext drawingContext)
        {
            _drawingContext = drawingContext;
        }
        
        public bool CanHandle(Entity entity)
        {
            return true;
        }
        
        public void Handle(Entity entity)
        {
            _drawingContext.StoreTextBoxBodyEntity(entity);
        }
    }
}

/*
 * Stores the opening txBody tag in the drawing context's text box body. CanHandle rejects the end
 * tag and all other elements.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings
{
    /// <summary>
    /// &lt;p:txBody>
    /// </summary>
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

            // Only the start tag qualifies, so the txBody end tag is left to other routes.
            return entity.IsStartTag();
        }

        public void Handle(Entity entity)
        {
            _drawingContext.StoreTextBoxBodyEntity(entity);
        }
    }
}

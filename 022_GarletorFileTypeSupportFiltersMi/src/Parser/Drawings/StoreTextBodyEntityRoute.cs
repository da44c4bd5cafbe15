/*
 * Stores every entity it receives in the DrawingContext's text box body, except while the context
 * reports an equation in progress.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Drawings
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
            // The element name is not checked, so start tags, end tags and any other entity all
            // qualify outside an equation.
            if (_drawingContext.IsInEquation)
            {
                return false;
            }

            return true;
        }

        public void Handle(Entity entity)
        {
            _drawingContext.StoreTextBoxBodyEntity(entity);
        }
    }
}

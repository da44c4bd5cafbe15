/*
 * Reads the column of a drawing's top-left anchor corner. A text entity under a col scope is
 * parsed and stored in DrawingContext. The test matches AnchorEndColumnRoute's exactly, and
 * AnchorStartDispatchConfiguration listing this route is what ties it to the from element.
 */
using System.Globalization;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Drawings
{
    internal class AnchorStartColumnRoute : IRoute<Entity>
    {
        private readonly EntityScopeContext _entityScopeContext;
        private readonly DrawingContext _drawingContext;

        public AnchorStartColumnRoute(EntityScopeContext entityScopeContext, DrawingContext drawingContext)
        {
            _entityScopeContext = entityScopeContext;
            _drawingContext = drawingContext;
        }

        public bool CanHandle(Entity entity)
        {
            if (entity.EntityType != EntityType.Text)
            {
                return false;
            }

            var currentScope = _entityScopeContext.CurrentScope;
            if (!currentScope.LocalNameIs("col"))
            {
                return false;
            }
            return true;
        }

        public void Handle(Entity entity)
        {
            // With NumberStyles.Integer and invariant culture, "-1" parses to -1 and "3" to 3.
            // Text that is not an integer throws FormatException, and text out of the int range
            // throws OverflowException; neither is caught here.
            var column = int.Parse(entity.Value, NumberStyles.Integer, CultureInfo.InvariantCulture);
            _drawingContext.SetDrawingTopLeftColumn(column);
        }
    }
}

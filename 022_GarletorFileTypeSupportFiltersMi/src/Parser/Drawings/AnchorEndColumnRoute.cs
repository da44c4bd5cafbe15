/*
 * Reads the column of a drawing's bottom-right anchor corner. A text entity whose current scope is
 * a col element is parsed as an integer and stored in DrawingContext. AnchorStartColumnRoute has
 * an identical CanHandle test, so which of the two runs depends on the configuration that lists
 * it, here AnchorEndDispatchConfiguration.
 */
using System.Globalization;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Drawings
{
    internal class AnchorEndColumnRoute : IRoute<Entity>
    {
        private readonly DrawingContext _drawingContext;
        private readonly EntityScopeContext _entityScopeContext;

        public AnchorEndColumnRoute(EntityScopeContext entityScopeContext, DrawingContext drawingContext)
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
            // Invariant culture with NumberStyles.Integer allows surrounding whitespace and a
            // leading sign, so " 4 " gives 4. Non-numeric or empty text throws FormatException,
            // and a number outside the int range throws OverflowException.
            var column = int.Parse(entity.Value, NumberStyles.Integer, CultureInfo.InvariantCulture);
            _drawingContext.SetDrawingBottomRightColumn(column);
        }
    }
}

/*
 * Reads the row of a drawing's bottom-right anchor corner. Only text entities are accepted, and
 * only while EntityScopeContext reports a row scope, so text under any other element is not
 * claimed by this route.
 */
using System.Globalization;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Drawings
{
    internal class AnchorEndRowRoute : IRoute<Entity>
    {
        private readonly DrawingContext _drawingContext;
        private readonly EntityScopeContext _entityScopeContext;

        public AnchorEndRowRoute(EntityScopeContext entityScopeContext, DrawingContext drawingContext)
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

            if (!currentScope.LocalNameIs("row"))
            {
                return false;
            }
            return true;
        }

        public void Handle(Entity entity)
        {
            // Parsing uses invariant culture, so "12" sets row 12 whatever the machine locale.
            // Empty or non-numeric text throws FormatException, and values beyond the int range
            // throw OverflowException.
            var row = int.Parse(entity.Value, NumberStyles.Integer, CultureInfo.InvariantCulture);
            _drawingContext.SetDrawingBottomRightRow(row);
        }
    }
}

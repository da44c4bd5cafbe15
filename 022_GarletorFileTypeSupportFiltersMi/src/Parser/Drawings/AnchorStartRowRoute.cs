/*
 * Reads the row of a drawing's top-left anchor corner from text under a row scope, parses it as an
 * invariant-culture integer and stores it in DrawingContext.
 */
using System.Globalization;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Drawings
{
    internal class AnchorStartRowRoute : IRoute<Entity>
    {
        private readonly EntityScopeContext _entityScopeContext;
        private readonly DrawingContext _drawingContext;

        public AnchorStartRowRoute(EntityScopeContext entityScopeContext, DrawingContext drawingContext)
        {
            _entityScopeContext = entityScopeContext;
            _drawingContext = drawingContext;
        }

        /// <summary>
        /// Unlike AnchorEndRowRoute, this CanHandle accepts every text entity; the row scope check
        /// is made in Handle instead.
        /// </summary>
        public bool CanHandle(Entity entity)
        {
            if (entity.EntityType != EntityType.Text)
            {
                return false;
            }
            return true;
        }

        public void Handle(Entity entity)
        {
            // Text under any scope other than row is accepted by CanHandle, but here it returns
            // without setting anything.
            var currentScope = _entityScopeContext.CurrentScope;
            if (!currentScope.LocalNameIs("row"))
            {
                return;
            }

            // "7" gives row 7. Non-integer text throws FormatException, and values beyond the int
            // range throw OverflowException.
            var row = int.Parse(entity.Value, NumberStyles.Integer, CultureInfo.InvariantCulture);
            _drawingContext.SetDrawingTopLeftRow(row);
        }
    }
}

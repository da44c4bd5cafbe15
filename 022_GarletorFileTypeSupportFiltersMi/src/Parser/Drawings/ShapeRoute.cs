/*
 * Tracks sp and cxnSp elements in the DrawingContext. A start tag opens an illustration typed as
 * Shape: with a text box for sp, without one for cxnSp. The matching end tag closes the
 * illustration. For sp only, a LegacyShapeId left on the context when the shape closes registers
 * the closed illustration under that id in IllustrationReferencesContext, and the id is then
 * cleared. Each end tag calls CloseIllustration without checking which element opened it, so start
 * and end tags must arrive in pairs.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid.Illustrations;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Drawings
{
    internal class ShapeRoute : IRoute<Entity>
    {
        private readonly DrawingContext _drawingContext;
        private readonly IllustrationReferencesContext _illustrationReferencesContext;

        public ShapeRoute(DrawingContext drawingContext, IllustrationReferencesContext illustrationReferencesContext)
        {
            _drawingContext = drawingContext;
            _illustrationReferencesContext = illustrationReferencesContext;
        }

        public bool CanHandle(Entity entity)
        {
            return entity.LocalNameIs("sp") || entity.LocalNameIs("cxnSp");
        }

        public void Handle(Entity entity)
        {
            // sp is tested first and returns at once. Each entity therefore reaches at most one
            // helper, and anything else that passed CanHandle is cxnSp.
            if (entity.LocalNameIs("sp"))
            {
                HandleShape(entity);
                return;
            }

            if (entity.LocalNameIs("cxnSp"))
            {
                HandleConnectionShape(entity);
            }
        }

        private void HandleShape(Entity entity)
        {
            if (entity.IsStartTag())
            {
                // A plain shape opens with a text box. A connector opens without one, yet both are
                // typed Shape.
                _drawingContext.OpenIllustrationWithTextBox();
                _drawingContext.SetType(IllustrationType.Shape);
                return;
            }

            if (entity.IsEndTag())
            {
                var illustration = _drawingContext.CloseIllustration();

                // A null or empty id means no reference is recorded for this shape.
                if (!string.IsNullOrEmpty(_drawingContext.LegacyShapeId))
                {
                    _illustrationReferencesContext.AddIllustrationReference(_drawingContext.LegacyShapeId, illustration);
                    // The id is cleared after use so it does not carry over to the next sp that
                    // closes without setting its own.
                    _drawingContext.LegacyShapeId = string.Empty;
                }
            }
        }

        private void HandleConnectionShape(Entity entity)
        {
            if (entity.IsStartTag())
            {
                _drawingContext.OpenIllustrationWithoutTextBox();
                _drawingContext.SetType(IllustrationType.Shape);
                return;
            }

            // A connector's closed illustration is not registered, and LegacyShapeId is neither
            // read nor cleared here.
            if (entity.IsEndTag()) _drawingContext.CloseIllustration();
        }
    }
}

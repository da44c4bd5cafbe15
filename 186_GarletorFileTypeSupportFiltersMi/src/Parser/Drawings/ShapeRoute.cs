/*
 * Opens and closes illustrations for shapes. An sp element and a cxnSp element both become
 * illustrations typed as Shape. They share one start and end routine that differs only in how the
 * illustration is opened.
 */
using System;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings
{
    internal class ShapeRoute : IRoute<Entity>
    {
        private readonly DrawingContext _drawingContext;
        private readonly IllustrationPositionSetter _illustrationPositionSetter;

        public ShapeRoute(DrawingContext drawingContext, IllustrationPositionSetter illustrationPositionSetter)
        {
            _drawingContext = drawingContext;
            _illustrationPositionSetter = illustrationPositionSetter;
        }

        public bool CanHandle(Entity entity)
        {
            return entity.LocalNameIs("sp") || entity.LocalNameIs("cxnSp");
        }

        public void Handle(Entity entity)
        {
            // sp is opened with a text box and cxnSp without one. The choice is passed as a method
            // group, so both branches share the start and end logic.
            if (entity.LocalNameIs("sp"))
            {
                HandleShapeEntity(entity, _drawingContext.OpenIllustrationWithTextBox);
            }
            else if (entity.LocalNameIs("cxnSp"))
            {
                HandleShapeEntity(entity, _drawingContext.OpenIllustrationWithoutTextBox);
            }
        }

        private void HandleShapeEntity(Entity entity, Action openIllustration)
        {
            if (entity.IsStartTag())
            {
                openIllustration();
                _drawingContext.SetType(IllustrationType.Shape);
            }
            else if (entity.IsEndTag())
            {
                var illustration = _drawingContext.CloseIllustration();
                // A hidden shape is still closed, which keeps the context's open and close calls
                // paired, but it is not positioned.
                if(!illustration.IsHidden)
                    _illustrationPositionSetter.SetIllustrationPosition(illustration);
            }
        }
    }
}

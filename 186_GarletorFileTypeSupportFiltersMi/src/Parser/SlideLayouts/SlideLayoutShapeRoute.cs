using System;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.SlideContentLocation;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.SlideLayouts
{
    /// <summary>
    /// Reads a shape of a slide layout: it is positioned like the master placeholder it fills, and
    /// a placeholder shape is stored as the layout's, with the master placeholder's text styles, for
    /// the slides that use the layout.
    /// </summary>
    internal class SlideLayoutShapeRoute : IRoute<Entity>
    {
        private readonly DrawingContext _drawingContext;
        private readonly SlideContentLocator _slideContentLocator;
        private readonly IllustrationPositionSetter _illustrationPositionSetter;

        public SlideLayoutShapeRoute(DrawingContext drawingContext, SlideContentLocator slideContentLocator,
            IllustrationPositionSetter illustrationPositionSetter)
        {
            _drawingContext = drawingContext;
            _slideContentLocator = slideContentLocator;
            _illustrationPositionSetter = illustrationPositionSetter;
        }

        public bool CanHandle(Entity entity)
        {
            return entity.LocalNameIs("sp") || entity.LocalNameIs("cxnSp");
        }

        public void Handle(Entity entity)
        {
            HandleShapeEntity(entity, entity.LocalNameIs("sp")
                ? _drawingContext.OpenIllustrationWithTextBox
                : _drawingContext.OpenIllustrationWithoutTextBox);
        }

        private void HandleShapeEntity(Entity entity, Action openIllustration)
        {
            if (entity.IsStartTag())
            {
                openIllustration();
                _drawingContext.SetType(IllustrationType.Shape);
                return;
            }

            if (!entity.IsEndTag())
            {
                return;
            }

            var illustration = _drawingContext.CloseIllustration();
            _illustrationPositionSetter.SetIllustrationPosition(illustration);
            var placeholderShapeData = illustration.ExtractPlaceholderShapeData();
            if (placeholderShapeData != null)
            {
                // The layout's placeholder keeps the text styles of the master placeholder it fills.
                placeholderShapeData.TextStyles = _slideContentLocator
                    .GetPlaceholderShapeData(placeholderShapeData.Type, placeholderShapeData.Index)?.TextStyles;
                _slideContentLocator.StorePlaceholderShapeData(placeholderShapeData);
            }
        }
    }
}

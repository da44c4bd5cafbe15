/*
 * Builds a picture illustration from the start and end tags of a pic element, using the drawing
 * context it shares with the shape routes. The start tag opens an illustration without a text box
 * and types it as a picture. The end tag closes the illustration and hands it to the position
 * setter.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings
{
    /// <summary>
    /// &lt;p:pic>
    /// </summary>
    internal class PictureRoute : IRoute<Entity>
    {
        private readonly DrawingContext _drawingContext;
        private readonly IllustrationPositionSetter _illustrationPositionSetter;

        public PictureRoute(DrawingContext drawingContext, IllustrationPositionSetter illustrationPositionSetter)
        {
            _drawingContext = drawingContext;
            _illustrationPositionSetter = illustrationPositionSetter;
        }

        public bool CanHandle(Entity entity)
        {
            if (!entity.LocalNameIs("pic"))
            {
                return false;
            }

            return true;
        }

        public void Handle(Entity entity)
        {
            if (entity.IsStartTag())
            {
                _drawingContext.OpenIllustrationWithoutTextBox();
                _drawingContext.SetType(IllustrationType.Picture);
            }
            else if (entity.IsEndTag())
            {
                var illustration = _drawingContext.CloseIllustration();

                // A hidden picture is still closed but is not positioned.
                if(!illustration.IsHidden)
                    _illustrationPositionSetter.SetIllustrationPosition(illustration);
            }
        }
    }
}

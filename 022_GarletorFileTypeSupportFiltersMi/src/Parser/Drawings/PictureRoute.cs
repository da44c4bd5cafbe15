/*
 * Tracks a picture's lifetime in the drawing context: its start tag opens an illustration and its
 * end tag closes it.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid.Illustrations;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Drawings
{
    internal class PictureRoute : IRoute<Entity>
    {
        private readonly DrawingContext _drawingContext;

        public PictureRoute(DrawingContext drawingContext)
        {
            _drawingContext = drawingContext;
        }

        public bool CanHandle(Entity entity)
        {
            if (!entity.LocalNameIs("pic")) return false;
            return true;
        }

        public void Handle(Entity entity)
        {
            // Any entity that is neither a start nor an end tag falls through both branches and
            // changes nothing.
            if (entity.IsStartTag())
            {
                // The type is set after opening so that it lands on the new illustration. Pictures
                // are opened without a text box.
                _drawingContext.OpenIllustrationWithoutTextBox();
                _drawingContext.SetType(IllustrationType.Picture);
            } 
            else if (entity.IsEndTag())
            {
                _drawingContext.CloseIllustration();
            }
        }
    }
}

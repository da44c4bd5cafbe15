/*
 * On each tx entity that is not an end tag, calls PrepareNewFormatting on
 * DrawingFormattingContext. End tags and entities with any other local name are rejected by
 * CanHandle.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Charts
{
    internal class TitleTextRoute : IRoute<Entity>
    {
        private readonly DrawingFormattingContext _drawingFormattingContext;

        public TitleTextRoute(DrawingFormattingContext drawingFormattingContext)
        {
            _drawingFormattingContext = drawingFormattingContext;
        }

        public bool CanHandle(Entity entity)
        {
            // Example: a <tx> start tag passes, </tx> fails the end-tag test, and <title> fails
            // the name test.
            if (!entity.LocalNameIs("tx") ||
                entity.IsEndTag())
            {
                return false;
            }

            return true;
        }

        public void Handle(Entity entity)
        {
            _drawingFormattingContext.PrepareNewFormatting();
        }
    }
}

/*
 * Starts a new drawing formatting for each text body start tag, seeded with the default text
 * styles the content locator gives for the current location.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Illustrations;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.SlideContentLocation;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Tables
{
    /// <summary>
    /// Starts the formatting of a table cell's text body: it inherits the default text styles of
    /// where the table stands.
    /// </summary>
    internal class TableTextBodyRoute : IRoute<Entity>
    {
        private readonly DrawingFormattingContext _drawingFormattingContext;
        private readonly SlideContentLocator _slideContentLocator;

        public TableTextBodyRoute(DrawingFormattingContext drawingFormattingContext, SlideContentLocator slideContentLocator)
        {
            _drawingFormattingContext = drawingFormattingContext;
            _slideContentLocator = slideContentLocator;
        }

        public bool CanHandle(Entity entity)
        {
            // Only a start tag matches; a self-closing txBody is not handled here.
            return entity.LocalNameIs("txBody") && entity.IsStartTag();
        }

        public void Handle(Entity entity)
        {
            // When the locator gives no default text styles, empty list styles are used, so a
            // formatting is always prepared.
            _drawingFormattingContext.PrepareNewFormatting(_slideContentLocator.GetDefaulTextStyles() ?? new TextListStyles());
        }
    }
}

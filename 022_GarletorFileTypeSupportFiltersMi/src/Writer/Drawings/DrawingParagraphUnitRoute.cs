/*
 * Picks out paragraph units that carry the illustration file name metadata key in their default
 * context. Each such unit is passed to the shared DrawingWriterContext, which drawing writer
 * routes also hold.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Drawings;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Messages;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Drawings
{
    internal class DrawingParagraphUnitRoute : IRoute<ParagraphUnitFound>
    {
        private readonly DrawingWriterContext _drawingWriterContext;

        public DrawingParagraphUnitRoute(DrawingWriterContext drawingWriterContext)
        {
            this._drawingWriterContext = drawingWriterContext;
        }

        public bool CanHandle(ParagraphUnitFound paragraphUnitFound)
        {
            IParagraphUnit paragraphUnit = paragraphUnitFound.ParagraphUnit;
            // Only the presence of the key is tested here; the value stored under it is not read.
            if (!paragraphUnit.DefaultContextContainsMetadata(ExcelDrawingConstants.IllustrationFileNameMetaKey))
            {
                return false;
            }
            return true;
        }

        public void Handle(ParagraphUnitFound paragraphUnitFound)
        {
            // The unit is passed on as found, with no check against units added earlier.
            _drawingWriterContext.Add(paragraphUnitFound.ParagraphUnit);
        }
    }
}

/*
 * Selects translated paragraph units that belong to diagram data files and passes them to the
 * drawing-text writer context. A unit qualifies when its default context carries metadata under
 * the key "DiagramDataFileRelativePathKey".
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Messages;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Drawings;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Diagrams
{
    internal class DiagramParagraphUnitRoute : IRoute<ParagraphUnitFound>
    {
        private readonly DrawingTextWriterContext _drawingTextWriterContext;

        public DiagramParagraphUnitRoute(DrawingTextWriterContext drawingWriterContext)
        {
            _drawingTextWriterContext = drawingWriterContext;
        }

        public bool CanHandle(ParagraphUnitFound paragraphUnitFound)
        {
            var paragraphUnit = paragraphUnitFound.ParagraphUnit;

            // Units without this metadata are left for other routes.
            if (!paragraphUnit.DefaultContextContainsMetadata("DiagramDataFileRelativePathKey"))
            {
                return false;
            }

            return true;
        }

        public void Handle(ParagraphUnitFound paragraphUnitFound)
        {
            var paragraphUnit = paragraphUnitFound.ParagraphUnit;
            // The same metadata key is passed along, so the context stores the unit under whatever
            // value that key holds.
            _drawingTextWriterContext.Add(paragraphUnit, "DiagramDataFileRelativePathKey");
        }
    }
}

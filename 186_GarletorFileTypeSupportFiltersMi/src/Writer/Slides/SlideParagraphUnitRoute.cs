/*
 * Routes paragraph units whose default context holds the slide-relative-path metadata key into the
 * drawing text writer context, filed under the "SlideRelativePath" name. The route only filters
 * and forwards the units; it never reads the path value itself and does not change the unit.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Slides;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Messages;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Drawings;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Slides
{
    /// <summary>
    /// </summary>
    internal class SlideParagraphUnitRoute : IRoute<ParagraphUnitFound>
    {
        private readonly DrawingTextWriterContext _drawingTextWriterContext;

        /// <summary>
        /// </summary>
        /// <param name="drawingTextWriterContext"></param>
        public SlideParagraphUnitRoute(DrawingTextWriterContext drawingTextWriterContext)
        {
            _drawingTextWriterContext = drawingTextWriterContext;
        }

        public bool CanHandle(ParagraphUnitFound paragraphUnitFound)
        {
            IParagraphUnit paragraphUnit = paragraphUnitFound.ParagraphUnit;

            // Units without this key are rejected here, and this route stores them nowhere.
            if (!paragraphUnit.DefaultContextContainsMetadata(SlideConstants.SlideRelativePathMetaKey))
            {
                return false;
            }
            return true;
        }

        public void Handle(ParagraphUnitFound paragraphUnitFound)
        {
            IParagraphUnit paragraphUnit = paragraphUnitFound.ParagraphUnit;
            // Hands the unit over together with the name of the metadata entry it is filed under
            // in the drawing text writer context.
            _drawingTextWriterContext.Add(paragraphUnit, "SlideRelativePath");
        }
    }
}

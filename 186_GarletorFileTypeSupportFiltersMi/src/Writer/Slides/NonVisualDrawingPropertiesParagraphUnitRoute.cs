/*
 * Routes paragraph units that carry IllustrationId metadata in their default context into the
 * shared AlternativeTextWriterContext, where they wait to be looked up by that id. CanHandle
 * checks only that the key is present; Handle stores the unit without reading or changing it.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Messages;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Slides
{
    internal class NonVisualDrawingPropertiesParagraphUnitRoute : IRoute<ParagraphUnitFound>
    {
        private readonly AlternativeTextWriterContext _alternativeTextWriterContext;

        public NonVisualDrawingPropertiesParagraphUnitRoute(AlternativeTextWriterContext alternativeTextWriterContext)
        {
            _alternativeTextWriterContext = alternativeTextWriterContext;
        }

        public bool CanHandle(ParagraphUnitFound paragraphUnitFound)
        {
            IParagraphUnit paragraphUnit = paragraphUnitFound.ParagraphUnit;

            if (!paragraphUnit.DefaultContextContainsMetadata("IllustrationId"))
            {
                return false;
            }
            return true;
        }

        public void Handle(ParagraphUnitFound paragraphUnitFound)
        {
            IParagraphUnit paragraphUnit = paragraphUnitFound.ParagraphUnit;
            // Units are not deduplicated, so a unit found twice is stored twice and a later lookup
            // returns both.
            _alternativeTextWriterContext.AddParagraphUnit(paragraphUnit);
        }
    }
}

/*
 * Collects paragraph units that carry section-id metadata into PresentationWriterContext. There,
 * SectionWriterRoute looks them up by id, and PresentationWriter counts them to decide whether to
 * rewrite the part.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Presentation;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Exceptions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Messages;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Presentation
{
    internal class SectionParagraphUnitRoute : IRoute<ParagraphUnitFound>
    {
        private readonly PresentationWriterContext _presentationWriterContext;

        public SectionParagraphUnitRoute(PresentationWriterContext presentationWriterContext)
        {
            _presentationWriterContext = presentationWriterContext;
        }

        public bool CanHandle(ParagraphUnitFound paragraphUnitFound)
        {
            IParagraphUnit unit = paragraphUnitFound.ParagraphUnit;

            // Units without the section-id key are declined by this route.
            if (!unit.DefaultContextContainsMetadata(PresentationConstants.SectionIdMetaKey))
            {
                return false;
            }

            return true;
        }

        public void Handle(ParagraphUnitFound paragraphUnitFound)
        {
            IParagraphUnit sectionParagraphUnit = paragraphUnitFound.ParagraphUnit;
            // Units are appended without a duplicate check, so if two share a section id,
            // GetParagraphUnit returns the one added first.
            _presentationWriterContext.AddParagraphUnit(sectionParagraphUnit);
        }
    }
}

/*
 * Builds Section objects from section elements. A start tag creates a new CurrentSection in the
 * shared SectionContext from the id and name attributes, and the matching end tag appends that
 * section to the context's list.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Common.Text;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Presentation
{
    internal class SectionRoute : IRoute<Entity>
    {
        private readonly SectionContext _sectionContext;
        private readonly PptxTextConversionService _conversionService;

        public SectionRoute(SectionContext sectionContext,
            PptxTextConversionService conversionService)
        {
            _sectionContext = sectionContext;
            _conversionService = conversionService;
        }

        public bool CanHandle(Entity entity)
        {
            if (!entity.LocalNameIs("section"))
            {
                return false;
            }
            return true;
        }

        public void Handle(Entity entity)
        {
            if (entity.IsStartTag())
            {
                var sectionName = entity.GetAttributeValue("name");
                var sectionId = entity.GetAttributeValue("id");
                // Only the name goes through ConvertForward; the id is kept exactly as read.
                _sectionContext.CurrentSection = new Section(sectionId, _conversionService.ConvertForward(sectionName));
                return;
            }
            // Recording happens on the end tag, so slide ids added by SectionSlideIdRoute between
            // the tags are already in the section's list. Entities that are neither start nor end
            // tags change nothing.
            if (entity.IsEndTag())
            {
                _sectionContext.RecordCurrentSection();
            }
        }
    }
}

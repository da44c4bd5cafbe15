/*
 * For every section, enters a custom context through ContextInfoService. The context is labelled
 * with the section context code, name and description resources and the section's name, with no
 * colour.
 */
using System.Drawing;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Resources;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Presentation
{
    internal class SectionStructureInfoPreProcessRoute : IRoute<PreProcessSection>
    {
        private readonly ContextInfoService _contextInfoService;

        public SectionStructureInfoPreProcessRoute(ContextInfoService contextInfoService)
        {
            _contextInfoService = contextInfoService;
        }

        public bool CanHandle(PreProcessSection preProcessSection)
        {
            // Always true, so each section gets its own context entry.
            return true;
        }

        public void Handle(PreProcessSection preProcessSection)
        {
            var sectionName = preProcessSection.Section.Name;
            _contextInfoService.EnterCustomContextAndSetStructureInfo(PowerPointStringResources.SectionContextInfoCode,
                PowerPointStringResources.SectionContextInfoName,PowerPointStringResources.SectionContextInfoDescription,
                sectionName, Color.Empty);
        }
    }
}

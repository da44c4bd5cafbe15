/*
 * Brackets each presentation section in its own custom context: the pre-process handler enters it
 * using the section's name, and the post-process handler leaves it. Leaving takes no section
 * argument, so the two handlers must be called in matching pairs.
 */
using System.Drawing;

using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Resources;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Presentation
{
  internal class SectionStructureInfoRoute
  {
    private readonly ContextInfoService _contextInfoService;

    public SectionStructureInfoRoute(ContextInfoService contextInfoService)
    {
      _contextInfoService = contextInfoService;
    }

    public void Handle(PreProcessSection preProcessSection)
    {
      var name = preProcessSection.Section.Name;
      // The section name becomes the structure value, set beside fixed resource text for the code,
      // name and description; default(Color) passes the empty colour.
      _contextInfoService.EnterCustomContextAndSetStructureInfo(
        PowerPointStringResources.SectionContextInfoCode,
        PowerPointStringResources.SectionContextInfoName,
        PowerPointStringResources.SectionContextInfoDescription,
        name,
        default(Color));
    }

    public void Handle(PostProcessSection postProcessSection) => _contextInfoService.LeaveCurrentContextAndStructureInfo();

  }
}

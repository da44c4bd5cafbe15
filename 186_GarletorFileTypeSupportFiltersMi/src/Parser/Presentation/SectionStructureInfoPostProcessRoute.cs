/*
 * Accepts every PostProcessSection, because CanHandle returns true without looking at its
 * argument. For each one it tells ContextInfoService to leave the current context together with
 * its structure info.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Presentation
{
  internal class SectionStructureInfoPostProcessRoute : IRoute<PostProcessSection>
  {
    private readonly ContextInfoService _contextInfoService;

    public SectionStructureInfoPostProcessRoute(ContextInfoService contextInfoService)
    {
      _contextInfoService = contextInfoService;
    }
    
    public bool CanHandle(PostProcessSection postProcessSection)
    {
      return true;
    }

    public void Handle(PostProcessSection postProcessSection)
    {
      _contextInfoService.LeaveCurrentContextAndStructureInfo();
    }
  }
}

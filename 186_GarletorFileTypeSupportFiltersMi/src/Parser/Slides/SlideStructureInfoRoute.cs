/*
 * Wraps each slide in a structure context under a fixed slide code and records the slide's id as
 * metadata, then leaves that context on the slide's post-process event.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Slides
{
  internal class SlideStructureInfoRoute
  {
    private readonly ContextInfoService _contextInfoService;

    public SlideStructureInfoRoute(ContextInfoService contextInfoService)
    {
      _contextInfoService = contextInfoService;
    }

    public void Handle(PreProcessSlide preProcessSlide)
    {
      var contextInfo = _contextInfoService.EnterContextAndSetStructureInfo("garletor:slide", null);
      // The id goes on the context just entered, so it stays with that slide's context until the
      // post handler leaves it.
      contextInfo.SetMetaData("SlideId", preProcessSlide.Reference.SlideId);
    }

    public void Handle(PostProcessSlide postProcessSlide) => _contextInfoService.LeaveCurrentContextAndStructureInfo();
  }
}

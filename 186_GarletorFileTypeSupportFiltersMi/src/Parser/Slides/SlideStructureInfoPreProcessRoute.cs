/*
 * Opens a "garletor:slide" context before each slide is processed, and records the slide's SlideId
 * on that context as metadata.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Slides
{
	internal class SlideStructureInfoPreProcessRoute : IRoute<PreProcessSlide>
	{
		private readonly ContextInfoService _contextInfoService;

		public SlideStructureInfoPreProcessRoute(ContextInfoService contextInfoService)
		{
			_contextInfoService = contextInfoService;
		}

		public bool CanHandle(PreProcessSlide preProcessSlide)
		{
			return true;
		}

		public void Handle(PreProcessSlide preProcessSlide)
		{
			var context = _contextInfoService.EnterContextAndSetStructureInfo("garletor:slide");
			// The value comes from SlideReference.SlideId, which is set after the reference is
			// constructed.
			context.SetMetaData("SlideId", preProcessSlide.Reference.SlideId);
		}
	}
}

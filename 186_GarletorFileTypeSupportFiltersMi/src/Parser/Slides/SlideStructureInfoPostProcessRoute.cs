/*
 * Closes the slide's context and structure info after each slide is processed. It is the partner
 * of SlideStructureInfoPreProcessRoute.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Slides
{
	internal class SlideStructureInfoPostProcessRoute : IRoute<PostProcessSlide>
	{
		private readonly ContextInfoService _contextInfoService;

		public SlideStructureInfoPostProcessRoute(ContextInfoService contextInfoService)
		{
			_contextInfoService = contextInfoService;
		}

		/// <summary>
		/// Accepts every slide, just as the pre-process route does, so each slide that enters a
		/// context also leaves it.
		/// </summary>
		public bool CanHandle(PostProcessSlide preProcessSlide)
		{
			return true;
		}

		public void Handle(PostProcessSlide preProcessSlide)
		{
			_contextInfoService.LeaveCurrentContextAndStructureInfo();
		}
	}
}

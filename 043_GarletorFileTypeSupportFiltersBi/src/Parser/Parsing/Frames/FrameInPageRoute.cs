/*
 * Attaches a frame found on a page to the graphic objects of the page being built in the shared
 * page creation context, which is resolved from the container at construction.
 */
using Autofac;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Pages;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Frames
{
	internal class FrameInPageRoute : AbstractFrameRoute
	{
		private readonly PageCreationContext _pageCreationContext;

		public FrameInPageRoute(IComponentContext diContainer)
			: base(diContainer)
		{
			_pageCreationContext = diContainer.Resolve<PageCreationContext>();
		}

		protected override void AddToParent(Frame frame)
		{
			_pageCreationContext.PageInProgress.GraphicObjects.Add(frame);
		}
	}
}

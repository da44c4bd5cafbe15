/*
 * Attaches a frame nested in another frame to the graphic objects of whichever frame is on top of
 * the shared frame stack when AddToParent runs.
 */
using Autofac;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Frames
{
	internal class FrameInFrameRoute : AbstractFrameRoute
	{
		private readonly FrameParsingContext _frameParsingContext;

		public FrameInFrameRoute(IComponentContext diContainer)
			: base(diContainer)
		{
			_frameParsingContext = diContainer.Resolve<FrameParsingContext>();
		}

		protected override void AddToParent(Frame frame)
		{
			_frameParsingContext.CurrentFrame.GraphicObjects.Add(frame);
		}
	}
}

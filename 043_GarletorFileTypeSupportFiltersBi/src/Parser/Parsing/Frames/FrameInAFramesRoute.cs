/*
 * Attaches a frame parsed inside the AFrames collection to the object model's AFrames list. The
 * model context is resolved from the container at construction.
 */
using Autofac;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Frames
{
	internal class FrameInAFramesRoute : AbstractFrameRoute
	{
		private readonly FrameMaker.Parser.MifObjectModel.MifObjectModelContext _mifObjectModelContext;

		public FrameInAFramesRoute(IComponentContext diContainer)
			: base(diContainer)
		{
			_mifObjectModelContext = diContainer.Resolve<FrameMaker.Parser.MifObjectModel.MifObjectModelContext>();
		}

		protected override void AddToParent(Frame frame)
		{
			_mifObjectModelContext.AFrames.Add(frame);
		}
	}
}

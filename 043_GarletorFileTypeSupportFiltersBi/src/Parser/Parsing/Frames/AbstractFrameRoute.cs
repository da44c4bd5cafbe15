/*
 * Turns each Frame collection start tag in the MIF entity stream into a new Frame, lets a subclass
 * attach it to its parent, then makes it the current frame in the shared frame parsing context so
 * later routes can add content to it.
 */
#region Using Directives
using Autofac;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;
#endregion

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Frames
{
	internal abstract class AbstractFrameRoute : FilterRoute<MifEntity>
	{
		private readonly FrameParsingContext _frameParsingContext;

		protected AbstractFrameRoute(IComponentContext diContainer)
		{
			_frameParsingContext = diContainer.Resolve<FrameParsingContext>();
		}

		protected abstract void AddToParent(Frame frame);

		protected sealed override bool CanHandle(MifEntity message)
		{
			return message.Type == EntityType.CollectionStartTag && message.Name == "Frame";
		}

		protected sealed override void Handle(MifEntity message)
		{
			var frame = new Frame();
			// Runs before SetCurrentFrame, so a subclass that reads the frame context here still
			// sees the previously current frame.
			AddToParent(frame);
			_frameParsingContext.SetCurrentFrame(frame);
		}
	}
}

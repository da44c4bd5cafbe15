/*
 * Attaches a parsed text line to the frame currently being parsed, placing it among that frame's
 * graphic objects.
 */
using Autofac;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Frames;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.TextLines
{
    internal class TextLineInFrameRoute : AbstractTextLineRoute
    {
        private readonly FrameParsingContext _frameParsingContext;

        public TextLineInFrameRoute(IComponentContext diContainer) : base(diContainer)
        {
            _frameParsingContext = diContainer.Resolve<FrameParsingContext>();
        }

        /// <summary>
        /// This depends on FrameParsingContext.CurrentFrame being set. Otherwise the Add call has
        /// no frame to reach.
        /// </summary>
        protected override void AddToParent(MifObjectModel.TextLine textLine)
        {
            _frameParsingContext.CurrentFrame.GraphicObjects.Add(textLine);
        }
    }
}

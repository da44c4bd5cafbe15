/*
 * Attaches a newly started text rectangle to the current frame's graphic objects. Its ID,
 * next-rectangle link and offsets are filled in afterwards on this same object.
 */
using Autofac;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Frames;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.TextRectangle
{
    internal class TextRectangleAsFrameChildRoute : AbstractChildTextRectangleRoute
    {
        private readonly FrameParsingContext _frameParsingContext;

        public TextRectangleAsFrameChildRoute(IComponentContext diContainer)
            : base(diContainer)
        {
            _frameParsingContext = diContainer.Resolve<FrameParsingContext>();
        }

        /// <summary>
        /// This requires FrameParsingContext.CurrentFrame to be set when the TextRect start tag
        /// arrives.
        /// </summary>
        protected override void AddToParent(MifObjectModel.TextRectangle textRect)
        {
            _frameParsingContext.CurrentFrame.GraphicObjects.Add(textRect);
        }
    }
}

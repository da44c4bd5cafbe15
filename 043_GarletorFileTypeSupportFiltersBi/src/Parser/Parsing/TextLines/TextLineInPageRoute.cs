/*
 * Attaches a parsed text line directly to the page being built rather than to a frame, placing it
 * among the page's graphic objects.
 */
using Autofac;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Frames;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Pages;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.TextLines
{
    internal class TextLineInPageRoute : AbstractTextLineRoute
    {
        private readonly PageCreationContext _pageCreationContext;

        public TextLineInPageRoute(IComponentContext diContainer) : base(diContainer)
        {
            _pageCreationContext = diContainer.Resolve<PageCreationContext>();
        }

        /// <summary>
        /// This requires PageCreationContext.PageInProgress to be non-null when the text line is
        /// attached.
        /// </summary>
        protected override void AddToParent(MifObjectModel.TextLine textLine)
        {
            _pageCreationContext.PageInProgress.GraphicObjects.Add(textLine);
        }
    }
}

/*
 * Attaches a newly started text rectangle to the page being built. Its details are set later on
 * the already-attached instance through TextRectangleCreationContext.
 */
using Autofac;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Pages;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.TextRectangle
{
    internal class TextRectangleAsPageChildRoute : AbstractChildTextRectangleRoute
    {
        private readonly PageCreationContext _pageContext;

        public TextRectangleAsPageChildRoute(IComponentContext diContainer)
            : base(diContainer)
        {
            _pageContext = diContainer.Resolve<PageCreationContext>();
        }

        /// <summary>
        /// This requires PageCreationContext.PageInProgress to be non-null when the TextRect start
        /// tag is handled.
        /// </summary>
        protected override void AddToParent(MifObjectModel.TextRectangle textRect)
        {
            _pageContext.PageInProgress.GraphicObjects.Add(textRect);
        }
    }
}

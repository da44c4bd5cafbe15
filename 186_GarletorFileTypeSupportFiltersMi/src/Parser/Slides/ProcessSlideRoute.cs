/*
 * Handles the post-processing message by passing each content element of the current slide to the
 * shared content visitor, which routes it to the matching processor.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Slides
{
    using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
    using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Presentation;

    internal class ProcessSlideRoute : IRoute<PostProcessSlide>
    {
        private readonly PresentationContext _presentationContext;
        private readonly SlideContentVisitor _slideContentVisitor;

        public ProcessSlideRoute(PresentationContext presentationContext, SlideContentVisitor slideContentVisitor)
        {
            _presentationContext = presentationContext;
            _slideContentVisitor = slideContentVisitor;
        }

        /// <summary>
        /// Hidden slides are rejected here, so their content is never visited.
        /// </summary>
        public bool CanHandle(PostProcessSlide postProcessSlide)
        {
            if (_presentationContext.CurrentSlide.IsHidden)
            {
                return false;
            }

            return true;
        }

        public void Handle(PostProcessSlide postProcessSlide)
        {
            // Elements arrive in the order the slide's content sorts them by position.
            foreach (var contentElement in _presentationContext.CurrentSlide.Content)
            {
                contentElement.AcceptVisitor(_slideContentVisitor);
            }
        }
    }
}

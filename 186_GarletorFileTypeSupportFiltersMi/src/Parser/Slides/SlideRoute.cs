using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Presentation;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Slides
{
    /// <summary>
    /// Reads whether the slide being parsed is hidden (show="0" on p:sld); the content of a hidden
    /// slide, its notes and comments are not extracted.
    /// </summary>
    internal class SlideRoute : IRoute<Entity>
    {
        private readonly PresentationContext _presentationContext;

        /// <summary>
        /// The parser context is taken as the registrar gives it; the slide's reference is already
        /// stored there from the presentation part.
        /// </summary>
        public SlideRoute(PowerPointParserContext powerPointParserContext, PresentationContext presentationContext)
        {
            _presentationContext = presentationContext;
        }

        public bool CanHandle(Entity entity)
        {
            return entity.LocalNameIs(SlideConstants.SlideTag) && entity.IsStartOrEmptyTag() && _presentationContext.CurrentSlide != null;
        }

        public void Handle(Entity entity)
        {
            var show = entity.GetAttributeByLocalName("show").Value;
            _presentationContext.CurrentSlide.IsHidden = show == "0" || show == "false";
        }
    }
}

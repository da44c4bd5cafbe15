/*
 * Sets the writer context's hidden-slide flag from the show attribute of each slide root element
 * as it is written, for later writers to read.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Slides
{
    /// <summary>
    /// Reads whether the slide being written is hidden (show="0" on p:sld).
    /// </summary>
    internal class PresentationSlideRoute : IRoute<Entity>
    {
        private readonly PowerPointWriterContext _powerPointWriterContext;

        public PresentationSlideRoute(PowerPointWriterContext powerPointWriterContext)
        {
            _powerPointWriterContext = powerPointWriterContext;
        }

        public bool CanHandle(Entity entity)
        {
            return entity.LocalNameIs("sld") && entity.IsStartOrEmptyTag();
        }

        public void Handle(Entity entity)
        {
            var show = entity.GetAttributeByLocalName("show").Value;
            // Only "0" and "false" mark the slide hidden; "1", "true" and any other value leave it
            // shown. The flag is reset for every slide.
            _powerPointWriterContext.IsHiddenSlide = show == "0" || show == "false";
        }
    }
}

/*
 * Fills the current slide master's title, body or other text styles. A start tag resets the shared
 * DrawingFormattingContext. At the end tag, whatever TextListStyles that context then holds is
 * handed to the master's MasterTextStyles under the element's name.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.SlideTemplates;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.SlideMasters
{
    /// <summary>
    /// Reads one of the slide master's text styles (p:titleStyle, p:bodyStyle, p:otherStyle) into
    /// the master's text styles: the list styles read between its start and end tags.
    /// </summary>
    internal class MasterTextStyleRoute : IRoute<Entity>
    {
        private readonly SlideMasterContext _slideMasterContext;
        private readonly SlideTemplatesContext _slideTemplatesContext;
        private readonly DrawingFormattingContext _drawingFormattingContext;

        public MasterTextStyleRoute(SlideMasterContext slideMasterContext, SlideTemplatesContext slideTemplatesContext,
            DrawingFormattingContext drawingFormattingContext)
        {
            _slideMasterContext = slideMasterContext;
            _slideTemplatesContext = slideTemplatesContext;
            _drawingFormattingContext = drawingFormattingContext;
        }

        public bool CanHandle(Entity entity)
        {
            return entity.LocalNameIs("titleStyle") || entity.LocalNameIs("bodyStyle") || entity.LocalNameIs("otherStyle");
        }

        public void Handle(Entity entity)
        {
            // An empty tag passes both checks, so the formatting is reset and stored at once,
            // giving the master freshly prepared styles.
            if (entity.IsStartOrEmptyTag())
            {
                _drawingFormattingContext.PrepareNewFormatting();
            }

            if (!entity.IsEndOrEmptyTag())
            {
                return;
            }

            var masterTextStyles = _slideTemplatesContext.GetMasterTextStyles(_slideMasterContext.CurrentSlideMasterId);
            // When there is no master template for the current id, the styles that were read are
            // dropped.
            if (masterTextStyles == null)
            {
                return;
            }

            var textStyles = _drawingFormattingContext.TextListStyles;
            if (entity.LocalNameIs("titleStyle"))
            {
                masterTextStyles.TitleStyles = textStyles;
            }
            else if (entity.LocalNameIs("bodyStyle"))
            {
                masterTextStyles.BodyStyles = textStyles;
            }
            else
            {
                // CanHandle admits only three names, so an element that is neither titleStyle nor
                // bodyStyle here is otherStyle.
                masterTextStyles.OtherStyles = textStyles;
            }
        }
    }
}

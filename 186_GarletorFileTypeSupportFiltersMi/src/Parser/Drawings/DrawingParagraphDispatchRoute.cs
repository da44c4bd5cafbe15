/*
 * Route for drawing paragraphs: when an element named "p" is not to be skipped, it hands the
 * element's entity type and the paragraph dispatch configuration to ActiveDispatchRoutesService.
 * The skip decision reads shared state when CanHandle is called: the slide locator's master view
 * flag, the illustration currently being processed and the header and footer setting. So the
 * result for the same element depends on where the reader stands.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.SlideContentLocation;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings
{
    /// <summary>
    /// Switches to the paragraph routes inside a drawing paragraph (a:p), unless the paragraph is
    /// not to be extracted: it stands in a master view that is not translated, or in a header,
    /// footer, date or slide number placeholder while those are not processed.
    /// </summary>
    internal class DrawingParagraphDispatchRoute : IRoute<Entity>
    {
        private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;
        private readonly DrawingParagraphDispatchConfiguration _dispatchConfiguration;
        private readonly SlideContentLocator _slideContentLocator;
        private readonly IllustrationProcessorContext _illustrationProcessorContext;
        private readonly PowerPointParserContext _powerPointParserContext;

        public DrawingParagraphDispatchRoute(ActiveDispatchRoutesService activeDispatchRoutesService,
            DrawingParagraphDispatchConfiguration dispatchConfiguration, SlideContentLocator slideContentLocator,
            IllustrationProcessorContext illustrationProcessorContext, PowerPointParserContext powerPointParserContext)
        {
            _activeDispatchRoutesService = activeDispatchRoutesService;
            _dispatchConfiguration = dispatchConfiguration;
            _slideContentLocator = slideContentLocator;
            _illustrationProcessorContext = illustrationProcessorContext;
            _powerPointParserContext = powerPointParserContext;
        }

        public bool CanHandle(Entity entity)
        {
            // The && short-circuits, so the skip rules are only evaluated for elements named "p".
            return entity.LocalNameIs("p") && !IsSkippedParagraph();
        }

        public void Handle(Entity entity)
        {
            // Only the entity's type is passed on, together with the paragraph configuration.
            _activeDispatchRoutesService.Process(entity.EntityType, _dispatchConfiguration);
        }

        private bool IsSkippedParagraph()
        {
            // This check comes first and wins whatever the illustration or the settings are.
            if (_slideContentLocator.IsInsideNonTranslatableMasterView)
            {
                return true;
            }

            var illustration = _illustrationProcessorContext.CurrentlyProcessedIllustration;
            // No current illustration means the paragraph is kept. A header or footer placeholder
            // is skipped only while ProcessHeadersAndFooters is false; with the setting true it is
            // dispatched like any other.
            return illustration != null && illustration.IsHeaderOrFooterPlaceholderShapeType()
                && !_powerPointParserContext.Settings.CommonSettings.ProcessHeadersAndFooters;
        }
    }
}

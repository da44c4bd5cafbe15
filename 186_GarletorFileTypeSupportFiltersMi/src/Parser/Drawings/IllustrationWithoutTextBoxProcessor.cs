/*
 * Extracts the translatable parts of an illustration that has no text box: its alternative text
 * and the hyperlink placed over it. ProcessIllustrationWithoutTextBox first records the
 * illustration in the shared processor context. It then runs the alternative-text step, followed
 * by the hyperlink step. Each step does nothing while the slide content locator reports a
 * non-translatable master view, and each step also follows its own switch in the common settings.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Hyperlinks;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.SlideContentLocation;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Settings;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings
{
    /// <summary>
    /// All collaborators are injected, so the shared context and locators are owned elsewhere and
    /// may be shared with other processors.
    /// </summary>
    internal class IllustrationWithoutTextBoxProcessor
    {
        private readonly IllustrationProcessorContext _illustrationProcessorContext;
        private readonly PowerPointParserContext _powerPointParserContext;
        private readonly AltTextParagraphUnitOutputService _altTextParagraphUnitOutputService;
        private readonly SlideContentLocator _slideContentLocator;
        private readonly IllustrationHyperlinkProcessor _illustrationHyperlinksProcessor;
        private readonly IllustrationContentLocator _illustrationContentLocator;

        public IllustrationWithoutTextBoxProcessor(
            IllustrationProcessorContext illustrationProcessorContext,
            PowerPointParserContext powerPointParserContext, 
            AltTextParagraphUnitOutputService altTextParagraphUnitOutputService, 
            SlideContentLocator slideContentLocator,
            IllustrationHyperlinkProcessor illustrationHyperlinksProcessor,
            IllustrationContentLocator illustrationContentLocator
            )
        {
            _illustrationProcessorContext = illustrationProcessorContext;
            _powerPointParserContext = powerPointParserContext;
            _altTextParagraphUnitOutputService = altTextParagraphUnitOutputService;
            _slideContentLocator = slideContentLocator;
            _illustrationHyperlinksProcessor = illustrationHyperlinksProcessor;
            _illustrationContentLocator = illustrationContentLocator;
        }

        public void ProcessIllustrationWithoutTextBox(PowerPointIllustration illustrationWithoutTextBox)
        {
            // Set before either step so that components reading the shared context see this
            // illustration. It is never cleared here, so it keeps pointing at this illustration
            // until the next call replaces it.
            _illustrationProcessorContext.CurrentlyProcessedIllustration = illustrationWithoutTextBox;

            ProcessAlternativeText(illustrationWithoutTextBox);
            ProcessHyperlink(illustrationWithoutTextBox);
        }

        private void ProcessAlternativeText(PowerPointIllustration illustrationWithoutTextBox)
        {
            if (_slideContentLocator.IsInsideNonTranslatableMasterView)
            {
                return;
            }

            var commonSettings = _powerPointParserContext.Settings.CommonSettings;
            if (commonSettings.ExtractAlternativeText)
            {
                // The location is entered before output and exited afterwards, so the alternative
                // text is emitted under this illustration's location. If output throws, the exit
                // call is skipped.
                _illustrationContentLocator.SetLocationInIllustration(illustrationWithoutTextBox);
                _altTextParagraphUnitOutputService.OutputAlternativeText(illustrationWithoutTextBox);
                _illustrationContentLocator.ExitCurrentLocation();
            }
        }

        private void ProcessHyperlink(PowerPointIllustration illustrationWithoutTextBox)
        {
            if (_slideContentLocator.IsInsideNonTranslatableMasterView)
            {
                return;
            }

            var commonSettings = _powerPointParserContext.Settings.CommonSettings;
            // An illustration without a hyperlink over it is skipped even when hyperlink
            // extraction is switched on.
            if (commonSettings.ExtractHyperlinks && illustrationWithoutTextBox.HyperlinkOverIllustration != null)
            {
                _illustrationHyperlinksProcessor.Process(illustrationWithoutTextBox.HyperlinkOverIllustration);
            }
        }
    }
}

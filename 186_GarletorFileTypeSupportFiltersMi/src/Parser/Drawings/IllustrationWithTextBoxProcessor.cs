/*
 * Processes one PowerPoint illustration that carries a text box. Header and footer placeholders
 * are skipped unless the settings allow them. Otherwise the illustration is recorded as current in
 * the shared processor context, and then four steps run in a fixed order: alternative text, the
 * hyperlink on the whole illustration, the font reference entities, and the text box body
 * entities. Font reference and body entities are replayed through fresh dispatchers built from the
 * injected configurations. Hyperlinks gathered per paragraph in the hyperlinks context are handled
 * separately through ProcessHyperlinksOverTextBody, which matches them against the locator's
 * text-body hyperlinks and then clears them.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Illustrations;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser.Hyperlinks;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings.FontReferences;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Hyperlinks;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.SlideContentLocation;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Settings;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings
{
    internal class IllustrationWithTextBoxProcessor
    {
        private readonly TextBoxDispatcherConfiguration _textBoxDispatcherConfiguration;
        private readonly FontReferenceDispatcherConfiguration _fontReferenceDispatcherConfiguration;
        private readonly IllustrationProcessorContext _illustrationProcessorContext;
        private readonly PowerPointParserContext _powerPointParserContext;
        private readonly AltTextParagraphUnitOutputService _altTextParagraphUnitOutputService;
        private readonly SlideContentLocator _slideContentLocator;
        private readonly IllustrationHyperlinkProcessor _illustrationHyperlinksProcessor;
        private readonly IllustrationHyperlinksContext _illustrationHyperlinksContext;
        private readonly IllustrationContentLocator _illustrationContentLocator;

        public IllustrationWithTextBoxProcessor(TextBoxDispatcherConfiguration textBoxDispatcherConfiguration,
            FontReferenceDispatcherConfiguration fontReferenceDispatcherConfiguration,
            IllustrationProcessorContext illustrationProcessorContext, PowerPointParserContext powerPointParserContext,
            AltTextParagraphUnitOutputService altTextParagraphUnitOutputService,
            SlideContentLocator slideContentLocator, IllustrationHyperlinkProcessor illustrationHyperlinksProcessor,
            IllustrationHyperlinksContext illustrationHyperlinksContext,
            IllustrationContentLocator illustrationContentLocator)
        {
            _textBoxDispatcherConfiguration = textBoxDispatcherConfiguration;
            _fontReferenceDispatcherConfiguration = fontReferenceDispatcherConfiguration;
            _illustrationProcessorContext = illustrationProcessorContext;
            _powerPointParserContext = powerPointParserContext;
            _altTextParagraphUnitOutputService = altTextParagraphUnitOutputService;
            _slideContentLocator = slideContentLocator;
            _illustrationHyperlinksProcessor = illustrationHyperlinksProcessor;
            _illustrationHyperlinksContext = illustrationHyperlinksContext;
            _illustrationContentLocator = illustrationContentLocator;
        }

        public void ProcessIllustrationWithTextBox(IllustrationWithTextBox illustrationWithTextBox)
        {
            // A header or footer placeholder with ProcessHeadersAndFooters off is dropped
            // entirely. Even the current-illustration context is left as it was.
            if (illustrationWithTextBox.IsHeaderOrFooterPlaceholderShapeType() &&
                !_powerPointParserContext.Settings.CommonSettings.ProcessHeadersAndFooters)
            {
                return;
            }

            // This is set before any step below runs, so everything reading the processor context
            // during those steps sees this illustration. This method does not reset it afterwards.
            _illustrationProcessorContext.CurrentlyProcessedIllustration = illustrationWithTextBox;

            ProcessAlternativeText(illustrationWithTextBox);

            ProcessHyperlinkOverIllustration(illustrationWithTextBox);

            ProcessFontReference(illustrationWithTextBox);

            ProcessTextBoxBody(illustrationWithTextBox);
        }

        /// <summary>
        /// The font reference is optional, and without one nothing is published.
        /// </summary>
        private void ProcessFontReference(PowerPointIllustration illustration)
        {
            if (illustration.FontReference == null)
            {
                return;
            }

            // Each call builds a new dispatcher that holds only the font reference routes.
            // Entities are published in the order the collection yields them.
            var dispatcher = new Core.Infrastructure.Dispatcher();
            _fontReferenceDispatcherConfiguration.Configure(dispatcher);
            foreach (var entity in illustration.FontReference.Entities)
            {
                dispatcher.Publish(entity);
            }
        }

        /// <summary>
        /// The body entities are dispatched between entering and leaving the illustration's
        /// location in the content locator, so body content is placed inside the illustration.
        /// There is no try/finally, so an exception from a route leaves the location entered.
        /// </summary>
        private void ProcessTextBoxBody(IllustrationWithTextBox illustrationWithTextBox)
        {
            _illustrationContentLocator.SetLocationInIllustration(illustrationWithTextBox);

            var dispatcher = new Core.Infrastructure.Dispatcher();
            _textBoxDispatcherConfiguration.Configure(dispatcher);
            foreach (var entity in illustrationWithTextBox.TextBox.BodyEntities)
            {
                dispatcher.Publish(entity);
            }

            _illustrationContentLocator.ExitCurrentLocation();
        }

        private void ProcessAlternativeText(IllustrationWithTextBox illustrationWithTextBox)
        {
            // Alternative text is not output for shapes inside a master view that the slide
            // locator reports as non-translatable.
            if (_slideContentLocator.IsInsideNonTranslatableMasterView)
            {
                return;
            }

            var commonSettings = _powerPointParserContext.Settings.CommonSettings;
            // The output is wrapped in the same location enter/exit pair as the body.
            if (commonSettings.ExtractAlternativeText)
            {
                _illustrationContentLocator.SetLocationInIllustration(illustrationWithTextBox);

                _altTextParagraphUnitOutputService.OutputAlternativeText(illustrationWithTextBox);

                _illustrationContentLocator.ExitCurrentLocation();
            }
        }

        /// <summary>
        /// This runs only outside non-translatable master views and only when ExtractHyperlinks is
        /// on. An illustration without a hyperlink is skipped.
        /// </summary>
        private void ProcessHyperlinkOverIllustration(IllustrationWithTextBox illustrationWithTextBox)
        {
            if (_slideContentLocator.IsInsideNonTranslatableMasterView)
            {
                return;
            }

            var commonSettings = _powerPointParserContext.Settings.CommonSettings;
            if (!commonSettings.ExtractHyperlinks)
            {
                return;
            }

            if (illustrationWithTextBox.HyperlinkOverIllustration == null) return;
            var hyperlink = illustrationWithTextBox.HyperlinkOverIllustration;
            _illustrationHyperlinksProcessor.Process(hyperlink);
        }

        /// <summary>
        /// This handles hyperlinks collected for the current paragraph and uses the same two guards
        /// as the illustration hyperlink. When either guard returns early, the paragraph's
        /// collected list is not cleared here.
        /// </summary>
        public void ProcessHyperlinksOverTextBody()
        {
            if (_slideContentLocator.IsInsideNonTranslatableMasterView)
            {
                return;
            }

            var commonSettings = _powerPointParserContext.Settings.CommonSettings;
            if (!commonSettings.ExtractHyperlinks)
            {
                return;
            }

            ProcessHyperlinkFromCurrentParagraph();
        }

        /// <summary>
        /// Each collected hyperlink is passed to the processor as the list of text-body hyperlinks
        /// that match it, even when that list is empty. The collection is then cleared so the next
        /// paragraph starts empty.
        /// </summary>
        private void ProcessHyperlinkFromCurrentParagraph()
        {
            foreach (var hyperlink in _illustrationHyperlinksContext.HyperlinksInCurrentParagraph)
            {
                var hyperlinksInsideTextBody = GetHyperlinksInsideTextBody(hyperlink);
                _illustrationHyperlinksProcessor.Process(hyperlinksInsideTextBody);
            }

            _illustrationHyperlinksContext.ClearHyperlinksOfCurrentParagraph();
        }

        /// <summary>
        /// Two hyperlinks match when both the relationship Id and the Tooltip are equal, and two
        /// null tooltips count as equal. For example, with text-body links (rId3, null) and (rId3,
        /// "x"), a collected (rId3, null) matches only the first. Two identical collected
        /// hyperlinks process the same matches twice.
        /// </summary>
        private List<IllustrationHyperlink> GetHyperlinksInsideTextBody(IllustrationHyperlink hyperlink)
        {
            return _illustrationContentLocator.GetHyperlinksInsideTextBody().Where(h =>
                    h.Relationship.Id == hyperlink.Relationship.Id && h.Tooltip == hyperlink.Tooltip)
                .ToList();
        }
    }
}

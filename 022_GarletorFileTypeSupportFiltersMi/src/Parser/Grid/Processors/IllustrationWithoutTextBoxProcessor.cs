/*
 * Outputs the translatable parts of a single illustration that has no text box: first its
 * alternative-text title and description, then its hyperlink units through
 * IllustrationHyperlinksProcessor. The illustration is recorded in the shared
 * IllustrationProcessorContext first, so anything reading that context sees it while the units are
 * produced. Unlike GroupProcessor, it enters and leaves no structure context.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Drawings;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid.Illustrations;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid.Processors
{
    internal class IllustrationWithoutTextBoxProcessor
    {
        private readonly IllustrationProcessorContext _illustrationProcessorContext;
        private readonly IllustrationHyperlinksProcessor _illustrationHyperlinksProcessor;
        private readonly IllustrationAltTextParagraphUnitOutputService _illustrationAltTextParagraphUnitOutputService;
        private readonly ExcelParserContext _excelParserContext;

        public IllustrationWithoutTextBoxProcessor(IllustrationProcessorContext illustrationProcessorContext,
            IllustrationHyperlinksProcessor illustrationHyperlinksProcessor,
            IllustrationAltTextParagraphUnitOutputService illustrationAltTextParagraphUnitOutputService,
            ExcelParserContext excelParserContext)
        {
            _illustrationProcessorContext = illustrationProcessorContext;
            _illustrationHyperlinksProcessor = illustrationHyperlinksProcessor;
            _illustrationAltTextParagraphUnitOutputService = illustrationAltTextParagraphUnitOutputService;
            _excelParserContext = excelParserContext;
        }

        public void ProcessIllustrationWithoutTextBox(IllustrationWithoutTextBox illustrationWithoutTextBox)
        {
            // Hidden illustrations are skipped entirely, with nothing recorded in the shared
            // context, unless hidden content processing is enabled.
            if (illustrationWithoutTextBox.IsHidden && !_excelParserContext.Settings.CommonSettings.ProcessHiddenContent)
            {
                return;
            }

            // This overwrites whatever was set before, such as an enclosing group, and is not
            // restored afterwards.
            _illustrationProcessorContext.CurrentlyProcessedIllustration = illustrationWithoutTextBox;
            ProcessAlternativeText(illustrationWithoutTextBox);
            ProcessHyperlink(illustrationWithoutTextBox);
        }

        private void ProcessAlternativeText(IllustrationWithoutTextBox illustrationWithoutTextBox)
        {
            // The title is output before the description, and both before any hyperlink units,
            // which fixes their order in the output.
            _illustrationAltTextParagraphUnitOutputService.OutputAlternativeTextTitleParagraphUnit(illustrationWithoutTextBox);
            _illustrationAltTextParagraphUnitOutputService.OutputAlternativeTextDescriptionParagraphUnit(illustrationWithoutTextBox);
        }

        private void ProcessHyperlink(IllustrationWithoutTextBox illustrationWithoutTextBox)
        {
            _illustrationHyperlinksProcessor.Process(illustrationWithoutTextBox);
        }
    }
}

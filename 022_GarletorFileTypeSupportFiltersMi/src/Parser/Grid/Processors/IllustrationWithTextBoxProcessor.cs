/*
 * Emits the translatable parts of one illustration that has a text box: first its alternative text
 * title and description, then the text box body, then its hyperlink. Hidden illustrations are
 * skipped unless the settings ask for hidden content. Before any output, the illustration is
 * stored in the shared illustration processor context, where the later steps can read it. The body
 * runs inside a context frame that is entered before, and left after, its entities are published
 * through a freshly configured dispatcher.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Drawings;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid.Illustrations;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid.Processors
{
    internal class IllustrationWithTextBoxProcessor
    {
        private readonly IllustrationProcessorContext _illustrationProcessorContext;
        private readonly TextBoxDispatcherConfiguration _dispatcherConfiguration;
        private readonly IllustrationHyperlinksProcessor _illustrationHyperlinksProcessor;
        private readonly IllustrationAltTextParagraphUnitOutputService _illustrationAltTextParagraphUnitOutputService;
        private readonly ExcelParserContext _excelParserContext;
        private readonly ContextInfoService _contextInfoService;

        public IllustrationWithTextBoxProcessor(IllustrationProcessorContext illustrationProcessorContext, TextBoxDispatcherConfiguration dispatcherConfiguration, 
            IllustrationHyperlinksProcessor illustrationHyperlinksProcessor, 
            IllustrationAltTextParagraphUnitOutputService illustrationAltTextParagraphUnitOutputService,
            ExcelParserContext excelParserContext,
            ContextInfoService contextInfoService)
        {
            _dispatcherConfiguration = dispatcherConfiguration;
            _illustrationHyperlinksProcessor = illustrationHyperlinksProcessor;
            _illustrationAltTextParagraphUnitOutputService = illustrationAltTextParagraphUnitOutputService;
            _excelParserContext = excelParserContext;
            _contextInfoService = contextInfoService;
            _illustrationProcessorContext = illustrationProcessorContext;
        }

        public void ProcessIllustrationWithTextBox(IllustrationWithTextBox illustrationWithTextBox)
        {
            // Hidden content is dropped only when the common setting turns hidden content off;
            // otherwise a hidden illustration goes through the same steps as a visible one.
            if (illustrationWithTextBox.IsHidden && !_excelParserContext.Settings.CommonSettings.ProcessHiddenContent)
            {
                return;
            }

            // Set before the three steps and not cleared afterwards, so it keeps pointing at this
            // illustration until the next one is processed.
            _illustrationProcessorContext.CurrentlyProcessedIllustration = illustrationWithTextBox;

            ProcessAlternativeText(illustrationWithTextBox);
            ProcessTextBoxBody(illustrationWithTextBox);
            ProcessHyperlink(illustrationWithTextBox);
        }

        private void ProcessAlternativeText(IllustrationWithTextBox illustrationWithTextBox)
        {
            _illustrationAltTextParagraphUnitOutputService.OutputAlternativeTextTitleParagraphUnit(illustrationWithTextBox);
            _illustrationAltTextParagraphUnitOutputService.OutputAlternativeTextDescriptionParagraphUnit(illustrationWithTextBox);
        }

        private void ProcessTextBoxBody(IllustrationWithTextBox illustrationWithTextBox)
        {
            EnterContextInfo(illustrationWithTextBox);

            // Each illustration gets a new dispatcher, configured by the shared configuration, so
            // the registrations made for one text box belong to that dispatcher alone.
            var textBoxDispatcher = new Dispatcher();
            _dispatcherConfiguration.Configure(textBoxDispatcher);

            // Entities are published one at a time, in the order the text box holds them.
            foreach (var textBoxEntity in illustrationWithTextBox.TextBox.BodyEntities)
            {
                textBoxDispatcher.Publish(textBoxEntity);
            }

            LeaveContextInfo();
        }

        private void EnterContextInfo(IllustrationWithTextBox illustrationWithTextBox)
        {
            // Form controls get the form context type; every other illustration type gets the
            // textbox context type.
            string contextType = illustrationWithTextBox.Type == IllustrationType.FormControl ? "garletor:form" : "garletor:textbox";
            _contextInfoService.EnterContextAndSetStructureInfo(contextType, null);
        }

        private void LeaveContextInfo()
        {
            _contextInfoService.LeaveCurrentContextAndStructureInfo();
        }

        private void ProcessHyperlink(IllustrationWithTextBox illustrationWithTextBox)
        {
            _illustrationHyperlinksProcessor.Process(illustrationWithTextBox);
        }
    }
}

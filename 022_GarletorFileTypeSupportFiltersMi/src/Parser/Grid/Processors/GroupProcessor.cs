/*
 * Outputs the translatable parts of a drawing group and then walks its member illustrations.
 * ProcessGroup first checks visibility. PreProcessGroup then records the group in the shared
 * IllustrationProcessorContext, outputs its alternative-text title and description, opens a
 * "garletor:group" context and outputs its hyperlink units. The members are then visited through
 * the sheet visitor, and PostProcessGroup closes the context. So every member processed in between
 * runs inside the group's context.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Drawings;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid.Illustrations;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid.Processors
{
    internal class GroupProcessor
    {
        private readonly ExcelParserContext _excelParserContext;
        private readonly IllustrationProcessorContext _illustrationProcessorContext;
        private readonly IllustrationHyperlinksProcessor _illustrationHyperlinksProcessor;
        private readonly IllustrationAltTextParagraphUnitOutputService _illustrationAltTextParagraphUnitOutputService;
        private readonly ContextInfoService _contextInfoService;

        public GroupProcessor(ExcelParserContext excelParserContext,
            IllustrationProcessorContext illustrationProcessorContext,
            IllustrationHyperlinksProcessor illustrationHyperlinksProcessor,
            IllustrationAltTextParagraphUnitOutputService illustrationAltTextParagraphUnitOutputService,
            ContextInfoService contextInfoService)
        {
            _excelParserContext = excelParserContext;
            _illustrationProcessorContext = illustrationProcessorContext;
            _illustrationHyperlinksProcessor = illustrationHyperlinksProcessor;
            _illustrationAltTextParagraphUnitOutputService = illustrationAltTextParagraphUnitOutputService;
            _contextInfoService = contextInfoService;
        }

        public void ProcessGroup(Group group, SheetVisitor sheetVisitor)
        {
            // A hidden group is skipped, with all its members, unless the settings ask for hidden
            // content. Returning here, before any context is entered, keeps the Enter and Leave
            // calls balanced.
            if(group.IsHidden && !_excelParserContext.Settings.CommonSettings.ProcessHiddenContent)
            {
                return;
            }

            PreProcessGroup(group);
            var isRightToLeft = _excelParserContext.CurrentSheet.IsRightToLeft;
            // The ordering is left to the group, which is given the current sheet's right-to-left
            // flag, so the visiting sequence can differ between sheet directions.
            foreach (var illustration in group.GetOrderedIllustrations(isRightToLeft))
            {
                illustration.AcceptVisitor(sheetVisitor);
            }
            // Leave undoes the Enter made in PreProcessGroup, so the two calls must stay paired.
            PostProcessGroup();
        }

        private void PreProcessGroup(Group group)
        {
            // This is not reset after the members are visited, so afterwards the shared context
            // may hold whatever illustration a member processor set last.
            _illustrationProcessorContext.CurrentlyProcessedIllustration = group;
            // Alt text is output before the group context is entered, so these units sit outside
            // it, while the hyperlink units below are output inside it.
            ProcessAlternativeText(group);
            EnterGroupContextAndSetStructureInfo();
            ProcessHyperlink(group);
        }

        private void ProcessAlternativeText(Group group)
        {
            _illustrationAltTextParagraphUnitOutputService.OutputAlternativeTextTitleParagraphUnit(group);
            _illustrationAltTextParagraphUnitOutputService.OutputAlternativeTextDescriptionParagraphUnit(group);
        }

        private void PostProcessGroup()
        {
            _contextInfoService.LeaveCurrentContextAndStructureInfo();
        }

        private void EnterGroupContextAndSetStructureInfo()
        {
            _contextInfoService.EnterContextAndSetStructureInfo("garletor:group");
        }

        private void ProcessHyperlink(Group group)
        {
            _illustrationHyperlinksProcessor.Process(group);
        }
    }
}

/*
 * Outputs a group's content. It sets the group as the illustration being processed, enters a group
 * context, emits the group's alternative text, visits each visible inner illustration in position
 * order, and finally leaves the context. The enter and leave calls on ContextInfoService bracket
 * all of the children's output, so their content sits inside the group's context. The direction
 * used for ordering depends on whether the source language is bidirectional.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Common.Culture;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.SlideContentLocation;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Slides;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings
{
    internal class GroupProcessor
    {
        private readonly ISourceLanguageProvider _sourceLanguageProvider;
        private readonly IllustrationProcessorContext _illustrationProcessorContext;
        private readonly ContextInfoService _contextInfoService;
        private readonly PowerPointParserContext _powerPointParserContext;
        private readonly AltTextParagraphUnitOutputService _altTextParagraphUnitOutputService;
        private readonly SlideContentLocator _slideContentLocator;
        private readonly IllustrationContentLocator _illustrationContentLocator;

        public GroupProcessor(ISourceLanguageProvider sourceLanguageProvider, IllustrationProcessorContext illustrationProcessorContext, 
            ContextInfoService contextInfoService, PowerPointParserContext powerPointParserContext, 
            AltTextParagraphUnitOutputService altTextParagraphUnitOutputService, SlideContentLocator slideContentLocator,
            IllustrationContentLocator illustrationContentLocator)
        {
            _illustrationProcessorContext = illustrationProcessorContext;
            _sourceLanguageProvider = sourceLanguageProvider;
            _contextInfoService = contextInfoService;
            _powerPointParserContext = powerPointParserContext;
            _altTextParagraphUnitOutputService = altTextParagraphUnitOutputService;
            _slideContentLocator = slideContentLocator;
            _illustrationContentLocator = illustrationContentLocator;
        }

        public void ProcessGroup(Group group, SlideContentVisitor slideContentVisitor)
        {
            PreProcessGroup(group);

            // The flag goes to the position comparer, so the same group can be ordered differently
            // when the source language is bidirectional.
            var rightToLeft = LanguageCulture.IsBidiLanguage(_sourceLanguageProvider.SourceLanguage);
            var innerIllustrations = group.GetOrderedIllustrations(rightToLeft);

            foreach (var innerIllustration in innerIllustrations)
            {
                // A hidden inner illustration is skipped whole, so none of its content is visited.
                if (innerIllustration.IsHidden)
                {                   
                    continue;
                }

                innerIllustration.AcceptVisitor(slideContentVisitor);
            }

            PostProcessGroup();
        }

        private void PreProcessGroup(Group group)
        {
            // This is set before the alternative text is output and before any child is visited.
            _illustrationProcessorContext.CurrentlyProcessedIllustration = group;
            _contextInfoService.EnterContextAndSetStructureInfo("garletor:group", null);

            ProcessAlternativeText(group);
        }

        private void ProcessAlternativeText(Group group)
        {
            // Alternative text is not output inside a non-translatable master view, but the
            // children are still visited.
            if (_slideContentLocator.IsInsideNonTranslatableMasterView)
            {
                return;
            }

            var generalSettings = _powerPointParserContext.Settings.CommonSettings;

            if (generalSettings.ExtractAlternativeText)
            {
                // The location is set for the group only while its alternative text is output and
                // is exited right after, so the children are not visited under it.
                _illustrationContentLocator.SetLocationInIllustration(group);
                _altTextParagraphUnitOutputService.OutputAlternativeText(group);
                _illustrationContentLocator.ExitCurrentLocation();
            }
        }

        private void PostProcessGroup()
        {
            // This call pairs with EnterContextAndSetStructureInfo in PreProcessGroup and closes
            // the group context after the last child.
            _contextInfoService.LeaveCurrentContextAndStructureInfo();
        }
    }
}

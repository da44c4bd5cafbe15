using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Constants;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.LineContents;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Processing.MifPara;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services.Parser;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Settings;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using System.Globalization;
using System.Linq;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Processing.ParaLine
{
    /// <summary>
    /// Character conversion is handled in the following way:
    /// 
    /// In MifParser: There are 2 mechanisms for handling char conversion:
    /// 1. OutsideFormattingProcessor - Intercepts all text lines from PgfBody that are not inside formatting tag (FTag).
    ///     Obtains all not escaped [&gt;xxx&lt; - this marks that char should be processed] chars from text, and publishes variable records for each. 
    /// 2. InsideFormattingProcessor - Intercepts all text lines inside formatting tag. Obtains all not escaped [&gt;xxx&lt; chars from text and publishes variable 
    ///     records for each of these
    /// 
    /// In FilterParser - for each MifChar message following route is processed: ProcessMifCharRoute
    /// 1. Getting the value of mif char name
    /// 2. Depelding on the type of character
    /// 2a. if DisplaySpecialCharsAsText setting is on - obtain char through convertion from mif char to real char; and then output
    ///     it as text, or as a non-translatable placeholder when the last applied font is a non-translatable style
    /// 2b. if DisplaySpecialCharsAsText setting is off - 
    ///     * handle case where character is handled with single placeholder tag (&lt;char value="x"/&gt;)
    /// </summary>
    internal class ProcessMifCharRoute : FilterRoute<MifChar>
    {
        private readonly FrameMakerSettingsContext _frameMakerSettingsContext;
        private readonly GarletorFrameworkService _garletorFrameworkService;
        private readonly FilterProcessingContext _processingContext;
        private readonly ParaFormattingContext _paraFormattingContext;

        public ProcessMifCharRoute(
            FrameMakerSettingsContext frameMakerSettingsContext,
            GarletorFrameworkService garletorFrameworkService,
            FilterProcessingContext mifParserContext,
            ParaFormattingContext paraFormattingContext)
        {
            _frameMakerSettingsContext = frameMakerSettingsContext;
            _garletorFrameworkService = garletorFrameworkService;
            _processingContext = mifParserContext;
            _paraFormattingContext = paraFormattingContext;
        }

        protected override bool CanHandle(MifChar message)
        {
            return true;
        }

        protected override void Handle(MifChar message)
        {
            HandleParaLineChar(message);
        }

        /// <summary>
        /// An empty value and "SoftHyphen" are always dropped. "DiscHyphen" is dropped only when
        /// RemoveDiscretionaryHyphens is on; otherwise it falls through to special character
        /// handling.
        /// </summary>
        private void HandleParaLineChar(MifChar mifChar)
        {
            var commonSettings = _frameMakerSettingsContext.CommonSettings;
            if (string.IsNullOrEmpty(mifChar.Value) || 
                // we do not process soft hyphen anymore as each character is being parsed as an individual string anymore.
                mifChar.Value == "SoftHyphen" ||
                (commonSettings.RemoveDiscretionaryHyphens && mifChar.Value == "DiscHyphen"))
                return;

            // HardReturn gives us a big pain - we cannot tell how to merge <tu> before and <tu> after.
            // So we generate special TagPlaceholder <hr/> in such case and this should stop merging (if there is not other <ph> tags).
            if (mifChar.Value == "HardReturn")
            {
                HandleHardReturn();
                return;
            }

            HandleSpecialCharacter(mifChar);
        }

        private void HandleHardReturn()
        {
            var placeholderTag = _garletorFrameworkService.CreatePlaceholder("<hr/>");
            placeholderTag.Properties.DisplayText = "hr";
            // When segmenting at forced line breaks, Exclude lets the <hr/> end a segment;
            // otherwise it stays inside the segment.
            placeholderTag.Properties.SegmentationHint = _frameMakerSettingsContext.CommonSettings.SegmentTextAtForcedLineBreak ? 
                SegmentationHint.Exclude : 
                SegmentationHint.Include;
            _processingContext.CurrentMarkupContainer.Add(placeholderTag);
        }

        private void AddText(string text, string charName)
        {
            // A null text adds nothing, so the character vanishes from the output.
            if (text == null)
                return;

            var lastAppliedFont = _paraFormattingContext.LastAppliedInlineFormatting;
            // Only the most recent inline font decides this. With no inline font applied, the
            // character is always plain text.
            var isNonTranslatable = lastAppliedFont != null && _frameMakerSettingsContext.NonTranslatableStylesSettings.NonTranslatableStyles.Contains(lastAppliedFont.FTag);
            IAbstractMarkupData data = !isNonTranslatable ? _garletorFrameworkService.CreateText(text) : CreateNtsPlaceholder(text, charName);

            _processingContext.CurrentMarkupContainer.Add(data);
        }


        private IAbstractMarkupData CreateNtsPlaceholder(string text, string charName)
        {
            // Trim the spaces because that's how FM Professional creates NTS - no leading and trailing spaces
            var trimedString = text.TrimString();
            // The trimmed text is embedded without escaping.
            var ntsTag = $"<nts content=\"{trimedString}\"/>";
            var placeholderTag = _garletorFrameworkService.CreatePlaceholder(ntsTag);

            placeholderTag.Properties.DisplayText = trimedString;
            placeholderTag.Properties.SegmentationHint = SegmentationHint.IncludeWithText;
            // The character name becomes the text equivalent, so the placeholder still stands for
            // that character in text-based processing.
            placeholderTag.Properties.TextEquivalent = charName;
            placeholderTag.Properties.SetMetaData(FilterConstants.TextCharMetaKey, bool.TrueString);
            return placeholderTag;
        }

        private void HandleSpecialCharacter(MifChar mifChar)
        {
            if (_frameMakerSettingsContext.CommonSettings.DisplaySpecialCharactersAsText)
            {
                var character = mifChar.ToCharacter();
                // A result of '\0' means there is no character for this name, and nothing is
                // output, neither text nor placeholder.
                if (character != '\0')
                {
                    AddText(new string(character, 1), mifChar.Value);
                }
            }
            else
            {
                var char1 = string.Format(CultureInfo.InvariantCulture, "<char value=\"{0}\"/>", mifChar.Value);
                var placeholderTag = _garletorFrameworkService.CreatePlaceholder(char1);
                placeholderTag.Properties.DisplayText = "char";
                // MayExclude lets segmentation keep the character placeholder out of the segment
                // when it lies on a segment edge.
                placeholderTag.Properties.SegmentationHint = SegmentationHint.MayExclude;
                _processingContext.CurrentMarkupContainer.Add(placeholderTag);
            }
        }
    }
}

/*
 * Adds the text of math runs to the current equation container. It skips text that has neither a
 * letter nor a separator character, text outside m:t, text in a deleted run whose changes are
 * applied on opening, and all text when math extraction is off. Text in non-translatable runs is
 * wrapped in a tag pair and passed to NtsTextService, hidden text likewise goes to
 * HiddenTextService, and other text is added as it is.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using System.Text.RegularExpressions;
using Garletor.FileTypeSupport.Framework.Native;


namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.Equation
{
    internal class MathTextRoute : IRoute<Entity>
    {
        private readonly DocxParserContext _docxParserContext;
        private readonly EntityScopeContext _entityScopeContext;
        private readonly EquationContext _equationContext;
        private readonly HiddenTextService _hiddenTextService;
        private readonly NtsTextService _ntsTextService;
        private readonly GarletorFrameworkService _garletorFrameworkService;
        private readonly TextVisibilityService _textVisibilityService;
        private readonly DocxTextConversionService _docxTextConversionService;

        /// <summary>
        /// The pattern is unanchored, so it matches when the text holds at least one Unicode letter
        /// anywhere; "x" matches and "12" does not.
        /// </summary>
        private const string AtLeastTwoLettersPattern = @"\p{L}";
        /// <summary>
        /// Matches any text holding ".", ",", "|" or a space, because the digit runs on each side
        /// may be empty; "1,5" matches and "12" does not.
        /// </summary>
        private const string NumbersWithDecimalAndThousandsSeparatorPattern = @"\p{N}*?[.|,| ]\p{N}*";

        public MathTextRoute(
            DocxParserContext docxParserContext,
            GarletorFrameworkService garletorFrameworkService,
            EntityScopeContext entityScopeContext,
            DocxTextConversionService docxTextConversionService,
            EquationContext equationContext,
            TextVisibilityService textVisibilityService,
            HiddenTextService hiddenTextService,
            NtsTextService ntsTextService)
        {
            _docxParserContext = docxParserContext;
            _garletorFrameworkService = garletorFrameworkService;
            _entityScopeContext = entityScopeContext;
            _docxTextConversionService = docxTextConversionService;
            _equationContext = equationContext;
            _textVisibilityService = textVisibilityService;
            _hiddenTextService = hiddenTextService;
            _ntsTextService = ntsTextService;
        }

        public bool CanHandle(Entity entity)
        {
            return entity.EntityType == EntityType.Text
                && _entityScopeContext.IsInScope("m:t")
                && !IsInsideApplyedDeleteRun()
                && _docxParserContext.CommonSettings.ExtractMathematicalExpressions;
        }

        public void Handle(Entity entity)
        {
            var mathTextRun = _docxTextConversionService.ConvertForward(entity.Value);

            // Text is dropped when it passes neither test; for example, "12" and "+" are dropped,
            // while "x" and "3.5" are kept.
            if (!TextIsTranslatable(mathTextRun) && !TextIsDecimalNumber(mathTextRun)) return;

            TreatText(mathTextRun);
        }

        private void TreatText(string equationText)
        {
            var text = _garletorFrameworkService.CreateText(equationText);
            // Non-translatable is checked before hidden, so a run that is both goes to the NTS
            // service.
            if (_textVisibilityService.IsCurrentRunNonTranslatable())
            {
                var tagPair = PrepareTextForProcessing(text);
                _ntsTextService.TreatText(tagPair);
                return;
            }

            if (_textVisibilityService.IsCurrentRunHidden())
            {
                var tagPair = PrepareTextForProcessing(text);
                _hiddenTextService.TreatText(tagPair);
                return;
            }

            // Plain text joins the container opened at the m:r start tag, and that container
            // decides at the run's end whether a unit is kept.
            _equationContext.CurrentContainer.Add(text);
        }

        private bool IsInsideApplyedDeleteRun()
        {
            // Deleted text is skipped only when the scope holds m:r, w:del and m:t and the setting
            // to apply track changes before opening is on. With that setting off, deleted math
            // text is still extracted.
            return _entityScopeContext.IsInScope("m:r", "w:del", "m:t")
                && _docxParserContext.CommonSettings.ApplyTrackChangesBeforeOpening;
        }

        private bool TextIsTranslatable(string equationText)
        {
            // Null, empty or whitespace-only text never counts as translatable.
            if (equationText.IsNullOrWhiteSpace())
                return false;

            return Regex.IsMatch(equationText, AtLeastTwoLettersPattern);
        }


        private bool TextIsDecimalNumber(string equationText)
        {
            if (equationText.IsNullOrWhiteSpace())
                return false;

            return Regex.IsMatch(equationText, NumbersWithDecimalAndThousandsSeparatorPattern);
        }

        private ITagPair PrepareTextForProcessing(IText text)
        {
            // The tag pair gets empty start and end properties and holds the text. It is added to
            // the container before being returned for the caller's service.
            var tagPair = _garletorFrameworkService.CreateTagPair(new StartTagProperties(), new EndTagProperties());
            tagPair.Add(text);
            _equationContext.CurrentContainer.Add(tagPair);

            return tagPair;
        }
    }
}

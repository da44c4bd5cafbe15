using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services
{
    /// <summary>
    /// Whether the text being read is hidden or in a non-translatable style: the paragraph's style
    /// decides for the paragraph, the run's content formatting (its own hidden or nts formatting,
    /// else its character style) for the run.
    /// </summary>
    internal class TextVisibilityService
    {
        private readonly DocxParserContext _docxParserContext;
        private readonly StyleContext _styleContext;

        public TextVisibilityService(DocxParserContext docxParserContext, StyleContext styleContext)
        {
            _docxParserContext = docxParserContext;
            _styleContext = styleContext;
        }

        public virtual bool IsCurrentParagraphNonTranslatable()
        {
            var styleName = _styleContext.GetStyleName(_docxParserContext.ParagraphStyleId);
            return _docxParserContext.StyleIsNonTranslatable(styleName, TagProperty.Structure);
        }

        /// <summary>
        /// Hidden text counts as hidden only when the settings leave it out of translation.
        /// </summary>
        public virtual bool IsCurrentRunHidden()
        {
            if (_docxParserContext.CommonSettings.ExtractHiddenTextForTranslation)
            {
                return false;
            }

            var runFormatting = CurrentRunFormatting();
            if (runFormatting == null)
            {
                return false;
            }

            var hidden = runFormatting.StartTagProperties.GetMetaData("hidden");
            if (hidden != null)
            {
                return hidden == bool.TrueString;
            }

            var styleId = runFormatting.StartTagProperties.GetMetaData("rStyle");
            return !string.IsNullOrEmpty(styleId) && _styleContext.StyleContainsHiddenPropertyWithTrueValue(styleId);
        }

        public virtual bool IsCurrentRunNonTranslatable()
        {
            if (IsCurrentParagraphNonTranslatable())
            {
                return true;
            }

            var runFormatting = CurrentRunFormatting();
            if (runFormatting == null)
            {
                return false;
            }

            var nts = runFormatting.StartTagProperties.GetMetaData("nts");
            if (nts != null)
            {
                return nts == bool.TrueString;
            }

            var styleId = runFormatting.StartTagProperties.GetMetaData("rStyle");
            return !string.IsNullOrEmpty(styleId) &&
                   (_styleContext.StyleContainsNtsPropertyWithTrueValue(styleId) ||
                    _docxParserContext.StyleIsNonTranslatable(_styleContext.GetStyleName(styleId), TagProperty.Inline));
        }

        /// <summary>
        /// Alternative text is translatable where the text around it is.
        /// </summary>
        public virtual bool IsAlternativeTextTranslatable()
        {
            return !IsCurrentRunHidden() && !IsCurrentRunNonTranslatable();
        }

        private ITagPair CurrentRunFormatting()
        {
            return _docxParserContext.CurrentContainer as ITagPair;
        }
    }
}

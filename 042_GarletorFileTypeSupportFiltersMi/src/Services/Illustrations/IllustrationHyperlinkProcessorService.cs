using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Illustration;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Illustrations
{
    /// <summary>
    /// The tooltip of an illustration's hyperlink (a:hlinkClick tooltip, or the title of a VML
    /// shape's href) is offered for translation as a paragraph of the illustration.
    /// </summary>
    internal class IllustrationHyperlinkProcessorService
    {
        private readonly IllustrationParagraphCreator _illustrationParagraphCreator;

        public IllustrationHyperlinkProcessorService(IllustrationParagraphCreator illustrationParagraphCreator)
        {
            _illustrationParagraphCreator = illustrationParagraphCreator;
        }

        /// <summary>
        /// Null when the illustration has no hyperlink tooltip.
        /// </summary>
        public virtual IParagraphUnit CreateTooltipParagraph(IllustrationBase illustration)
        {
            var hyperlink = illustration.Hyperlink;
            if (hyperlink == null || !hyperlink.HasData)
            {
                return null;
            }

            var tooltip = string.IsNullOrEmpty(hyperlink.Tooltip) ? hyperlink.Title : hyperlink.Tooltip;
            var paragraphUnit = _illustrationParagraphCreator.CreateParagraph(tooltip,
                CustomContextDataFactory.CreateHyperlinkContextData(), IllustrationPropertyType.HyperlinkTooltip);
            if (paragraphUnit != null)
            {
                hyperlink.ParagraphUnits.Add(paragraphUnit);
            }

            return paragraphUnit;
        }
    }
}

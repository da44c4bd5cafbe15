/*
 * Builds the text of a placeholder tag for an illustration: the tag is named after the
 * illustration type and carries a name attribute, plus hyperlink and tooltip attributes when they
 * have values. Each attribute takes its main value and falls back to a second one.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Illustration;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Illustrations
{
    internal class IllustrationPlaceholderTagContentBuilder
    {
        public string BuildTagContent(IllustrationData illustrationProperty)
        {
            var contentDisplayBuilder = new XmlTagBuilder();

            // Runs before the attribute setters, so the tag is started before any attribute is
            // added.
            SetPlaceholderName(illustrationProperty, contentDisplayBuilder);

            SetNameAttribute(illustrationProperty, contentDisplayBuilder);

            SetHiperlinkUriAttribute(illustrationProperty, contentDisplayBuilder);

            SetHyperlinkTooltipAttribute(illustrationProperty, contentDisplayBuilder);

            return contentDisplayBuilder.Build();
        }

        private void SetHyperlinkTooltipAttribute(IllustrationData illustrationProperty, XmlTagBuilder contentDisplayBuilder)
        {
            // Tooltip is used unless it is null or empty. For example, Tooltip "" and Title "Home"
            // gives "Home". If both are empty, no attribute is added.
            var tooltipValue = string.IsNullOrEmpty(illustrationProperty.Hyperlink.Tooltip)
                               ? illustrationProperty.Hyperlink.Title
                               : illustrationProperty.Hyperlink.Tooltip;

            if (!string.IsNullOrEmpty(tooltipValue))
            {
                // Only the tooltip goes through this trim with 15. The hyperlink is written as is.
                contentDisplayBuilder.AddAttribute("tooltip", tooltipValue.TrimStringForDrarovexDisplay(15));
            }
        }

        private void SetHiperlinkUriAttribute(IllustrationData illustrationProperty, XmlTagBuilder contentDisplayBuilder)
        {
            // Href is used only when Uri is null or empty. If both are empty, no attribute is
            // added.
            var hiperlinkUri = string.IsNullOrEmpty(illustrationProperty.Hyperlink.Uri)
                               ? illustrationProperty.Hyperlink.Href
                               : illustrationProperty.Hyperlink.Uri;

            if (!string.IsNullOrEmpty(hiperlinkUri))
            {
                contentDisplayBuilder.AddAttribute("hyperlink", hiperlinkUri);
            }
        }

        private static void SetNameAttribute(IllustrationData illustrationProperty, XmlTagBuilder contentDisplayBuilder)
        {
            // ?? falls back to Id only on null, so an empty Name is kept. This attribute is added
            // in every case.
            var nameValue = illustrationProperty.Name ?? illustrationProperty.Id;
            contentDisplayBuilder.AddAttribute("name", nameValue);
        }

        private static void SetPlaceholderName(IllustrationData illustrationProperty, XmlTagBuilder contentDisplayBuilder)
        {
            var placeholderValue = illustrationProperty.IllustrationType.IllustrationTypeDisplay();
            contentDisplayBuilder.StartTag(placeholderValue);
        }
    }
}

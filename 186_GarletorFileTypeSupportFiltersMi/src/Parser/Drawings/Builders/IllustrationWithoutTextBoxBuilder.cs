/*
 * Builds an illustration that has no text box from the values gathered in the base
 * IllustrationBuilder. Position and font reference come from the base builder's helpers, and every
 * other value is copied across unchanged.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Hyperlinks;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings.Builders
{
    internal class IllustrationWithoutTextBoxBuilder : IllustrationBuilder
    {
        public override PowerPointIllustration Build()
        {
            // Each call creates a new object, and the inherited placeholderShapeIndex is stored as
            // PlaceholderIndex.
            return new IllustrationWithoutTextBox()
            {
                Name = name,
                AlternativeTextTitle = altTextTitle,
                AlternativeTextDescription = altTextDescription,
                AlternativeTextPosition = altTextPosition,
                Type = type,
                PlaceholderShapeType = placeholderShapeType,
                PlaceholderIndex = placeholderShapeIndex,
                Position = BuildPosition(),
                FontReference = BuildFontReference(),
                IsHidden = isHidden,
                HyperlinkOverIllustration = hyperlinkOverIllustration,
                HyperlinksInsideTextBody = hyperlinksInsideTextBody
            };
        }
    }
}

/*
 * Builds illustrations that carry a text box, gathering the body entities of that text box in the
 * order they are added.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Illustrations;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings.Builders
{
    internal class IllustrationWithTextBoxBuilder : IllustrationBuilder
    {
        /// <summary>
        /// Passed to the TextBox in Build; nothing here clears it.
        /// </summary>
        private readonly List<Entity> _storedTextBoxBodyEntities = new List<Entity>();

        public IllustrationWithTextBoxBuilder AddTextBoxBodyEntity(Entity entity)
        {
            _storedTextBoxBodyEntities.Add(entity);
            return this;
        }

        /// <summary>
        /// The hyperlink list is assigned by reference, so hyperlinks added to the builder after
        /// Build still appear in the built illustration.
        /// </summary>
        public override PowerPointIllustration Build()
        {
            // A text box is always created, even when no body entity was added.
            return new IllustrationWithTextBox
            {
                Name = name,
                Type = type,
                AlternativeTextTitle = altTextTitle,
                AlternativeTextDescription = altTextDescription,
                AlternativeTextPosition = altTextPosition,
                PlaceholderShapeType = placeholderShapeType,
                PlaceholderIndex = placeholderShapeIndex,
                Position = BuildPosition(),
                FontReference = BuildFontReference(),
                IsHidden = isHidden,
                HyperlinkOverIllustration = hyperlinkOverIllustration,
                HyperlinksInsideTextBody = hyperlinksInsideTextBody,
                TextBox = new TextBox(_storedTextBoxBodyEntities)
            };
        }
    }
}

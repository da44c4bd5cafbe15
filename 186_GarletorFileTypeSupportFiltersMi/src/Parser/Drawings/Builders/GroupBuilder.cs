/*
 * Builds a Group illustration from child illustrations that are added one at a time with
 * AddIllustration and kept in the order they were added.
 */
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings.Builders
{
    internal class GroupBuilder : IllustrationBuilder
    {
        private readonly List<PowerPointIllustration> _illustrations;

        public GroupBuilder()
        {
            _illustrations = new List<PowerPointIllustration>();
        }

        public void AddIllustration(PowerPointIllustration illustration)
        {
            _illustrations.Add(illustration);
        }

        /// <summary>
        /// Hands its own list to Group and always sets Type to Group, whatever was set before;
        /// unlike GraphicFrameBuilder, it sets no FontReference or hyperlink fields.
        /// </summary>
        public override PowerPointIllustration Build()
        {
            return new Group(_illustrations)
            {
                Type = IllustrationType.Group,
                Name = name,
                Position = BuildPosition(),
                IsHidden = isHidden,
                AlternativeTextTitle = altTextTitle,
                AlternativeTextDescription = altTextDescription,
                AlternativeTextPosition = altTextPosition
            };
        }
    }
}

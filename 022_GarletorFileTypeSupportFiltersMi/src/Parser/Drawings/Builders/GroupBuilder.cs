/*
 * Builds a Group illustration that wraps the child illustrations added one by one, along with the
 * base builder's common fields. Type is always Group, whatever OfType recorded.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid.Illustrations;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Drawings.Builders
{
    internal class GroupBuilder : IllustrationBuilder
    {
        /// <summary>
        /// Children kept in the order they were added.
        /// </summary>
        private readonly List<Illustration> _illustrations;

        public GroupBuilder(bool inheritedHiddenState)
        {
            _illustrations = new List<Illustration>();
            parentIsHidden = inheritedHiddenState;
        }

        /// <summary>
        /// Returns void, unlike the other builder setters, so it cannot be chained.
        /// </summary>
        public void AddIllustration(Illustration illustration)
        {
            _illustrations.Add(illustration);
        }

        public override Illustration Build()
        {
            // The builder's own list is handed to the Group constructor. Unlike UserShapesBuilder,
            // no copy is taken here first.
            return new Group(_illustrations)
            {
                Type = IllustrationType.Group,
                Id = id,
                Name = name,
                Position = BuildPosition(),
                AlternativeTextTitle = alternativeTextTitle,
                AlternativeTextDescription = alternativeTextDescription,
                Hyperlink = illustrationHyperlink,
                FileName = fileName,
                IsHidden = isHidden,
                ParentIllustrationIsHidden = parentIsHidden
            };
        }
    }
}

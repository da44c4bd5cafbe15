/*
 * Builds an IllustrationWithoutTextBox from the base builder's common fields only. Type comes from
 * OfType and ParentIllustrationIsHidden from the constructor argument.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid.Illustrations;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Drawings.Builders
{
    internal class IllustrationWithoutTextBoxBuilder : IllustrationBuilder
    {
        public IllustrationWithoutTextBoxBuilder(bool inheritedHiddenState)
        {
            parentIsHidden = inheritedHiddenState;
        }

        /// <summary>
        /// Each call returns a new object built from the builder's current field values.
        /// </summary>
        public override Illustration Build()
        {
            return new IllustrationWithoutTextBox
            {
                Type = type,
                Id = id,
                Name = name,
                Position = BuildPosition(),
                AlternativeTextTitle = alternativeTextTitle,
                AlternativeTextDescription = alternativeTextDescription,
                FileName = fileName,
                Hyperlink = illustrationHyperlink,
                IsHidden = isHidden,
                ParentIllustrationIsHidden = parentIsHidden
            };
        }
    }
}

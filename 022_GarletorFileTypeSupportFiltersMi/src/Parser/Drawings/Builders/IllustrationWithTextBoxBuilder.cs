/*
 * Builds an illustration that carries a text box whose body is the entities added through
 * AddTextBoxBodyEntity, kept in the order added. The base builder's common fields are copied
 * alongside. Unlike the frame and group builders, Type here comes from OfType.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Illustrations;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid.Illustrations;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Drawings.Builders
{
    internal class IllustrationWithTextBoxBuilder : IllustrationBuilder
    {
        private readonly List<Entity> _storedTextBoxBodyEntities;

        public IllustrationWithTextBoxBuilder(bool inheritedHiddenState)
        {
            _storedTextBoxBodyEntities = new List<Entity>();
            parentIsHidden = inheritedHiddenState;
        }

        /// <summary>
        /// Entities are only stored for Build; there is no filtering or duplicate check, and the
        /// builder is returned for chaining.
        /// </summary>
        public IllustrationWithTextBoxBuilder AddTextBoxBodyEntity(Entity entity)
        {
            _storedTextBoxBodyEntities.Add(entity);
            return this;
        }

        public override Illustration Build()
        {
            // A TextBox is always created from the stored entity list, even when no entity was
            // added.
            return new IllustrationWithTextBox
            {
                Type = type,
                Id = id,
                Name = name,
                Position = BuildPosition(),
                AlternativeTextTitle = alternativeTextTitle,
                AlternativeTextDescription = alternativeTextDescription,
                Hyperlink = illustrationHyperlink,
                FileName = fileName,
                TextBox = new TextBox(_storedTextBoxBodyEntities),
                IsHidden = isHidden,
                ParentIllustrationIsHidden = parentIsHidden
            };
        }
    }
}

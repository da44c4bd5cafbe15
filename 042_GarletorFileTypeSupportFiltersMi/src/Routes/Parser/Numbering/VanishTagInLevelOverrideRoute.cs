/*
 * When a w:vanish is read, this finds the level of the current number definition that the level
 * override targets. It swaps that level for a copy with the hidden flag set from the tag.
 */
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Numbering;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.Numbering
{
    /// <summary>
    /// A "w:vanish" in a level override hides (or, with a false value, shows) the overridden level
    /// of the current number definition.
    /// </summary>
    internal class VanishTagInLevelOverrideRoute : IRoute<Entity>
    {
        private readonly NumberingParserContext _numberingParserContext;

        public VanishTagInLevelOverrideRoute(NumberingParserContext numberingParserContext)
        {
            _numberingParserContext = numberingParserContext;
        }

        public bool CanHandle(Entity entity)
        {
            return entity.Name == "w:vanish";
        }

        public void Handle(Entity entity)
        {
            var numberingDefinition = _numberingParserContext.CurrentNumberDefinition;
            // A level matches when its Indentation equals the overridden level id kept on the
            // numbering parser context; the first match is taken.
            var levelToBeOverwritten = numberingDefinition.Levels.FirstOrDefault(l => l.Indentation == _numberingParserContext.OverwrittenLevelId);
            // With no matching level, the vanish tag changes nothing.
            if (levelToBeOverwritten == null)
            {
                return;
            }

            var vanishAttribute = entity.GetAttributeByName("w:val");
            // No w:val, or a value read as true, hides the level; w:val="false" or an unreadable
            // value shows it.
            var isHidden = vanishAttribute.IsEmpty() || vanishAttribute.GetBooleanValue() == true;
            // The level is copied with the new flag, not changed in place.
            var newLevel = new NumberingLevel(levelToBeOverwritten) { IsHidden = isHidden };

            // Removing the old level and appending the copy moves the level to the end of the
            // list.
            numberingDefinition.Levels.Remove(levelToBeOverwritten);
            numberingDefinition.Levels.Add(newLevel);
        }
    }
}

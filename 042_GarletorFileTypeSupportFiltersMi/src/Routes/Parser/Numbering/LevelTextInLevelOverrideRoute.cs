/*
 * Inside a level override, replaces the overridden level of the current number definition with a
 * copy that carries the new lvlText value and the position of that tag. The level is picked by
 * OverwrittenLevelId, which is set from the enclosing lvlOverride start tag.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Numbering;
using System.Linq;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.Numbering
{
    internal class LevelTextInLevelOverrideRoute : IRoute<Entity>
    {
        private readonly NumberingParserContext _numberingContext;

        public LevelTextInLevelOverrideRoute(NumberingParserContext numberingContext)
        {
            _numberingContext = numberingContext;
        }

        public bool CanHandle(Entity entity)
        {
            return entity.LocalNameIs("lvlText");
        }

        public void Handle(Entity entity)
        {
            OverwriteLevelDefinition(entity);
        }

        private void OverwriteLevelDefinition(Entity entity)
        {
            var value = entity.GetAttributeValue("w:val");
            // A blank or missing w:val leaves the existing level text in place.
            if (value.IsNullOrWhiteSpace())
            {
                return;
            }
            var numberingDefinition = _numberingContext.CurrentNumberDefinition;
            // The first level whose Indentation equals OverwrittenLevelId is chosen; if no level
            // matches, the override has no effect.
            var levelToBeOverwritten = numberingDefinition.Levels.FirstOrDefault(l => l.Indentation == _numberingContext.OverwrittenLevelId);
            if (levelToBeOverwritten != null)
            {
                // Besides the new text, the copy records where the lvlText tag appeared, using
                // entity.Position.
                var newLevel = new NumberingLevel(levelToBeOverwritten) { Text = value, LvlTextTagPosition = entity.Position };

                // The replacement is appended to the list, so the overridden level ends up last in
                // Levels.
                numberingDefinition.Levels.Remove(levelToBeOverwritten);
                numberingDefinition.Levels.Add(newLevel);
            }
        }
    }
}

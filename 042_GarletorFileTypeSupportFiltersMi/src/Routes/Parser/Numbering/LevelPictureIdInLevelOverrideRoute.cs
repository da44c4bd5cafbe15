/*
 * Inside a level override, marks the overridden level of the current number definition as a
 * picture level when lvlPicBulletId carries a value. The level to change is found through
 * OverwrittenLevelId, which is set when the lvlOverride start tag is read.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Numbering;
using System.Linq;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.Numbering
{
    internal class LevelPictureIdInLevelOverrideRoute : IRoute<Entity>
    {
        private readonly NumberingParserContext _parserContext;

        public LevelPictureIdInLevelOverrideRoute(NumberingParserContext parserContext)
        {
            _parserContext = parserContext;
        }

        public bool CanHandle(Entity entity)
        {
            return entity.LocalNameIs("lvlPicBulletId");
        }

        public void Handle(Entity entity)
        {
            OverwriteLevelPictureSetting(entity);
        }

        private void OverwriteLevelPictureSetting(Entity entity)
        {
            var value = entity.GetAttributeValue("w:val");
            // With no usable w:val the level is left as it is.
            if (value.IsNullOrWhiteSpace())
            {
                return;
            }
            var numberingDefinition = _parserContext.CurrentNumberDefinition;
            // Only the first level whose Indentation equals OverwrittenLevelId is taken; if none
            // matches, nothing changes.
            var levelToBeOverwritten = numberingDefinition.Levels.FirstOrDefault(l => l.Indentation == _parserContext.OverwrittenLevelId);
            if (levelToBeOverwritten != null)
            {
                // The change is made on a new level built from the old one, not on the old object
                // itself.
                var newLevel = new NumberingLevel(levelToBeOverwritten) { IsPicture = true };

                // Removing the old level and adding the copy moves that level to the end of the
                // list. With levels 0, 1 and 2 and an override of 1, the order becomes 0, 2, then
                // the new 1.
                numberingDefinition.Levels.Remove(levelToBeOverwritten);
                numberingDefinition.Levels.Add(newLevel);
            }
        }
    }
}

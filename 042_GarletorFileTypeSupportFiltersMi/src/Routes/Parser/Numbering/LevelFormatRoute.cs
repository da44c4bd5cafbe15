/*
 * Marks the level currently being built in the current abstract number as a bullet level when its
 * numFmt entity carries a w:val of bullet.
 */
using System;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.Numbering
{
    internal class LevelFormatRoute : IRoute<Entity>
    {
        private readonly NumberingParserContext _context;

        public LevelFormatRoute(NumberingParserContext context)
        {
            _context = context;
        }

        public bool CanHandle(Entity entity)
        {
            return entity.LocalNameIs("numFmt");
        }

        public void Handle(Entity entity)
        {
            ExtractFormatValue(entity);
        }

        private void ExtractFormatValue(Entity entity)
        {
            const string bullet = "bullet";
            var formatValue = entity.GetAttributeValue("w:val");
            // The comparison ignores case, so Bullet or BULLET also set the flag; any other value,
            // including a missing one, leaves IsBullet as it was.
            if (string.Compare(formatValue, bullet, StringComparison.OrdinalIgnoreCase) == 0)
            {
                // This needs a current abstract number with a current level already in place, as
                // LevelRoute adds when it sees the lvl tag.
                _context.CurrentAbstractNumber.CurrentLevel.IsBullet = true;
            }
        }
    }
}

/*
 * Applies a numFmt value to one level of the numbering definition being parsed, recording whether
 * that level is a bullet.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Numbering;
using StringExtensions = Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions.StringExtensions;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.Numbering
{
    internal class FormatInLevelOverrideRoute:IRoute<Entity>
    {
        private readonly NumberingParserContext _context;

        public FormatInLevelOverrideRoute(NumberingParserContext context)
        {
            _context = context;
        }

        public bool CanHandle(Entity entity)
        {
            return entity.LocalNameIs("numFmt");
        }

        public void Handle(Entity entity)
        {
            OverrideFormatting(entity);
        }

        private void OverrideFormatting(Entity entity)
        {
            var value = entity.GetAttributeValue("w:val");
            // A blank or missing w:val leaves every level unchanged.
            if (StringExtensions.IsNullOrWhiteSpace(value))
            {
                return;
            }
            var currentDef = _context.CurrentNumberDefinition;
            // The level is chosen by comparing each level's Indentation with OverwrittenLevelId in
            // the context, which must be set before this element is seen. Only the first matching
            // level changes, and if nothing matches, nothing changes.
            var appliedLevel = currentDef.Levels.FirstOrDefault(l => l.Indentation == _context.OverwrittenLevelId);
            if (appliedLevel != null)
            {
                // The comparison ignores case: "bullet" or "Bullet" gives true, while "decimal"
                // gives false.
                var isBullet = string.Compare(value, "bullet", StringComparison.OrdinalIgnoreCase) == 0;
                // A new level is copied from the old one and swapped in through Remove and Add
                // rather than changed in place, so its position in Levels may move.
                var newLevel = new NumberingLevel(appliedLevel) { IsBullet = isBullet };
                currentDef.Levels.Remove(appliedLevel);
                currentDef.Levels.Add(newLevel);
            }
        }
       
    }
}

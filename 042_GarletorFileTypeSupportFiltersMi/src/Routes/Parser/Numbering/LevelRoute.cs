/*
 * Adds a new numbering level, keyed by the w:ilvl attribute of each lvl tag that is not an end
 * tag, to the current abstract number. That level then receives the numFmt, lvlPicBulletId and
 * similar settings that follow it.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Numbering;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.Numbering
{
    internal class LevelRoute : IRoute<Entity>
    {
        private readonly NumberingParserContext _numberingContext;

        public LevelRoute(NumberingParserContext numberingContext)
        {
            _numberingContext = numberingContext;
        }

        public bool CanHandle(Entity entity)
        {
            // End tags are left out, so one lvl element adds one level and not two.
            return entity.LocalNameIs("lvl") && !entity.IsEndTag();
        }

        public void Handle(Entity entity)
        {
            AddLevelToCurrentAbstractNumber(entity);
        }

        private void AddLevelToCurrentAbstractNumber(Entity entity)
        {
            var levelId = entity.GetAttributeValue("w:ilvl");
            // A lvl without w:ilvl adds no level, and the routes that follow then write to
            // whatever level was current before.
            if (!levelId.IsNullOrWhiteSpace())
            {
                _numberingContext.CurrentAbstractNumber.Add(new NumberingLevel(levelId));
            }
        }
    }
}

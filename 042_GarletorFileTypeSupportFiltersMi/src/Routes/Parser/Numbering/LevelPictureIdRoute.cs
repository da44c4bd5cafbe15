/*
 * Marks the level currently being built in the current abstract number as a picture level when its
 * lvlPicBulletId entity has a value that is not blank.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.Numbering
{
    internal class LevelPictureIdRoute : IRoute<Entity>
    {
        private readonly NumberingParserContext _parserContext;

        public LevelPictureIdRoute(NumberingParserContext parserContext)
        {
            _parserContext = parserContext;
        }

        public bool CanHandle(Entity entity)
        {
            return entity.LocalNameIs("lvlPicBulletId");
        }

        public void Handle(Entity entity)
        {
            ExtractValueAttribute(entity);
        }

        private void ExtractValueAttribute(Entity entity)
        {
            var value = entity.GetAttributeValue("w:val");
            // A blank or missing w:val leaves IsPicture as it was. The value itself is not stored,
            // and only its presence counts.
            if (!value.IsNullOrWhiteSpace())
            {
                _parserContext.CurrentAbstractNumber.CurrentLevel.IsPicture = true;
            }
        }
    }
}

/*
 * Stores the w:val of a numId entity found inside a style as the style context's NumberingId.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.Numbering
{
    internal class NumberingIdInsideStyleRoute : IRoute<Entity>
    {
        private readonly StyleContext _styleContext;

        public NumberingIdInsideStyleRoute(StyleContext styleContext)
        {
            _styleContext = styleContext;
        }

        public bool CanHandle(Entity entity)
        {
            return entity.LocalNameIs("numId");
        }

        public void Handle(Entity entity)
        {
            ExtractNumberingId(entity);
        }

        private void ExtractNumberingId(Entity entity)
        {
            var numberingId = entity.GetAttributeValue("w:val");
            // A blank or missing value leaves any earlier NumberingId in place; a later valid
            // numId overwrites it.
            if (string.IsNullOrWhiteSpace(numberingId))
            {
                return ;
            }

            _styleContext.NumberingId = numberingId;
        }
    }
}

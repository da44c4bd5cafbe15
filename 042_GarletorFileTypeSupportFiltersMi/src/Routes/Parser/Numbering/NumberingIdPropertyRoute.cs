/*
 * Records the w:val of a numId entity in NumPr as NumIdProperty on the numbering parser context.
 * NumberingPropertiesEndRoute clears it again at the end of numPr.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.Numbering
{
    internal class NumberingIdPropertyRoute : IRoute<Entity>
    {
        private readonly NumberingParserContext _context;

        public NumberingIdPropertyRoute(NumberingParserContext context)
        {
            _context = context;
        }

        public bool CanHandle(Entity entity)
        {
            return entity.LocalNameIs("numId");
        }

        public void Handle(Entity entity)
        {
            ExtractNumId(entity);
        }

        private void ExtractNumId(Entity entity)
        {
            var value = entity.GetAttributeValue("w:val");
            // A blank value keeps whatever NumIdProperty already holds.
            if (!value.IsNullOrWhiteSpace())
            {
                _context.NumIdProperty = value;
            }
        }
    }
}

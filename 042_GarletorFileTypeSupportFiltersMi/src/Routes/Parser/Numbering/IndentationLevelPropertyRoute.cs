/*
 * Stores the w:val of an ilvl element as IndentationLevelProperty in NumberingParserContext. It
 * matches the same local name as IndentationLevelInStyleRoute but writes to the numbering context
 * rather than the style context.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Helpers = Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions.StringExtensions;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.Numbering
{
    internal class IndentationLevelPropertyRoute : IRoute<Entity>
    {
        private readonly NumberingParserContext _context;

        public IndentationLevelPropertyRoute(NumberingParserContext context)
        {
            _context = context;
        }

        public bool CanHandle(Entity entity)
        {
            return entity.LocalNameIs("ilvl");
        }

        public void Handle(Entity entity)
        {
            ExtractIndentationLevel(entity);
        }

        private void ExtractIndentationLevel(Entity entity)
        {
            var value = entity.GetAttributeValue("w:val");
            // Only non-blank values overwrite the property, so a later empty ilvl keeps the
            // earlier string. The value is not converted to a number.
            if (!Helpers.IsNullOrWhiteSpace(value))
            {
                _context.IndentationLevelProperty = value;
            }
        }
    }
}

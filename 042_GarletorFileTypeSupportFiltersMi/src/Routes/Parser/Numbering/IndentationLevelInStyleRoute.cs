/*
 * Stores the w:val of an ilvl element as a raw string in StyleContext.IndentationLevel, for the
 * style being parsed.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.Numbering
{
    internal class IndentationLevelInStyleRoute:IRoute<Entity>
    {
        private readonly StyleContext _styleContext;

        public IndentationLevelInStyleRoute(StyleContext styleContext)
        {
            _styleContext = styleContext;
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
            // Blank or missing values return early and keep the level set by an earlier ilvl. The
            // value is neither parsed nor range-checked, so "0" and "abc" are stored alike.
            if (string.IsNullOrWhiteSpace(value))
            {
                return;
            }

            _styleContext.IndentationLevel = value;
        }

    }
}

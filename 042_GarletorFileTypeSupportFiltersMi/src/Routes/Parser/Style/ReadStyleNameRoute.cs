/*
 * Copies the w:val of a w:name element into StyleContext.StyleName.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.Style
{
    internal class ReadStyleNameRoute: IRoute<Entity>
    {
        private readonly StyleContext _styleContext;

        public ReadStyleNameRoute(StyleContext styleContext)
        {
            _styleContext = styleContext;
        }

        public bool CanHandle(Entity entity)
        {
            return entity.Name == "w:name";
        }

        public void Handle(Entity entity)
        {
            var attribute = entity.GetAttributeByName("w:val");
            // An empty attribute returns early and leaves any name already set. A later non-empty
            // w:name in the same style replaces the earlier one.
            if (attribute.IsEmpty())
            {
                return;
            }

            _styleContext.StyleName = attribute.Value;
        }
    }
}

/*
 * Records the parent of the current style by passing the w:val of a w:basedOn element to
 * StyleContext.SetParentForCurrentStyle.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.Style
{
    internal class StyleInheritanceRoute: IRoute<Entity>
    {
        private readonly StyleContext _styleContext;

        public StyleInheritanceRoute(StyleContext styleContext)
        {
            _styleContext = styleContext;
        }

        public bool CanHandle(Entity entity)
        {
            return entity.Name == "w:basedOn";
        }

        public void Handle(Entity entity)
        {
            var attribute = entity.GetAttributeByName("w:val");
            // An empty attribute returns early with no parent set. Otherwise the value is passed
            // as read, so w:val="Normal" passes "Normal", with no check that such a style exists.
            if (attribute.IsEmpty())
            {
                return;
            }

            _styleContext.SetParentForCurrentStyle(attribute.Value);
        }
    }
}

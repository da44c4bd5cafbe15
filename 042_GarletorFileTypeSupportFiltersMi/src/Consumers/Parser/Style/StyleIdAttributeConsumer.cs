/*
 * Starts a style record in the shared style context when the style element carries a w:styleId
 * attribute. It stores the id and creates a new formatting group from the framework service for
 * that style.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser.Style
{
    internal class StyleIdAttributeConsumer
    {
        private readonly StyleContext _styleContext;
        private readonly GarletorFrameworkService _garletorFrameworkService;

        public StyleIdAttributeConsumer(StyleContext styleContext, GarletorFrameworkService garletorFrameworkService)
        {
            _styleContext = styleContext;
            _garletorFrameworkService = garletorFrameworkService;
        }

        public virtual void Consume(Entity entity)
        {
            Attribute styleIdAttribute = entity.GetAttributeByName("w:styleId");
            // A missing or empty attribute leaves the context as it was, including any StyleId and
            // FormattingGroup already set.
            if (styleIdAttribute.IsEmpty())
            {
                return;
            }
            _styleContext.StyleId = styleIdAttribute.Value;
            // A new group replaces the previous one each time an id is found, so a style's
            // formatting never carries over from the prior style.
            _styleContext.FormattingGroup = _garletorFrameworkService.CreateFormatting();
        }
    }
}

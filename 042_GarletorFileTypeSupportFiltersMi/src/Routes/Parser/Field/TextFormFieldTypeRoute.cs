/*
 * Records a legacy form field's text type from the w:val attribute of a w:type element into the
 * legacy form field parser context, where the w:default route reads it.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.Field;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.Field
{
    internal class TextFormFieldTypeRoute : IRoute<Entity>
    {
        private readonly LegacyFormFieldParserContext _legacyFormFieldParserContext;

        public TextFormFieldTypeRoute(
            LegacyFormFieldParserContext legacyFormFieldParserContext)
        {
            _legacyFormFieldParserContext = legacyFormFieldParserContext;
        }

        public bool CanHandle(Entity entity)
        {
            // Any tag kind except an end tag passes.
            return entity.Name == "w:type" &&
                   !entity.IsEndTag();
        }

        public void Handle(Entity entity)
        {
            var typetValue = entity.GetAttributeValue("w:val");
            // A missing or empty w:val leaves the stored TextType as it was instead of clearing
            // it.
            if (!string.IsNullOrEmpty(typetValue))
            {
                _legacyFormFieldParserContext.TextType = typetValue;
            }
        }
    }
}

using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Field.Factory;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.Field
{
    /// <summary>
    /// A legacy form field switched off (w:enabled with a false value) cannot be filled in, so its
    /// texts (help, status bar, default text, list entries) are not offered for translation.
    /// </summary>
    internal class EnabledRoute : IRoute<Entity>
    {
        private readonly FieldParserContextFactory _fieldParserContextFactory;

        public EnabledRoute(FieldParserContextFactory fieldParserContextFactory)
        {
            _fieldParserContextFactory = fieldParserContextFactory;
        }

        public bool CanHandle(Entity entity)
        {
            return entity.Name == "w:enabled" && !entity.IsEndTag();
        }

        public void Handle(Entity entity)
        {
            var enabledAttribute = entity.GetAttributeByName("w:val");
            var isEnabled = enabledAttribute.IsEmpty() || enabledAttribute.GetBooleanValue() == true;
            if (!isEnabled)
            {
                _fieldParserContextFactory.Context.CurrentField.HasNonTranslatableTypeSection = true;
            }
        }
    }
}

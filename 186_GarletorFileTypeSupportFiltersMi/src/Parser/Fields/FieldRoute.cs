/*
 * Builds a placeholder for each field element. On the start tag it records the field type in a new
 * CurrentField and collects the tag. On the end tag it creates a placeholder carrying the type, a
 * trimmed display text from the field's value, and the collected entity content as metadata. It
 * then adds the placeholder to the drawing text and empties the collected entities.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Framework.BilingualApi;


namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Fields
{
    internal class FieldRoute : IRoute<Entity>
    {
        private readonly FieldParserContext _fieldContext;
        private readonly DrawingTextContext _drawingTextContext;
        private readonly GarletorFrameworkService _garletorFrameworkService;

        public FieldRoute(
            FieldParserContext fieldContext, DrawingTextContext drawingTextContext,
            GarletorFrameworkService garletorFrameworkService)
        {
            _fieldContext = fieldContext;
            _garletorFrameworkService = garletorFrameworkService;
            _drawingTextContext = drawingTextContext;
        }

        public bool CanHandle(Entity entity)
        {
            if (!entity.LocalNameIs("fld"))
                return false;

            return true;
        }

        public void Handle(Entity entity)
        {
            if (entity.IsStartTag())
            {
                var fieldType = entity.GetAttributeValueOrEmptyByLocalName("type");

                _fieldContext.CurrentField = new Field { Type = fieldType };

                _fieldContext.AddFieldEntity(entity);
            }
            else if (entity.IsEndTag())
            {
                // For a type attribute of "slidenum", this yields <field type="slidenum"/>.
                var content = $"<field type=\"{_fieldContext.CurrentField.Type}\"/>";

                var tag = _garletorFrameworkService.CreatePlaceholder(content);

                // Value comes from FieldTextRoute, which runs between the start and end tags. 15
                // is passed as the trim limit.
                tag.Properties.DisplayText = _fieldContext.CurrentField.Value.TrimStringForDrarovexDisplay(15);

                tag.Properties.SetMetaData("FieldPlaceholderContent", _fieldContext.GetFieldEntities());

                _drawingTextContext.Add(tag);

                // The list is cleared only after the metadata has read it, so the next field
                // starts with an empty list.
                _fieldContext.ClearFieldEntities();
            }
        }
    }
}

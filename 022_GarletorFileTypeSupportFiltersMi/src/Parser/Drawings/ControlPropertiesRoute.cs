/*
 * Takes the altText attribute of a controlPr start tag, converts it through
 * XlsxTextConversionService, and attaches it to the current shape in
 * FormControlAlternativeTextContext. ControlRoute adds shape ids to that same context.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Text;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Drawings
{
    internal class ControlPropertiesRoute : IRoute<Entity>
    {
        private readonly FormControlAlternativeTextContext _formControlAlternativeTextContext;
        private readonly XlsxTextConversionService _textConversionService;

        public ControlPropertiesRoute(FormControlAlternativeTextContext formControlAlternativeTextContext,
            XlsxTextConversionService textConversionService)
        {
            _formControlAlternativeTextContext = formControlAlternativeTextContext;
            _textConversionService = textConversionService;
        }

        public bool CanHandle(Entity entity)
        {
            // End tags are rejected, so each controlPr element is handled once, on its opening
            // tag.
            if (!entity.LocalNameIs("controlPr") || entity.IsEndTag())
            {
                return false;
            }
            return true;
        }

        public void Handle(Entity entity)
        {
            var attributeValue = entity.GetAttributeValue("altText");
            // When the altText attribute is absent, nothing is recorded for the shape.
            if (attributeValue != null)
            {
                _formControlAlternativeTextContext.AddAlternativeTextToCurrentShape(ExtractText(attributeValue));
            }
        }

        private string ExtractText(string attributeValue)
        {
            // The _x000a_ line-feed escape is rewritten as the XML reference &#xA; before
            // conversion. For example, "A_x000a_B" becomes "A&#xA;B" and reaches
            // ConvertForwardForAttributeValue in that form.
            var patched = attributeValue.Replace("_x000a_", "&#xA;");
            return _textConversionService.ConvertForwardForAttributeValue(patched);
        }
    }
}

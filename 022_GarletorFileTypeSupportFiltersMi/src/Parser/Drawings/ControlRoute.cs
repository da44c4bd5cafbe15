/*
 * Registers the shapeId attribute of each control start tag with
 * FormControlAlternativeTextContext, after converting it through XlsxTextConversionService. This
 * happens only when alternative text extraction is enabled in the parser's common settings.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Text;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Context;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Drawings
{
    internal class ControlRoute : IRoute<Entity>
    {
        private readonly FormControlAlternativeTextContext _formControlAlternativeTextContext;
        private readonly ExcelParserContext _excelParserContext;
        private readonly XlsxTextConversionService _textConversionService;

        public ControlRoute(FormControlAlternativeTextContext formControlAlternativeTextContext,
            ExcelParserContext excelParserContext, XlsxTextConversionService textConversionService)
        {
            _formControlAlternativeTextContext = formControlAlternativeTextContext;
            _excelParserContext = excelParserContext;
            _textConversionService = textConversionService;
        }

        public bool CanHandle(Entity entity)
        {
            // End tags are excluded, so the shape id is added once per control element.
            if (!entity.LocalNameIs("control") || entity.IsEndTag())
            {
                return false;
            }
            return true;
        }

        public void Handle(Entity entity)
        {
            // Unlike ControlPropertiesRoute, this route checks ExtractAlternativeText. With the
            // setting off, no shape id is added, although ControlPropertiesRoute still calls
            // AddAlternativeTextToCurrentShape whenever altText is present.
            if (_excelParserContext.Settings.CommonSettings.ExtractAlternativeText)
            {
                _formControlAlternativeTextContext.AddShapeId(ExtractText(entity.GetAttributeValue("shapeId")));
            }
        }

        private string ExtractText(string attributeValue)
        {
            // The value goes straight to the attribute-value conversion, without the _x000a_
            // rewrite that ControlPropertiesRoute applies to alternative text.
            return _textConversionService.ConvertForwardForAttributeValue(attributeValue);
        }
    }
}

/*
 * Reads the opening tag of a drawing's cNvPr element and records the drawing's id, name, hidden
 * state and, when settings allow, alternative title and description in the shared drawing context.
 * Handle stores the raw id first, then the converted name, then the hidden state and any
 * alternative text. Name, title and description all pass through the xlsx text conversion
 * service's attribute conversion before they are stored. The element's own hidden attribute sets
 * the hidden state first, and a workbook-wide setting can then force it to true.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Text;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Context;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Drawings
{
    internal class DrawingNonVisualPropertiesRoute : IRoute<Entity>
    {
        private const string NameAttribute = "name";
        private const string NonVisualShapePropertiesElement = "cNvPr";
        private const string IdAttribute = "id";
        private const string TitleAttribute = "title";
        private const string DescrAttribute = "descr";
        private const string HiddenAttribute = "hidden";
        /// <summary>
        /// Relation type of a chartsheet part; drawings on chartsheets are exempt from the
        /// workbook-level hide-all rule below.
        /// </summary>
        private const string ChartsheetRelationType = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/chartsheet";

        private readonly DrawingContext _drawingContext;
        private readonly ExcelParserContext _excelParserContext;
        private readonly XlsxTextConversionService _xlsxTextConversionService;

        public DrawingNonVisualPropertiesRoute(DrawingContext drawingContext, ExcelParserContext excelParserContext,
            XlsxTextConversionService xlsxTextConversionService)
        {
            _drawingContext = drawingContext;
            _excelParserContext = excelParserContext;
            _xlsxTextConversionService = xlsxTextConversionService;
        }

        public bool CanHandle(Entity entity)
        {
            // End tags are rejected so the attributes are read once per element, from the opening
            // tag only.
            if (!entity.LocalNameIs(NonVisualShapePropertiesElement) || entity.IsEndTag())
            {
                return false;
            }

            return true;
        }

        public void Handle(Entity entity)
        {
            _drawingContext.SetId(entity.GetAttributeValue(IdAttribute));

            string name = entity.GetAttributeValue(NameAttribute);
            _drawingContext.SetName(ExtractText(name));

            ExtractAttributes(entity);
        }

        private void ExtractAttributes(Entity entity)
        {
            // Hidden state is resolved before the alternative-text setting is checked, so it is
            // recorded even when alternative text extraction is off.
            ExtractHiddenStateDeterminingAttr(entity);

            if (!_excelParserContext.Settings.CommonSettings.ExtractAlternativeText)
            {
                return;
            }
            string titleValue = entity.GetAttributeValue(TitleAttribute);
            // A null or empty title or description leaves the context untouched instead of storing
            // an empty value.
            if (!string.IsNullOrEmpty(titleValue))
            {
                _drawingContext.SetAlternativeTextTitle(ExtractText(titleValue));
            }

            string descrValue = entity.GetAttributeValue(DescrAttribute);
            if (!string.IsNullOrEmpty(descrValue))
            {
                _drawingContext.SetAlternativeTextDescription(ExtractText(descrValue));
            }
        }

        private void ExtractHiddenStateDeterminingAttr(Entity entity)
        {
            var hiddenStateAttribute = entity.GetAttributeByName(HiddenAttribute);

            // The result is nullable; when it has no value, the context's existing hidden state is
            // kept.
            var drawingHiddenState = hiddenStateAttribute.GetBooleanValue();
            if (drawingHiddenState.HasValue)
            {
                _drawingContext.SetDrawingHiddenState(drawingHiddenState.Value);
            }

            // This runs after the attribute is applied, so it overrides it. For example,
            // hidden="0" with HideAllObjects on a worksheet ends as hidden true, while the same
            // drawing on a chartsheet stays false.
            if (_excelParserContext.WorkbookProperties.HideAllObjects
                && _excelParserContext.CurrentSheet.Reference.RelationType != ChartsheetRelationType)
            {
                _drawingContext.SetDrawingHiddenState(true);
            }
        }

        private string ExtractText(string altText)
        {
            return _xlsxTextConversionService.ConvertForwardForAttributeValue(altText);
        }
    }
}

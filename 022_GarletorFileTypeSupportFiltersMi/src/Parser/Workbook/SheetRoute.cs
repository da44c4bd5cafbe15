/*
 * Records each worksheet listed in the workbook part into the shared ExcelParserContext. A "sheet"
 * start tag is accepted and its relationship id, numeric sheetId, converted display name and
 * visibility are read. Those four values are then passed in one call to
 * ExcelParserContext.UpdateSheetReference.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Text;

#region


#endregion

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Workbook
{
    internal class SheetRoute : IRoute<Entity>
    {
        private readonly ExcelParserContext _excelParserContext;
        private readonly XlsxTextConversionService _xlsxTextConversionService;

        public SheetRoute(ExcelParserContext excelParserContext, XlsxTextConversionService xlsxTextConversionService)
        {
            _excelParserContext = excelParserContext;
            _xlsxTextConversionService = xlsxTextConversionService;
        }

        public bool CanHandle(Entity entity)
        {
            // End tags are refused, so each sheet element is recorded once, from its opening tag.
            if (!entity.LocalNameIs("sheet") || entity.IsEndTag())
            {
                return false;
            }

            return true;
        }

        public void Handle(Entity entity)
        {
            Attribute idAttribute = entity.GetAttributeByLocalName("id");
            string id = idAttribute.Value;
            // Parsing uses the invariant culture, so a non-numeric or negative sheetId makes
            // uint.Parse throw rather than yield a value.
            uint sheetId = uint.Parse(entity.GetAttributeValue("sheetId"), System.Globalization.NumberStyles.Integer,
                System.Globalization.CultureInfo.InvariantCulture);
            string sheetName = _xlsxTextConversionService.ConvertForwardForAttributeValue(entity.GetAttributeValue("name"));
            string state = entity.GetAttributeValue("state");
            // A missing state counts as visible; for example "hidden" or "veryHidden" gives true,
            // and "visible" gives false.
            bool hidden = state != null && state != "visible";
            _excelParserContext.UpdateSheetReference(id, sheetId, sheetName, hidden);
        }
    }
}

/*
 * Reads each sheet element of the workbook part and updates the matching sheet reference in the
 * worksheet writer context. The update passes the sheet's id, its numeric sheetId as an order
 * index and its name after attribute-value conversion.
 */
using System.Globalization;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Text;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Worksheet;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Workbook
{
    internal class WorksheetRoute : IRoute<Entity>
    {
        private readonly WorksheetWriterContext _worksheetWriterContext;
        private readonly XlsxTextConversionService _xlsxTextConversionService;

        public WorksheetRoute(WorksheetWriterContext worksheetWriterContext,
            XlsxTextConversionService xlsxTextConversionService)
        {
            _worksheetWriterContext = worksheetWriterContext;
            _xlsxTextConversionService = xlsxTextConversionService;
        }

        public bool CanHandle(Entity entity)
        {
            // Accepts sheet start and self-closing tags in any namespace and rejects their end
            // tags.
            if (entity.IsEndTag() || entity.LocalName != "sheet")
            {
                return false;
            }
            return true;
        }

        public void Handle(Entity entity)
        {
            var sheetName = entity.GetAttributeValue("name");
            // The id attribute is looked up by local name alone, so its prefix does not matter; if
            // it is missing, .Value throws.
            var sheetId = entity.GetAttributeByLocalName("id").Value;
            // Parsed invariantly as an unsigned integer, so sheetId "3" gives 3, while a missing,
            // negative or non-numeric value throws.
            var orderIndex = uint.Parse(entity.GetAttributeValue("sheetId"), NumberStyles.Integer, CultureInfo.InvariantCulture);
            _worksheetWriterContext.UpdateSheetReference(sheetId, orderIndex,
                _xlsxTextConversionService.ConvertForwardForAttributeValue(sheetName));
        }
    }
}

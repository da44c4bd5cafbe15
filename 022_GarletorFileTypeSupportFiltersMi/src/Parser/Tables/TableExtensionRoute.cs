/*
 * Reads a table's alternative text when extraction of alternative text is enabled. On a table
 * start tag, the altText attribute becomes the title and altTextSummary becomes the description.
 * Each value is converted with ConvertForwardForAttributeValue and written onto the table last
 * added to TableParserContext.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Text;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Context;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Tables
{
    internal class TableExtensionRoute : IRoute<Entity>
    {
        private readonly ExcelParserContext _excelParserContext;
        private readonly TableParserContext _tableParserContext;
        private readonly XlsxTextConversionService _xlsxTextConversionService;

        public TableExtensionRoute(ExcelParserContext excelParserContext, TableParserContext tableParserContext,
            XlsxTextConversionService xlsxTextConversionService)
        {
            _excelParserContext = excelParserContext;
            _tableParserContext = tableParserContext;
            _xlsxTextConversionService = xlsxTextConversionService;
        }

        public bool CanHandle(Entity entity)
        {
            if (!entity.LocalNameIs("table") || entity.IsEndTag())
            {
                return false;
            }

            // With the setting off, CanHandle refuses the tag and neither value is stored.
            if (!_excelParserContext.Settings.CommonSettings.ExtractAlternativeText)
            {
                return false;
            }

            return true;
        }

        public void Handle(Entity entity)
        {
            var altTextTitle = entity.GetAttributeValue("altText");
            // A missing or empty attribute leaves the table's existing value untouched rather than
            // clearing it. A table must already have been added to the context, since the setters
            // write to its last entry.
            if (!string.IsNullOrEmpty(altTextTitle))
            {
                var value = _xlsxTextConversionService.ConvertForwardForAttributeValue(altTextTitle);
                _tableParserContext.SetAlternativeTextTitle(value);
            }

            var altTextDescription = entity.GetAttributeValue("altTextSummary");
            if (!string.IsNullOrEmpty(altTextDescription))
            {
                var value = _xlsxTextConversionService.ConvertForwardForAttributeValue(altTextDescription);
                _tableParserContext.SetAlternativeTextDescription(value);
            }
        }
    }
}

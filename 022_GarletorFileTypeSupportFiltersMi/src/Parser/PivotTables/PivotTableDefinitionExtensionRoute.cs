/*
 * Copies alternative text from a pivotTableDefinition start tag onto the current pivot table when
 * alternative-text extraction is enabled in the common settings. The altText attribute becomes the
 * title and altTextSummary the description, each passed through the attribute-value text
 * conversion. Unlike the definition routes, it makes no ext scope check.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Text;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid.PivotTables;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.PivotTables
{
    internal class PivotTableDefinitionExtensionRoute : IRoute<Entity>
    {
        private readonly ExcelParserContext _excelParserContext;
        private readonly PivotTableParserContext _pivotTableParserContext;
        private readonly XlsxTextConversionService _xlsxTextConversionService;

        public PivotTableDefinitionExtensionRoute(ExcelParserContext excelParserContext,
            PivotTableParserContext pivotTableParserContext,
            XlsxTextConversionService xlsxTextConversionService)
        {
            _excelParserContext = excelParserContext;
            _pivotTableParserContext = pivotTableParserContext;
            _xlsxTextConversionService = xlsxTextConversionService;
        }

        /// <summary>
        /// Accepts any pivotTableDefinition start tag, nested or not, and rejects end tags, so the
        /// attributes are read once per element.
        /// </summary>
        public bool CanHandle(Entity entity)
        {
            if (!entity.LocalNameIs("pivotTableDefinition") ||
                entity.IsEndTag())
            {
                return false;
            }

            return true;
        }

        public void Handle(Entity entity)
        {
            ExtractAlternativeText(entity);
        }

        private void ExtractAlternativeText(Entity entity)
        {
            // With the setting off, the pivot table keeps whatever alternative text it already
            // had.
            if (!_excelParserContext.Settings.CommonSettings.ExtractAlternativeText)
            {
                return;
            }

            // Relies on a pivot table having been prepared in the parser context, because
            // CurrentPivotTable is the last one added.
            PivotTable pivotTable = _pivotTableParserContext.CurrentPivotTable;

            string altText = entity.GetAttributeValue("altText");
            // A missing or empty altText leaves the existing title untouched instead of
            // overwriting it with an empty value.
            if (!string.IsNullOrEmpty(altText))
            {
                pivotTable.AlternativeTextTitle = _xlsxTextConversionService.ConvertForwardForAttributeValue(altText);
            }

            string altTextSummary = entity.GetAttributeValue("altTextSummary");
            // The same rule applies to the description: only a non-empty altTextSummary replaces
            // it.
            if (!string.IsNullOrEmpty(altTextSummary))
            {
                pivotTable.AlternativeTextDescription = _xlsxTextConversionService.ConvertForwardForAttributeValue(altTextSummary);
            }
        }
    }
}

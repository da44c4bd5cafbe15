/*
 * Passes the start of a chart's externalData element to EmbeddedExcelSheetConsumer. It also passes
 * the chart file path held in the shared ChartsParserContext, so the embedded workbook is read
 * relative to the chart part being parsed.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.DrawingML;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.DrawingML
{
    /// <summary>
    /// Organizes the consumption of the embedded workbook containing the data for a Chart.
    /// </summary>
    internal class ChartExternalDataRoute : IRoute<Entity>
    {
        private readonly ChartsParserContext _chartsParserContext;
        private readonly EmbeddedExcelSheetConsumer _embeddedExcelSheetConsumer;

        public ChartExternalDataRoute(ChartsParserContext chartsParserContext,
            EmbeddedExcelSheetConsumer embeddedExcelSheetConsumer)
        {
            _chartsParserContext = chartsParserContext;
            _embeddedExcelSheetConsumer = embeddedExcelSheetConsumer;
        }

        /// <summary>
        /// Matches any externalData entity that is not an end tag, so the closing element is left
        /// to other routes.
        /// </summary>
        public bool CanHandle(Entity entity)
        {
            return entity.LocalNameIs("externalData")
                   && !entity.IsEndTag();
        }

        public void Handle(Entity entity)
        {
            // ChartFileRelativePath is read at handling time, so the context must already hold the
            // path of the chart currently being parsed.
            _embeddedExcelSheetConsumer.Consume(entity, _chartsParserContext.ChartFileRelativePath);
        }
    }
}

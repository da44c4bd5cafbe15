/*
 * Turns one chart into output. It records the chart in the shared ChartProcessorContext and opens
 * a chart context. Inside that context it publishes title, axis title and data label text entities
 * through a dispatcher, each group in its own nested custom context. It also hands legend text to
 * the legend output service and sends user shapes to the sheet visitor. Every Enter call here is
 * matched by a LeaveCurrentContext, and the outer chart context is left last, so everything
 * emitted for the chart, legend and shapes included, sits under it.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Resources;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Charts;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid.Illustrations;
using Infrastructure = Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid.Processors
{
    internal class ChartProcessor
    {
        private readonly ChartTextDispatcherConfiguration _dispatcherConfiguration;
        private readonly ChartProcessorContext _chartProcessorContext;
        private readonly ContextInfoService _contextInfoService;
        private readonly ChartLegendParagraphUnitOutputService _legendParagraphUnitOutputService;

        public ChartProcessor(ChartTextDispatcherConfiguration dispatcherConfiguration, 
                              ChartProcessorContext chartProcessorContext, 
                              ContextInfoService contextInfoService,
                              ChartLegendParagraphUnitOutputService legendParagraphUnitOutputService)
        {
            _dispatcherConfiguration = dispatcherConfiguration;
            _chartProcessorContext = chartProcessorContext;
            _contextInfoService = contextInfoService;
            _legendParagraphUnitOutputService = legendParagraphUnitOutputService;
        }

        /// <summary>
        /// The steps run in a fixed order (title, axis title, legend, data labels, user shapes), so
        /// output follows that order. The title and axis title contexts are entered even when their
        /// entity lists are empty, unlike data labels and legend.
        /// </summary>
        public void ProcessChart(Chart chart, SheetVisitor sheetVisitor)
        {
            // Set before anything is published, so components sharing this context object see this
            // chart rather than the one processed before it.
            _chartProcessorContext.CurrentChart = chart;

            EnterChartContext();

            EnterChartTitleContext();
            ProcessTextEntities(chart.ChartTitleTextEntities);
            LeaveCurrentContext();

            EnterAxisTitleContext();
            ProcessTextEntities(chart.AxisTitleTextEntities);
            LeaveCurrentContext();

            ProcessLegendText(chart);

            ProcessDataLabelText(chart.DataLableTextEntities);

            ProcessUserShapes(chart, sheetVisitor);

            // Closes the chart context opened at the start; it comes after the user shapes so they
            // stay nested inside it.
            LeaveCurrentContext();
        }

        private void ProcessDataLabelText(IEnumerable<Entity> dataLableTextEntities)
        {
            // The data label context is entered only when there is at least one entity to publish.
            if (!dataLableTextEntities.Any())
            {
                return;
            }

            EnterDataLabelContext();
            ProcessTextEntities(dataLableTextEntities);
            LeaveCurrentContext();
        }

        private void EnterDataLabelContext()
        {
            _contextInfoService.EnterCustomContext(CommonStrings.DataLabelContextInformationCode, CommonStrings.DataLabelContextInformationName, CommonStrings.DataLabelContextInformationDescription);
        }

        private void ProcessLegendText(Chart chart)
        {
            // Legend paragraphs get no custom context of their own here; they sit only under the
            // chart context.
            if (!chart.LegendTextEntities.Any())
            {
                return;
            }

            _legendParagraphUnitOutputService.OutputLegendParagraphs(chart);
        }

        private void ProcessTextEntities(IEnumerable<Entity> textEntities)
        {
            // A new dispatcher is configured for each group of entities, and every entity is
            // published to it in sequence.
            var dispatcher = new Infrastructure.Dispatcher();
            _dispatcherConfiguration.Configure(dispatcher);

            foreach (var textEntity in textEntities)
            {
                dispatcher.Publish(textEntity);
            }
        }

        private static void ProcessUserShapes(Chart chart, SheetVisitor visitor)
        {
            var userShapes = chart.UserShapes;
            // A null UserShapes means there is nothing to visit.
            if (userShapes == null)
            {
                return;
            }

            foreach (var illustration in userShapes.Illustrations)
            {
                // Each illustration calls back into the SheetVisitor passed in, while the chart
                // context is still open.
                illustration.AcceptVisitor(visitor);
            }
        }

        private void EnterChartContext()
        {
            _contextInfoService.EnterContext("garletor:chartshape");
        }

        private void EnterChartTitleContext()
        {
            _contextInfoService.EnterCustomContext(CommonStrings.ChartTitleContextInformationCode, CommonStrings.ChartTitleContextInformationName, CommonStrings.ChartTitleContextInformationDescription);
        }

        private void EnterAxisTitleContext()
        {
            _contextInfoService.EnterCustomContext(CommonStrings.ChartAxisTitleContextInformationCode, CommonStrings.ChartAxisTitleContextInformationName, CommonStrings.ChartAxisTitleContextInformationDescription);
        }

        private void LeaveCurrentContext()
        {
            _contextInfoService.LeaveCurrentContext();
        }
    }
}

/*
 * Sends a built chart's text to output in a fixed order. Each title entity goes through a fresh
 * dispatcher set up by the title configuration, chart title first and then axis titles; after
 * that, each user shape goes through the slide visitor. The illustration locator is moved into the
 * chart and then into its user shapes, and every Set call is paired with ExitCurrentLocation.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Slides;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Charts
{
    /// <summary>
    /// Outputs the text of a chart, written back to the chart part: its title and axis titles,
    /// then the shapes drawn over it.
    /// </summary>
    internal class ChartProcessor
    {
        private readonly IllustrationContentLocator _illustrationContentLocator;
        private readonly TitleTextDispatcherConfiguration _titleTextDispatcherConfiguration;

        public ChartProcessor(IllustrationContentLocator illustrationContentLocator, TitleTextDispatcherConfiguration titleTextDispatcherConfiguration)
        {
            _illustrationContentLocator = illustrationContentLocator;
            _titleTextDispatcherConfiguration = titleTextDispatcherConfiguration;
        }

        public void ProcessChart(Chart chart, SlideContentVisitor visitor)
        {
            _illustrationContentLocator.SetLocationInChart(chart);
            // A new dispatcher on each call, configured only with the title routes.
            var dispatcher = new Dispatcher();
            _titleTextDispatcherConfiguration.Configure(dispatcher);
            foreach (var entity in chart.ChartTitleTextEntities)
            {
                dispatcher.Publish(entity);
            }

            foreach (var entity in chart.AxisTitleTextEntities)
            {
                dispatcher.Publish(entity);
            }

            _illustrationContentLocator.ExitCurrentLocation();

            _illustrationContentLocator.SetLocationInChartUserShapes(chart.UserShapes);
            foreach (var illustration in chart.UserShapes.GetOrderedIllustrations())
            {
                // Legend entities are not published here; this method outputs only the titles and
                // the user shapes.
                illustration.AcceptVisitor(visitor);
            }

            _illustrationContentLocator.ExitCurrentLocation();
        }
    }
}

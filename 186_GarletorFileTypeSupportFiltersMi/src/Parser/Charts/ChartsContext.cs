/*
 * Collects the state of one chart while its part is parsed and turns it into a Chart. Title text
 * goes to whichever list SetActiveChartTitle or SetActiveAxisTitle chose last, while legend text
 * and hyperlinks go to their own lists. Flags record the legend, data labels and external data,
 * and PrepareNewChart starts a chart over.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Illustrations;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Charts.UserShapes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Charts
{
    /// <summary>
    /// The chart being read: the text entities of its titles and legend, kept to be read when the
    /// slide's content is processed, and what else it holds.
    /// </summary>
    internal class ChartsContext
    {
        /// <summary>
        /// Points at one of the two title lists, never a list of its own; after PrepareNewChart it
        /// is the chart title list.
        /// </summary>
        private List<Entity> _activeTitleTextEntities;
        private List<Entity> _chartTitleTextEntities;
        private List<Entity> _axisTitleTextEntities;
        private List<Entity> _legendTextEntities;
        private List<IllustrationHyperlink> _hyperlinksInsideChart;

        public ChartsContext()
        {
            PrepareNewChart();
        }

        public string ChartFilePath { get; set; }

        public string ChartFileRelativePath { get; set; }

        public UserShapesCollection UserShapes { get; set; }

        public bool LegendIsPresent { get; set; }

        public bool DataLabelIsPresent { get; set; }

        public bool UsesDataFromExternalFile { get; set; }

        /// <summary>
        /// Makes new lists rather than clearing the old ones, so a Chart built earlier keeps its
        /// entities. ChartFilePath and ChartFileRelativePath are not reset here;
        /// ChartReferenceRoute sets them for each chart.
        /// </summary>
        public void PrepareNewChart()
        {
            _chartTitleTextEntities = new List<Entity>();
            _axisTitleTextEntities = new List<Entity>();
            _legendTextEntities = new List<Entity>();
            _hyperlinksInsideChart = new List<IllustrationHyperlink>();
            _activeTitleTextEntities = _chartTitleTextEntities;
            UserShapes = new UserShapesCollection();
            LegendIsPresent = false;
            DataLabelIsPresent = false;
            UsesDataFromExternalFile = false;
        }

        public void SetActiveChartTitle()
        {
            _activeTitleTextEntities = _chartTitleTextEntities;
        }

        public void SetActiveAxisTitle()
        {
            _activeTitleTextEntities = _axisTitleTextEntities;
        }

        /// <summary>
        /// Entities that arrive before either Set call go to the chart title list.
        /// </summary>
        public void StoreTitleTextEntity(Entity entity)
        {
            _activeTitleTextEntities.Add(entity);
        }

        public void StoreLegendTextEntity(Entity entity)
        {
            _legendTextEntities.Add(entity);
        }

        public void AddHyperlinkInsideChart(IllustrationHyperlink hyperlink)
        {
            _hyperlinksInsideChart.Add(hyperlink);
        }

        /// <summary>
        /// The Chart gets the context's own list objects, not copies, so anything stored afterwards
        /// without PrepareNewChart also shows up in that chart.
        /// </summary>
        public Chart BuildChart()
        {
            return new Chart
            {
                ChartFileRelativePath = ChartFileRelativePath,
                ChartTitleTextEntities = _chartTitleTextEntities,
                AxisTitleTextEntities = _axisTitleTextEntities,
                LegendTextEntities = _legendTextEntities,
                HyperlinksInsideChart = _hyperlinksInsideChart,
                UsesDataFromExternalFile = UsesDataFromExternalFile,
                HasLegend = LegendIsPresent,
                HasDataLabels = DataLabelIsPresent,
                UserShapes = UserShapes
            };
        }
    }
}

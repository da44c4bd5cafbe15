/*
 * Collects the text entities of one chart, split into chart titles, axis titles, legend and data
 * labels, together with its user shapes. PrepareNewChart starts a fresh set, the Store methods add
 * to it, and BuildChart passes the current lists into a Chart.
 */
using System.Collections.Generic;
using System.IO;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid.Illustrations;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Charts
{
    internal class ChartsContext
    {
        /// <summary>
        /// Points at either the chart-title list or the axis-title list, so StoreTitleTextEntity
        /// adds to whichever was selected last. It is null until SetActiveChartTitle or
        /// SetActiveAxisTitle is called, so one of them must come first.
        /// </summary>
        private List<Entity> _activeTitleTextEntities;
        private List<Entity> _chartTitleTextEntities;
        private List<Entity> _axisTitleTextEntities;
        private List<Entity> _legendTextEntities;
        private List<Entity> _dataLabelTextEntities;

        public string ChartFilePath { get; set; }
        public UserShapesCollection UserShapes { get; set; }
 

        public ChartsContext()
        {
            PrepareNewChart();
        }

        public void PrepareNewChart()
        {
            // New lists are created rather than cleared, so a Chart that was already built keeps
            // its own entities.
            _chartTitleTextEntities = new List<Entity>();
            _axisTitleTextEntities = new List<Entity>();
            _legendTextEntities = new List<Entity>();
            _dataLabelTextEntities = new List<Entity>();
            UserShapes = new UserShapesCollection();
        }

        public void SetActiveChartTitle()
        {
            _activeTitleTextEntities = _chartTitleTextEntities;
        }

        public void SetActiveAxisTitle()
        {
            _activeTitleTextEntities = _axisTitleTextEntities;
        }

        public void StoreTitleTextEntity(Entity entity)
        {
            _activeTitleTextEntities.Add(entity);
        }

        internal void StoreLegendText(Entity entity)
        {
            _legendTextEntities.Add(entity);
        }

        internal void StoreDataLabelText(Entity entity)
        {
            _dataLabelTextEntities.Add(entity);
        }

        public Chart BuildChart()
        {
            return new Chart
            {
                ChartFileName = Path.GetFileName(ChartFilePath),
                ChartTitleTextEntities = _chartTitleTextEntities,
                AxisTitleTextEntities = _axisTitleTextEntities,
                LegendTextEntities = _legendTextEntities,
                DataLableTextEntities = _dataLabelTextEntities,
                UserShapes =  UserShapes
            };
        }
    }
}

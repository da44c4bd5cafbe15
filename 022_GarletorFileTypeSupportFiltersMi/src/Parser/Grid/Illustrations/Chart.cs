/*
 * Holds what is gathered for one chart: its chart file path, separate entity sequences for title,
 * axis title, legend and data label text, and the user shapes drawn over it.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid.Illustrations
{
    internal class Chart
    {
        /// <summary>
        /// includes e.g. ../charts/chart1.xml
        /// </summary>
        public string ChartFileName { get; set; }

        public IEnumerable<Entity> ChartTitleTextEntities { get; set; }
        
        public IEnumerable<Entity> AxisTitleTextEntities { get; set; }

        public IEnumerable<Entity> LegendTextEntities { get; set; }

        public IEnumerable<Entity> DataLableTextEntities { get; set; }

        public UserShapesCollection UserShapes { get; set; }

        public Chart()
        {
            // UserShapes starts as an empty collection, so it is non-null unless reassigned, while
            // the entity sequences stay null until set.
            UserShapes = new UserShapesCollection();
        }
    }
}

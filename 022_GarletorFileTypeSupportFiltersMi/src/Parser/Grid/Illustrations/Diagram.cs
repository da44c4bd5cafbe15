using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Illustrations;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid.Illustrations
{
    internal class Diagram
    {
        /// <summary>
        /// includes e.g. ../diagrams/data1.xml
        /// </summary>
        public string DataModelFileName { get; set; }

        /// <summary>
        /// The parent illustration frame that determines the position of the diagram within a sheet.
        /// </summary>
        public GraphicFrame ParentFrame { get; set; }
        
        public List<DiagramPoint> Points { get; set; } 

        public Diagram()
        {
            Points = new List<DiagramPoint>();
        }

        /// <summary>
        /// Points come out in reading order, with the direction reversed for right-to-left sheets;
        /// the comparer holds the rule.
        /// </summary>
        public IEnumerable<DiagramPoint> GetOrderedDiagramPoints(bool rightToLeft)
        {
            var comparer = new IllustrationPositionComparer(rightToLeft);
            // OrderBy is lazy, so later changes to Points are seen when the result is enumerated.
            return Points.OrderBy(dp => dp.Position, comparer);
        }
    }
}

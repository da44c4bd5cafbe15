/*
 * Holds one parsed diagram: the paths of its data file, its points and the connections between
 * them, and it can return the points in reading order.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Illustrations;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Diagrams
{
    internal class Diagram
    {
        public string DataFileFullPath { get; set; }

        public string DataFileRelativePath { get; set; }

        /// <summary>
        /// Created empty in the constructor and never null; the private setter means callers fill
        /// this list rather than replace it.
        /// </summary>
        public List<DiagramPoint> Points { get; private set; } 

        public List<DiagramPointConnection> Connections { get; private set; }

        public Diagram()
        {
            Points = new List<DiagramPoint>();
            Connections = new List<DiagramPointConnection>();
        }

        /// <summary>
        /// LINQ OrderBy is deferred and stable, so each enumeration sorts the current Points, and
        /// points at equal positions keep their insertion order.
        /// </summary>
        public IEnumerable<DiagramPoint> GetOrderedPoints(bool rightToLeft)
        {
            var illustrationPositionComparer = new IllustrationPositionComparer(rightToLeft);
            return Points.OrderBy(dp => dp.Position, illustrationPositionComparer);
        }
    }
}

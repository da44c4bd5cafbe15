using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Common.DrawingML;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.DrawingML
{
    /// <summary>
    /// The points of a diagram's data model and the connections between them, read from its data
    /// part: the order of the points' texts follows the connections from the diagram's root point.
    /// </summary>
    internal class DiagramConnectionListParserContext
    {
        private readonly List<DiagramConnection> _connections = new List<DiagramConnection>();

        /// <summary>
        /// The document point (the root) of the diagram being read.
        /// </summary>
        public DiagramPoint RootPoint { get; private set; }

        public IReadOnlyList<DiagramConnection> Connections => _connections;

        public virtual void AddDiagramConnection(DiagramConnection diagramConnection)
        {
            _connections.Add(diagramConnection);
        }

        public virtual void SetDiagramPointRoot(DiagramPoint diagramPoint)
        {
            RootPoint = diagramPoint;
        }

        /// <summary>
        /// The ids of the points the point leads to (its children), in their order.
        /// </summary>
        public virtual IEnumerable<string> GetChildIds(string modelId)
        {
            return _connections.Where(connection => connection.SourceId == modelId && (string.IsNullOrEmpty(connection.Type) || connection.Type == "parOf"))
                .OrderBy(connection => connection.SourceOrder)
                .Select(connection => connection.DestinationId);
        }

        public virtual void Clear()
        {
            _connections.Clear();
            RootPoint = null;
        }
    }
}

/*
 * Collects the connections of one diagram and derives the order in which its points are visited,
 * starting from a root point. Adding a connection marks the cached order stale. The next read of
 * OrderedDiagramPoints then rebuilds the order by walking the connections depth-first from the
 * root's model id. Destination lookups for a source id are computed afresh from the stored
 * connections on each call.
 */
using System.Collections.Generic;
using System.Linq;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Common.DrawingML
{
    internal class DiagramConnectionList
    {
        private readonly DiagramPoint _diagramPointRoot;
        private readonly List<DiagramConnection> _connections;
        private readonly List<string> _orderedDiagramPoints;
        private bool _connectionsCollectionChanged;

        public virtual int DiagramConnectionsCount
        {
            get { return _connections.Count; }
        }

        public virtual IEnumerable<string> OrderedDiagramPoints
        {
            
            get
            {
                // The order is rebuilt only after an add, and repeated reads return the same list
                // instance, which is cleared and refilled on each rebuild.
                if (_connectionsCollectionChanged)
                {
                    SetOrderedDiagramPoints();
                }
                return _orderedDiagramPoints;
            }
        }

        public DiagramConnectionList(DiagramPoint diagramPointRoot)
        {
            _diagramPointRoot = diagramPointRoot;
            _connections = new List<DiagramConnection>();
            _orderedDiagramPoints = new List<string>();
            _connectionsCollectionChanged = false;
        }

        public virtual void AddDiagramConnection(DiagramConnection diagramConnection)
        {
            // A null connection is ignored and does not mark the order stale.
            if (diagramConnection == null)
            {
                return;
            }
            _connectionsCollectionChanged = true;
            _connections.Add(diagramConnection);
        }

        public virtual IEnumerable<DiagramPoint> DestinationPointsFor(string sourceId)
        {
            // Repeated destination ids collapse into one point, and each point carries the root's
            // diagram id. The query is lazy, so it reflects connections added before it is
            // enumerated.
            var diagramPoints = _connections.Where(x => x.SourceId == sourceId)
                .Select(x => x.DestinationId).Distinct().Select(x => new DiagramPoint(_diagramPointRoot.DiagramId, x));
            return diagramPoints;
        }

        private void SetOrderedDiagramPoints()
        {
            _orderedDiagramPoints.Clear();
            // A root with a blank or missing model id leaves the order empty.
            if (!string.IsNullOrWhiteSpace(_diagramPointRoot.ModelId))
            {
                AddChildrenToDiagramPoints(_diagramPointRoot.ModelId);
            }
            _connectionsCollectionChanged = false;
        }

        private void AddChildrenToDiagramPoints(string parentId)
        {
            List<DiagramConnection> connections = _connections.Where(x => x.SourceId == parentId).ToList();
            IEnumerable<IdOrderPair<string, int>> children = connections.Select(x => new IdOrderPair<string, int>(x.DestinationId, x.SourceOrder));
            IEnumerable<IdOrderPair<string, int>> siblings =
                connections.Where(x => x.SiblingTransitionId != null).Select(
                    x => new IdOrderPair<string, int>(x.SiblingTransitionId, x.SourceOrder));
            IEnumerable<IdOrderPair<string, int>> allAttachableChildren = children.Union(siblings);
            // Children and sibling transitions are merged and sorted by SourceOrder. For example,
            // a sibling transition with order 1 comes before a child with order 2; OrderBy keeps
            // input order for equal values.
            IEnumerable<string> attachableChildrenInOrder = allAttachableChildren.OrderBy(x => x.Order).Select(x => x.Id);
            foreach (string childId in attachableChildrenInOrder)
            {
                // A point reached more than once is listed only at its first visit, but its
                // children are walked again each time it is reached.
                if (!_orderedDiagramPoints.Contains(childId))
                {
                    _orderedDiagramPoints.Add(childId);
                }
                AddChildrenToDiagramPoints(childId);
            }
        }
    }
}

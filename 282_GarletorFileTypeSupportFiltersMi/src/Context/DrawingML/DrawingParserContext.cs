/*
 * Tracks the layout positions of diagram points while a drawing is parsed. One diagram point at a
 * time is marked as current. The position setter then creates or updates that point's entry in a
 * dictionary keyed through DiagramPointComparer, so two points are the same point whenever that
 * comparer says so. Lookups read stored positions back, and ClearContext removes one diagram's
 * entries and the current point once that diagram is done.
 */
using System.Collections.Generic;
using System.Linq;

using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Illustrations;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Common.DrawingML;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.DrawingML
{
    internal class DrawingParserContext
    {
        private readonly Dictionary<DiagramPoint, IllustrationPosition> _diagramPointPositions;

        public virtual DiagramPoint CurrentProcessedDiagramPoint { get; private set; }

        public virtual bool IsAnyDiagramPointProcessed => CurrentProcessedDiagramPoint != null;

        public virtual int DiagramPointPositionsCount => _diagramPointPositions.Count;

        public DrawingParserContext()
        {
            _diagramPointPositions = new Dictionary<DiagramPoint, IllustrationPosition>(new DiagramPointComparer());
        }

        public virtual IllustrationPosition GetDiagramPointPosition(DiagramPoint diagramPoint)
        {
            return _diagramPointPositions.ContainsKey(diagramPoint)
                ? _diagramPointPositions[diagramPoint]
                : null;
        }

        public virtual IllustrationPosition GetFirstDiagramPointPosition(IEnumerable<DiagramPoint> diagramPoints)
        {
            var comparer = new DiagramPointComparer();

            // Join walks the stored dictionary in its own enumeration order. The result is
            // therefore the first matching stored entry, not the position of the first point in
            // diagramPoints. It is null when nothing matches.
            return _diagramPointPositions
                .Join(diagramPoints, pos => pos.Key, dp => dp, (pos, dp) => pos.Value, comparer)
                .FirstOrDefault();
        }

        public virtual void SetCurrentProcessedDiagramPoint(DiagramPoint diagramPoint)
        {
            CurrentProcessedDiagramPoint = diagramPoint;
        }

        public virtual void ResetCurrentProcessedDiagramPointId()
        {
            CurrentProcessedDiagramPoint = null;
        }

        public virtual void SetCurrentProcessedDiagramPointPosition(
            int? horizontal = null,
            int? vertical = null,
            int? height = null,
            int? width = null)
        {
            // With no current point set, the call ignores its arguments, so callers must call
            // SetCurrentProcessedDiagramPoint first.
            if (!IsAnyDiagramPointProcessed)
                return;

            if (!_diagramPointPositions.ContainsKey(CurrentProcessedDiagramPoint))
                _diagramPointPositions.Add(CurrentProcessedDiagramPoint, new IllustrationPosition());

            var position = _diagramPointPositions[CurrentProcessedDiagramPoint];

            // Offsets accumulate: calls with horizontal 100 and then 50 move Horizontal by 150 in
            // all, and a null offset adds 0. Height and width below replace the old value instead
            // of adding to it.
            position.Horizontal += horizontal ?? 0;
            position.Vertical += vertical ?? 0;

            if (height != null)
                position.Height = height.Value;

            if (width != null)
                position.Width = width.Value;
        }

        public virtual void ClearContext(string diagramId)
        {
            // The current point is cleared no matter which diagram it belongs to.
            ResetCurrentProcessedDiagramPointId();

            // Keys are copied to a list before removal because removing from a dictionary while
            // enumerating it throws.
            var diagramPointsToRemove = _diagramPointPositions
                .Where(p => p.Key.DiagramId == diagramId)
                .Select(p => p.Key)
                .ToList();

            foreach (var diagramPoint in diagramPointsToRemove)
            {
                _diagramPointPositions.Remove(diagramPoint);
            }
        }
    }
}

using System.Collections.Generic;
using System.Drawing;

namespace Garletor.DesktopEditor.Control.Support
{
	/// <summary>
	/// Builds the outline of a tag from a text rectangle and its left and right edges.
	/// </summary>
	public class OutlineBuilder
	{
        /// <summary>
        /// Create an outline by combining a text rectangle with a left and right
        /// tag path edge
        /// </summary>
        /// <param name="textSize"></param>
        /// <param name="leftEdge"></param>
        /// <param name="rightEdge"></param>
        public OutlineBuilder(SizeF textSize, Support.EdgeShape leftEdge, Support.EdgeShape rightEdge)
        {
            // The outline is built clockwise: along the top, down the right edge, back along the
            // bottom, then up the left edge.
            PointF tlPoint = new PointF(0, 0);
            _Points.Add(tlPoint);

            PointF trPoint = tlPoint;
            trPoint.X += textSize.Width;
            _Points.Add(trPoint);

            // The right edge runs downward from the top-right corner, and its height matches the
            // text.
            AppendPoints(Support.EdgeFactory.CreateEdge(rightEdge, Garletor.DesktopEditor.Control.Support.TagEdges.VOrientation.Down, 
                Garletor.DesktopEditor.Control.Support.TagEdges.HOrientation.Right, 
                textSize.Height));

            int pointCount = _Points.Count;
            // The bottom-right point is the last point of the right edge. For example, if it is
            // (50, 12) and the width is 40, the bottom-left point is (10, 12).
            trPoint = _Points[pointCount - 1];
            trPoint.X -= textSize.Width;
            _Points.Add(trPoint);

            // The left edge runs upward, ending back near the origin.
            AppendPoints(Support.EdgeFactory.CreateEdge(leftEdge, Garletor.DesktopEditor.Control.Support.TagEdges.VOrientation.Up, 
                Garletor.DesktopEditor.Control.Support.TagEdges.HOrientation.Left, 
                textSize.Height));
        }

        /// <summary>
        /// Append a tag path edge to the existing outline.
        /// </summary>
        /// <param name="edge"></param>
        void AppendPoints(TagEdges edge)
        {
            PointF lastPoint = _Points[_Points.Count - 1];
            SizeF offsetSize = new SizeF(lastPoint.X, lastPoint.Y);

            // The first edge point is skipped because it coincides with the current last point.
            // The other points are shifted by that point's coordinates.
            for (int pointIdx = 1; pointIdx < edge.Points.GetLength(0); pointIdx++)
            {
                _Points.Add(PointF.Add(edge.Points[pointIdx], offsetSize));
            }
        }

        public RectangleF EnclosingRect()
        {
            // The bounds start at 0, so the origin is always inside the rectangle, even if every
            // point lies on one side of it.
            float left = 0;
            float top = 0;
            float right = 0;
            float bottom = 0;

            for (int i = 0; i < _Points.Count; i++)
            {
                left = min(_Points[i].X, left);
                right = max(_Points[i].X, right);

                top = min(_Points[i].Y, top);
                bottom = max(_Points[i].Y, bottom);
            }

            return new RectangleF(left, top, right - left, bottom - top);
        }

        float min(float a, float b)
        {
            return (a < b) ? a : b;
        }

        float max(float a, float b)
        {
            return (a > b) ? a : b;
        }

        readonly List<PointF> _Points = new List<PointF>();

        /// <summary>
        /// Return a copy of the points defining the outline
        /// </summary>
        public PointF[] Points
        {
            get
            {
                // Returns a fresh array, so callers cannot change the stored outline through it.
                PointF[] outlineArray = new PointF[_Points.Count];
                for (int i = 0; i < _Points.Count; i++)
                    outlineArray[i] = _Points[i];

                return outlineArray;
            }

        }
    }
}

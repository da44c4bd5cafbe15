using System;
using System.Drawing;

namespace Garletor.DesktopEditor.Control.Support
{
	/// <summary>
	/// Builds the edges of tag outlines.
	/// </summary>
	public static class EdgeFactory
	{
		/// <summary>
		/// Points on a rounded edge, ends included.
		/// </summary>
		private const int RoundedEdgePointCount = 9;

		/// <summary>
		/// Creates an edge of the given shape that spans <paramref name="height"/>, running from
		/// (0, 0) down or up and bulging out to the left or right.
		/// </summary>
		public static TagEdges CreateEdge(EdgeShape shape, TagEdges.VOrientation vOrientation, TagEdges.HOrientation hOrientation, float height)
		{
			PointF[] points;
			float half = height / 2;
			switch (shape)
			{
				case EdgeShape.Split:
					points = new[] { new PointF(0, 0), new PointF(0, height) };
					break;

				case EdgeShape.Angle:
					points = new[] { new PointF(0, 0), new PointF(half, half), new PointF(0, height) };
					break;

				case EdgeShape.Round:
					points = new PointF[RoundedEdgePointCount];
					for (int i = 0; i < RoundedEdgePointCount; i++)
					{
						// From the top (-90 degrees) round the outside to the bottom (90 degrees).
						double angle = Math.PI * i / (RoundedEdgePointCount - 1) - Math.PI / 2;
						points[i] = new PointF((float)(half * Math.Cos(angle)), (float)(half + half * Math.Sin(angle)));
					}
					break;

				default:
					throw new ArgumentOutOfRangeException(nameof(shape));
			}

			// The points above run down and bulge to the right; the other orientations mirror them.
			float xSign = hOrientation == TagEdges.HOrientation.Right ? 1 : -1;
			float ySign = vOrientation == TagEdges.VOrientation.Down ? 1 : -1;
			for (int i = 0; i < points.Length; i++)
			{
				points[i] = new PointF(points[i].X * xSign, points[i].Y * ySign);
			}
			return new TagEdges(points);
		}
	}
}

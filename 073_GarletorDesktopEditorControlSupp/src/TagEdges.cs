using System.Drawing;

namespace Garletor.DesktopEditor.Control.Support
{
	/// <summary>
	/// One edge of a tag outline as a path of points; the first point is (0, 0), where the edge
	/// joins the outline drawn so far.
	/// </summary>
	public class TagEdges
	{
		/// <summary>
		/// Whether the edge is drawn downwards (the right edge) or upwards (the left edge).
		/// </summary>
		public enum VOrientation
		{
			Up,
			Down
		}

		/// <summary>
		/// The side to which the edge bulges out of the tag.
		/// </summary>
		public enum HOrientation
		{
			Left,
			Right
		}

		public TagEdges(PointF[] points)
		{
			Points = points;
		}

		public PointF[] Points { get; private set; }
	}
}

namespace Garletor.DesktopEditor.Control.Support
{
	/// <summary>
	/// The shape of a tag outline's left or right edge.
	/// </summary>
	public enum EdgeShape
	{
		/// <summary>
		/// A straight upright line, where a tag is split across lines.
		/// </summary>
		Split,

		/// <summary>
		/// Two lines meeting in a point halfway up, like an arrow head.
		/// </summary>
		Angle,

		/// <summary>
		/// A half circle.
		/// </summary>
		Round
	}
}

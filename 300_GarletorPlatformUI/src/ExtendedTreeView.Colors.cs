namespace Garletor.Platform.UI
{
	using System.Drawing;

	/// <summary>
	/// The colours ExtendedTreeView draws its node texts with; the constructor and the theme set them.
	/// </summary>
	public partial class ExtendedTreeView
	{
		private Color _nodeTextColor;
		private Color _selectedNodeTextColor;
		private Color _backgroundNodeColor;

		/// <summary>
		/// The background of the selected node.
		/// </summary>
		public Color HighlightColor { get; set; }
	}
}

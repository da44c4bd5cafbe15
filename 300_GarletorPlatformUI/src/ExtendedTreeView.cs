/*
 * Tree view that paints each node's text itself. The constructor switches to owner-drawn text and
 * takes its text and background colors from the control's own ForeColor and BackColor. OnDrawNode
 * paints with those colors, and ApplyTheme replaces them with system colors for the light theme.
 */
namespace Garletor.Platform.UI
{
	using System.ComponentModel.Design;

	using System.Drawing;
	using System.Windows.Forms;

	using Garletor.Desktop.Platform.Themes;

	public partial class ExtendedTreeView : TreeView, ICustomThemableControl
	{
		public ExtendedTreeView()
		{
			_nodeTextColor = SystemColors.WindowText;
			_selectedNodeTextColor = SystemColors.WindowText;
			_backgroundNodeColor = SystemColors.Window;

			DrawMode = TreeViewDrawMode.OwnerDrawText;
			HighlightColor = DefaultColorTable.Highlight;
			_nodeTextColor = ForeColor;
			_selectedNodeTextColor = ForeColor;
			_backgroundNodeColor = BackColor;
		}

		protected override void OnDrawNode(DrawTreeNodeEventArgs e)
		{
			if (e.Node == null)
			{
				return;
			}

			var nodeFont = (e.Node.NodeFont ?? e.Node.TreeView.Font);
			var selected = (e.State & TreeNodeStates.Selected) == TreeNodeStates.Selected;
			if (selected)
			{
				e.Graphics.FillRectangle(new SolidBrush(HighlightColor), e.Bounds);
				ControlPaint.DrawFocusRectangle(e.Graphics, e.Bounds, _selectedNodeTextColor, HighlightColor);
			}
			else
			{
				e.Graphics.FillRectangle(new SolidBrush(_backgroundNodeColor), e.Bounds);
			}
			// Selection overrides any per-node color. An unselected node whose ForeColor is empty
			// falls back to the tree-wide text color.
			var nodeTextColor = selected
				? _selectedNodeTextColor
				: (e.Node.ForeColor != Color.Empty ? e.Node.ForeColor : _nodeTextColor);
			TextRenderer.DrawText(e.Graphics, e.Node.Text, nodeFont, e.Bounds, nodeTextColor, TextFormatFlags.HorizontalCenter
																													   | TextFormatFlags.VerticalCenter
																													   | TextFormatFlags.PreserveGraphicsClipping);
		}

		public void ApplyTheme(ThemeType newThemeType)
		{
			// Only the light theme changes the colors. Any other theme leaves the current ones in
			// place, including those taken from ForeColor and BackColor in the constructor.
			if (newThemeType == ThemeType.VS2013Light)
			{
				_nodeTextColor = SystemColors.ControlText;
				_selectedNodeTextColor = SystemColors.HighlightText;
				_backgroundNodeColor = SystemColors.Window;
				HighlightColor = SystemColors.Highlight;
			}
		}
	}
}

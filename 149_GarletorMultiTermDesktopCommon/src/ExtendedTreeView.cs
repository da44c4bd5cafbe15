/*
 * Owner-draws tree node text: a selected node gets a HighlightColor fill and a focus rectangle,
 * other nodes get the control's BackColor, and the text is then centred in the node bounds in the
 * node's ForeColor.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Garletor.MultiTerm.Desktop.Common
{
	public class ExtendedTreeView : TreeView
	{
		public Color HighlightColor { get; set; }

		public ExtendedTreeView()
		{
			DrawMode = TreeViewDrawMode.OwnerDrawText;
			HighlightColor = DefaultColorTable.Highlight;
		}

		protected override void OnDrawNode(DrawTreeNodeEventArgs e)
		{
			if (e.Node == null) { return; }

			// Nodes without their own font fall back to the tree's font.
			Font nodeFont = e.Node.NodeFont ?? e.Node.TreeView.Font;
			Color foreColor = e.Node.ForeColor;

			if ((e.State & TreeNodeStates.Selected) == TreeNodeStates.Selected)
			{
				e.Graphics.FillRectangle(new SolidBrush(HighlightColor), e.Bounds);
				ControlPaint.DrawFocusRectangle(e.Graphics, e.Bounds, foreColor, HighlightColor);
			}
			else
			{
				e.Graphics.FillRectangle(new SolidBrush(BackColor), e.Bounds);
			}

			TextRenderer.DrawText(e.Graphics, e.Node.Text, nodeFont,
			                      e.Bounds, foreColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.PreserveGraphicsClipping);
		}
	}
}

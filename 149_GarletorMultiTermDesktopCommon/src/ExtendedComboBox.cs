/*
 * Owner-draws combo box items, filling the selected item with the settable HighlightColor instead
 * of the system colour. The constructor hooks DrawItem, which sends each item through
 * DrawComboBoxItem: background first, then text, and subclasses can override either step.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Garletor.MultiTerm.Desktop.Common
{
	public class ExtendedComboBox : ComboBox
	{
		public Color HighlightColor { get; set; }

		public ExtendedComboBox()
		{
			DrawItem += OnDrawItem;
			DrawMode = DrawMode.OwnerDrawFixed;
			HighlightColor = DefaultColorTable.Highlight;
		}

		private void OnDrawItem(object sender, DrawItemEventArgs e)
		{
			DrawComboBoxItem(e);
		}
		
		protected virtual void DrawComboBoxItem(DrawItemEventArgs e)
		{
			// Index is -1 when there is no item to paint, so nothing is drawn.
			if (e.Index < 0) { return; }

			DrawBackground(e);
			DrawString(e);
		}
		
		protected virtual void DrawString(DrawItemEventArgs e)
		{
			e.Graphics.DrawString(Items[e.Index].ToString(), e.Font, new SolidBrush(ForeColor),
			                      new Point(e.Bounds.X, e.Bounds.Y));
		}
		
		protected virtual void DrawBackground(DrawItemEventArgs e)
		{
			e.DrawBackground();

			// Selected items are filled with HighlightColor and the rest with BackColor, over the
			// default background.
			e.Graphics.FillRectangle((((e.State & DrawItemState.Selected) == DrawItemState.Selected) ?
			                          new SolidBrush(HighlightColor) : new SolidBrush(BackColor)), e.Bounds);

			e.DrawFocusRectangle();
		}
	}
}

using System.Drawing;
using System.Windows.Forms;

namespace Garletor.Platform.UI
{
	/// <summary>
	///  Extended ComboBox Control
	/// </summary>
	public class ExtendedComboBox : ComboBox
	{
		#region Constructor
		public ExtendedComboBox()
		{
			DrawItem += OnDrawItem;
			// Without owner-draw mode DrawItem is never raised, and HighlightColor has no effect.
			DrawMode = DrawMode.OwnerDrawFixed;
			// The value is copied once here, so later changes to DefaultColorTable.Highlight leave
			// existing boxes unchanged.
			HighlightColor = DefaultColorTable.Highlight;
		}
		#endregion

		#region public properties
		public Color HighlightColor { get; set; }
		#endregion

		#region Private Methods

		/// <summary>
		/// Method used internally for the owner-draw events of the control
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnDrawItem(object sender, DrawItemEventArgs e)
		{
			DrawComboBoxItem(e);
		}

		#endregion
		#region Protected Methods

		/// <summary>
		/// Method that allows the user to personalize the drawing of the items of the ComboBox
		/// </summary>
		/// <param name="e"></param>
		protected virtual void DrawComboBoxItem(DrawItemEventArgs e)
		{
			// Index is -1 when no item is being drawn, such as the edit area of an empty box.
			// Nothing is painted then, not even the background.
			if (e.Index >= 0)
			{
				DrawBackground(e);
				DrawString(e);
			}
		}
		#endregion

		#region Virtual methods
		protected virtual void DrawString(DrawItemEventArgs e)
		{
			e.Graphics.DrawString(Items[e.Index].ToString(), e.Font,
					  new SolidBrush(ForeColor), new Point(e.Bounds.X, e.Bounds.Y));
		}

		protected virtual void DrawBackground(DrawItemEventArgs e)
		{
			// The default background is covered by the fill, so only HighlightColor or BackColor
			// shows. The focus rectangle is drawn last so it stays visible.
			e.DrawBackground();
			e.Graphics.FillRectangle((e.State & DrawItemState.Selected) == DrawItemState.Selected
			? new SolidBrush(HighlightColor)
			: new SolidBrush(BackColor), e.Bounds);
			e.DrawFocusRectangle();
		}
		#endregion
	}
}

using System.Drawing;
using System.Windows.Forms;

namespace Garletor.Platform.UI
{
	/// <summary>
	/// A button with a drop-down part at its right, shown while <see cref="ShowSplit"/> is on: pressing that part opens
	/// the button's context menu below it, pressing the rest clicks the button.
	/// </summary>
	public class SplitButton : Button
	{
		private const int SplitWidth = 16;
		private bool _showSplit;

		public bool ShowSplit
		{
			get { return _showSplit; }
			set
			{
				_showSplit = value;
				Invalidate();
			}
		}

		private bool IsInSplit(Point location)
		{
			return _showSplit && location.X >= Width - SplitWidth;
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			// The button is not pressed, so releasing the mouse raises no click.
			if (e.Button == MouseButtons.Left && IsInSplit(e.Location) && ContextMenuStrip != null)
			{
				ContextMenuStrip.Show(this, new Point(0, Height));
				return;
			}
			base.OnMouseDown(e);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			if (_showSplit && e.KeyCode == Keys.Down && e.Alt && ContextMenuStrip != null)
			{
				ContextMenuStrip.Show(this, new Point(0, Height));
				e.Handled = true;
				return;
			}
			base.OnKeyDown(e);
		}

		protected override void OnPaint(PaintEventArgs pevent)
		{
			base.OnPaint(pevent);
			if (!_showSplit)
			{
				return;
			}
			int left = Width - SplitWidth;
			pevent.Graphics.DrawLine(SystemPens.ButtonShadow, left, 4, left, Height - 5);
			int middle = left + SplitWidth / 2;
			int top = Height / 2 - 1;
			pevent.Graphics.FillPolygon(Enabled ? SystemBrushes.ControlText : SystemBrushes.GrayText,
				new[] { new Point(middle - 3, top), new Point(middle + 4, top), new Point(middle, top + 4) });
		}
	}
}

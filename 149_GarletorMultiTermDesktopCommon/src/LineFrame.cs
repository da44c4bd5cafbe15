using System.Drawing;
using System.Windows.Forms;

namespace Garletor.MultiTerm.Desktop.Common
{
	/// <summary>
	/// A two-pixel etched line that separates parts of a dialog: its fore colour on top, its back colour below.
	/// </summary>
	public class LineFrame : Control
	{
		public LineFrame()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
			SetStyle(ControlStyles.Selectable, false);
			TabStop = false;
		}

		protected override Size DefaultSize
		{
			get { return new Size(100, 2); }
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			using (var dark = new Pen(ForeColor))
			using (var light = new Pen(BackColor))
			{
				e.Graphics.DrawLine(dark, 0, 0, Width - 1, 0);
				e.Graphics.DrawLine(light, 0, 1, Width - 1, 1);
			}
		}
	}
}

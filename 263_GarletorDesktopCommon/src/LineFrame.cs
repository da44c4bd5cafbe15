using System.Drawing;
using System.Windows.Forms;

namespace Garletor.Desktop.Common
{
	/// <summary>
	/// An etched horizontal line that separates parts of a form: a line in the fore colour with a
	/// line in the back colour below it.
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
			using (Pen dark = new Pen(ForeColor))
			using (Pen light = new Pen(BackColor))
			{
				e.Graphics.DrawLine(dark, 0, 0, Width - 1, 0);
				e.Graphics.DrawLine(light, 0, 1, Width - 1, 1);
			}
		}
	}
}

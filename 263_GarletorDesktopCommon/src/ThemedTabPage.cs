using System;
using System.Drawing;
using System.Windows.Forms;

namespace Garletor.Desktop.Common
{
	public class ThemedTabPage : TabPage
	{
		public ThemedTabPage()
		{
		}

		public ThemedTabPage(string text) : base(text)
		{
		}

		public bool UseTheme
		{
			get
			{
                return ThemeUtil.IsAppThemed();
			}
		}

		/// <summary>
		/// With visual styles on, the page draws the tab body texture itself so it matches the tab
		/// control. A partial clip repaints only behind the innermost child that holds the whole
		/// clip, or the clip itself when no child holds it.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs e)
		{
			if(UseTheme)
			{
				int ox = (int)e.Graphics.VisibleClipBounds.Left;
				int oy = (int)e.Graphics.VisibleClipBounds.Top;
				int dx = (int)e.Graphics.VisibleClipBounds.Width;
				int dy = (int)e.Graphics.VisibleClipBounds.Height;
				if (ox != 0 || oy != 0 || dx != Width || dy != Height)
				{
					if (!PaintChildrenBackground(e.Graphics, this, new Rectangle(ox, oy, dx, dy), 0, 0))
						ThemedPaintBackground(e.Graphics, ox, oy, dx, dy, 0, 0);
				}
				else
				{
					ThemedPaintBackground(e.Graphics, 0, 0, Width, Height, 0, 0);
				}
			}
			else
			{
				base.OnPaintBackground(e);
			}
		}

		/// <summary>
		/// Descends into the deepest child whose bounds contain rect. If no child contains it,
		/// returns false and nothing is painted.
		/// </summary>
		private bool PaintChildrenBackground(Graphics graphics, Control control, Rectangle rect, int ofx, int ofy)
		{
			foreach (Control c in control.Controls)
			{
				Rectangle crect = new Rectangle(c.Location, c.Size);
				if (crect.Contains(rect))
				{
					Rectangle prect = rect;
					prect.Offset(-c.Left, -c.Top);
					if (PaintChildrenBackground(graphics, c, prect, ofx + c.Left, ofy + c.Top))
						return true;
					ThemedPaintBackground(graphics, c.Left, c.Top, c.Width, c.Height, ofx, ofy);
					return true;
				}
			}
			return false;
		}

		private void ThemedPaintBackground(Graphics graphics, int ox, int oy, int dx, int dy, int ofx, int ofy)
		{
			IntPtr hDC = graphics.GetHdc();
			// Draws at full page size, shifted by the accumulated child offsets, so the texture
			// lines up with the page. The ox to dy rectangle limits what is drawn.
			ThemeUtil.DrawBackground("Tab", 10, 0, hDC, -ofx, -ofy, Width, Height, ox, oy, dx, dy);
			graphics.ReleaseHdc(hDC);
		}

	}
}

/*
 * A label that paints a rectangular frame inside its bounds after the normal label painting. When
 * it is built with a hover color, it redraws that frame in the hover color while the mouse moves
 * over it, and restores the normal color when the mouse leaves. The hover frame is drawn straight
 * onto a temporary Graphics rather than through a repaint, so the next full repaint shows the
 * normal pen again.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Garletor.Desktop.Common
{
	public class BorderLabel : Label
	{
		Pen pen;
		Pen hoverPen;
		/// <summary>
		/// Set only by the two-color constructors; when false, mouse movement draws nothing and
		/// hoverPen stays null.
		/// </summary>
		bool highlight;
		/// <summary>
		/// One for a one-pixel pen, otherwise zero: DrawRectangle with a thin pen covers width + 1
		/// pixels, so subtracting 1 keeps the right and bottom edges inside the control.
		/// </summary>
		int gap;
		public BorderLabel (Color BorderColor, Color HoverColor) : this(BorderColor, HoverColor, 1) {}
		int width = -1;
		public BorderLabel(Color BorderColor, Color HoverColor, int Width) 
		{
			highlight = true;
			width = Width;
			pen = new Pen(BorderColor, Width);
			hoverPen = new Pen(HoverColor, Width);
			pen.Alignment = PenAlignment.Inset;
			hoverPen.Alignment = PenAlignment.Inset;
			if (Width == 1)
				gap = 1;
		}

		public BorderLabel (Color BorderColor) : this (BorderColor, 1) {}
		public BorderLabel (Color BorderColor, int Width) 
		{
			highlight = false;
			width = Width;
			pen = new Pen(BorderColor, Width);
			pen.Alignment = PenAlignment.Inset;
			if (Width == 1)
				gap = 1;
		}

		protected override void OnPaint(PaintEventArgs e) 
		{
			base.OnPaint (e);
			Rectangle tmp = this.Bounds;
			// The frame is drawn after the base paint so it sits on top of the label's background
			// and text.
			e.Graphics.DrawRectangle (pen, 0, 0, tmp.Width - gap, tmp.Height - gap);			
		}

		protected override void OnMouseMove(MouseEventArgs e) 
		{
			base.OnMouseMove (e);

			if (highlight) 
			{
				Graphics g = this.CreateGraphics();
				Rectangle tmp = this.Bounds;
				g.DrawRectangle (hoverPen, 0, 0, tmp.Width - gap, tmp.Height - gap);
				g.Dispose();
			}
		}

		protected override void OnMouseLeave(EventArgs e) 
		{
			base.OnMouseLeave (e);

			if (highlight) 
			{
				Graphics g = this.CreateGraphics();
				Rectangle tmp = this.Bounds;
				g.DrawRectangle (pen, 0, 0, tmp.Width - gap, tmp.Height - gap);
				g.Dispose();
			}
		}

		protected override void Dispose(bool disposing) 
		{
			// hoverPen is null for labels built with a single color, hence the check.
			pen.Dispose();
			if (hoverPen != null)
				hoverPen.Dispose();
			base.Dispose (disposing);
		}
	}
}

/*
 * Draws a one-pixel solid frame around the edge of whichever control it is attached to. SetControl
 * hooks that control's Resize and Paint events. A resize or a change of Color invalidates the
 * control, and each Paint of a visible control redraws all four sides in the current color.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Garletor.Desktop.Common
{
	/// <summary>
	/// Summary description for Border.
	/// </summary>
	public class Border
	{
		private Control _control;
		private Color _borderColor = Color.Black;

		public Border()
		{
		}

		public Color Color
		{
			get { return _borderColor; }
			set
			{
				_borderColor = value;
				// Before SetControl there is no control to repaint, so only the color is stored.
				if (_control != null)
				{
					_control.Invalidate();
				}
			}
		}

		public void SetControl(Control control)
		{
			_control = control;
			_control.Resize += new EventHandler(Control_Resize);
			_control.Paint += new PaintEventHandler(Control_Paint);
		}

		private void Control_Resize(object sender, EventArgs e)
		{
			_control.Invalidate();
		}

		private void Control_Paint(object sender, PaintEventArgs e)
		{
			if (_control.Visible)
			{
				ControlPaint.DrawBorder(e.Graphics, new Rectangle(0, 0, _control.Width, _control.Height),
				                        _borderColor, 1, ButtonBorderStyle.Solid,
				                        _borderColor, 1, ButtonBorderStyle.Solid,
				                        _borderColor, 1, ButtonBorderStyle.Solid,
				                        _borderColor, 1, ButtonBorderStyle.Solid);
			}
		}
	}
}

/*
 * Paints a group box heading as single-line text followed by an etched horizontal rule, instead of
 * the framework's framed border. The text is drawn in the client rectangle narrowed by 8 pixels,
 * honours the keyboard-cue and right-to-left settings, and is greyed when the control is disabled.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Garletor.MultiTerm.Desktop.Common
{
	/// <summary>
	/// Replacement for the framework's GroupBox to get single line headings
	/// </summary>
	public class SingleLineGroupBox : System.Windows.Forms.GroupBox
	{

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics graphics = e.Graphics;
			Rectangle rect = ClientRectangle;

			int shrinkby = 8;

			rect.X += 0;
			rect.Width -= shrinkby;
			StringFormat stringFormat = new StringFormat();
			if (ShowKeyboardCues)
			{
				stringFormat.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Show;
			}
			else
			{
				stringFormat.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Hide;
			}
			if (RightToLeft == RightToLeft.Yes)
			{
				stringFormat.FormatFlags |= StringFormatFlags.DirectionRightToLeft;
			}
			// Measured with the same width limit and format as the drawn text, so the rule starts
			// where the text ends.
			Size textSize = Size.Ceiling(graphics.MeasureString(Text, Font, rect.Width, stringFormat));
			Color disabledColor = System.Drawing.Color.White;
			if (Enabled)
			{
				using (SolidBrush foreBrush = new SolidBrush(ForeColor))
				{
					graphics.DrawString(Text, Font, foreBrush, rect, stringFormat);
				}
			}
			else
			{
				ControlPaint.DrawStringDisabled(graphics, Text, Font, disabledColor, rect, stringFormat);
			}
			stringFormat.Dispose();
			int x = 0;
			if (RightToLeft == RightToLeft.Yes)
			{
				x = x + rect.Width - textSize.Width;
			}
			// Places the rule near the middle of the first text line; for example, a FontHeight of
			// 13 gives y = 8.
			int y = FontHeight / 2 + 2;

			using (Pen hilightPen = new Pen(SystemColors.ControlLightLight))
			{
				using (Pen darkPen = new Pen(SystemColors.GrayText))
				{
					// A dark line one pixel above a light line gives the etched look.
					graphics.DrawLine(darkPen, x + textSize.Width, y - 1, Width - 2, y - 1);
					graphics.DrawLine(hilightPen, x + textSize.Width, y, Width - 1, y);
				}
			}
		}

	}
}

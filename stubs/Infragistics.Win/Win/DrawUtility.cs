// Stand-in for Infragistics' Infragistics.Win.DrawUtility: drawing helpers controls use outside the element tree.
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Infragistics.Win
{
	public static class DrawUtility
	{
		/// <summary>Fills the rectangle with the appearance's back colour, as a gradient to BackColor2 when one is set.</summary>
		public static void DrawBackColor(Control control, Graphics graphics, ref AppearanceData appearance, Rectangle rect, Rectangle invalidRect, bool rightToLeft)
		{
			if (graphics == null || rect.Width <= 0 || rect.Height <= 0 || appearance.BackColor.IsEmpty)
				return;
			if (appearance.BackColor2.IsEmpty || appearance.BackGradientStyle == GradientStyle.None || appearance.BackGradientStyle == GradientStyle.Default)
			{
				using (var brush = new SolidBrush(appearance.BackColor))
					graphics.FillRectangle(brush, rect);
				return;
			}
			var mode = appearance.BackGradientStyle == GradientStyle.Horizontal ? LinearGradientMode.Horizontal
				: appearance.BackGradientStyle == GradientStyle.ForwardDiagonal ? LinearGradientMode.ForwardDiagonal : LinearGradientMode.Vertical;
			using (var brush = new LinearGradientBrush(rect, appearance.BackColor, appearance.BackColor2, mode))
				graphics.FillRectangle(brush, rect);
		}
	}

	/// <summary>A control whose element tree has a root element.</summary>
	public interface IUltraControlElement
	{
		ControlUIElementBase MainUIElement { get; }
	}
}

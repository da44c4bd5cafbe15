// Stand-in for Infragistics' Infragistics.Win.UIElementDrawParams: what a draw filter draws an element with.
// The draw helpers paint straight onto the Graphics they hold, when there is one.
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace Infragistics.Win
{
	public struct UIElementDrawParams
	{
		/// <summary>The appearance the element is drawn with; a filter changes it in place.</summary>
		public AppearanceData AppearanceData;

		public UIElementDrawParams(UIElement element, Graphics graphics, Rectangle invalidRect, AppearanceData appearanceData, Font font)
		{
			Element = element;
			Graphics = graphics;
			InvalidRect = invalidRect;
			AppearanceData = appearanceData;
			Font = font;
		}

		public UIElement Element { get; }

		public Graphics Graphics { get; }

		public Rectangle InvalidRect { get; }

		public Font Font { get; }

		public Brush TextBrush => new SolidBrush(AppearanceData.ForeColor.IsEmpty ? SystemColors.ControlText : AppearanceData.ForeColor);

		public void DrawBackColor(Rectangle rect)
		{
			if (Graphics == null || AppearanceData.BackColor.IsEmpty)
				return;
			using (var brush = new SolidBrush(AppearanceData.BackColor))
				Graphics.FillRectangle(brush, rect);
		}

		/// <summary>
		/// preserveAspectRatio is ignored in this stub, which always stretches the image to fill
		/// rect; Infragistics keeps the image's aspect ratio when it is set.
		/// </summary>
		public void DrawImage(Image image, Rectangle rect, bool preserveAspectRatio, ImageAttributes imageAttributes)
		{
			if (Graphics == null || image == null)
				return;
			if (imageAttributes == null)
				Graphics.DrawImage(image, rect);
			else
				Graphics.DrawImage(image, rect, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, imageAttributes);
		}

		/// <summary>
		/// multiLine and clip are ignored in this stub, and the text always wraps within rect as
		/// GDI+ DrawString does by default.
		/// </summary>
		public void DrawString(Rectangle rect, string text, bool multiLine, bool clip)
		{
			if (Graphics == null || string.IsNullOrEmpty(text))
				return;
			var brush = TextBrush;
			Graphics.DrawString(text, Font ?? SystemFonts.DefaultFont, brush, rect);
			brush.Dispose();
		}

		public void DrawBorders(UIElementBorderStyle borderStyle, Border3DSide sides)
		{
			if (Graphics == null || Element == null || borderStyle == UIElementBorderStyle.None)
				return;
			var color = AppearanceData.BorderColor.IsEmpty ? SystemColors.ControlDark : AppearanceData.BorderColor;
			using (var pen = new Pen(color))
			{
				var r = Element.Rect;
				if ((sides & Border3DSide.Top) != 0) Graphics.DrawLine(pen, r.Left, r.Top, r.Right - 1, r.Top);
				if ((sides & Border3DSide.Bottom) != 0) Graphics.DrawLine(pen, r.Left, r.Bottom - 1, r.Right - 1, r.Bottom - 1);
				if ((sides & Border3DSide.Left) != 0) Graphics.DrawLine(pen, r.Left, r.Top, r.Left, r.Bottom - 1);
				if ((sides & Border3DSide.Right) != 0) Graphics.DrawLine(pen, r.Right - 1, r.Top, r.Right - 1, r.Bottom - 1);
			}
		}
	}
}

using System.Drawing;
using System.Windows.Forms;

namespace Garletor.Desktop.Common
{
	/// <summary>
	/// Note: It is the responsibility of the StatusBar to draw sunken borders around
	/// StatusBarPanel's of Border style sunken, so we don't need to worry about it.
	/// </summary>
	public class FlatStatusBarPanel : StatusBarPanel
	{
        public FlatStatusBarPanel()
            : base()
        {
            // Only unthemed applications get owner drawing and no border. Themed ones keep the
            // default look, and Draw does nothing for them.
            if (!ThemeUtil.IsAppThemed())
            {
                Style = StatusBarPanelStyle.OwnerDraw;

                BorderStyle = StatusBarPanelBorderStyle.None;
            }
        }

		/// <summary>
		/// Nothing in this class calls Draw; the owning status bar has to forward its DrawItem
		/// events.
		/// </summary>
		public virtual void Draw(StatusBarDrawItemEventArgs e)
		{
            if (!ThemeUtil.IsAppThemed())
            {
                Graphics g = e.Graphics;

                int offset = 2;

                if (Icon != null)
                {
                    g.DrawIcon(Icon, new Rectangle(e.Bounds.X + offset, e.Bounds.Y + 1, 16, 16));
                    // The icon is 16x16 and starts 2 px in, so text then starts at 2 + 16 + 2 = 20
                    // px.
                    offset += 16 + 2;
                }

                if (Text != "")
                {
                    SizeF size = g.MeasureString(Text, e.Font);
                    using (Brush brush = new SolidBrush(e.ForeColor))
                    {
                        // Centred vertically: for a bounds height of 22 and a text height of 13,
                        // the text starts 4.5 px down.
                        g.DrawString(Text, e.Font, brush, e.Bounds.X + offset, e.Bounds.Y + ((e.Bounds.Height - size.Height) / 2));
                    }
                }

                // Draw rectangle around the panel in the agreed upon color
                using (Brush borderBrush = new SolidBrush(Color.FromArgb(172, 168, 153)))
                using (Pen borderpen = new Pen(borderBrush))
                {
                        // Width - 1 and Height - 1 are needed because DrawRectangle with a pen
                        // covers one pixel past the given size. This keeps the right and bottom
                        // edges inside the bounds.
                        g.DrawRectangle(
                            borderpen,
                            e.Bounds.X,
                            e.Bounds.Y,
                            e.Bounds.Width - 1,
                            e.Bounds.Height - 1);
                }
            }
        }
	}
}

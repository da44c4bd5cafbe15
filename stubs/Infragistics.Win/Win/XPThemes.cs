// Stand-in for Infragistics' Infragistics.Win.XPThemes: drawing with the operating system's visual styles.
// No theme is drawn here, so callers fall back to their own drawing.
using System.Drawing;

namespace Infragistics.Win
{
	public static class XPThemes
	{
		public static ExplorerTheme Explorer { get; } = new ExplorerTheme();

		public class ExplorerTheme
		{
			/// <summary>Draws a pin button with the theme; false, as no theme is drawn.</summary>
			public bool DrawPinButton(bool pinned, UIElementButtonState buttonState, ref UIElementDrawParams drawParams, Rectangle rect, Rectangle invalidRect, bool horizontal)
			{
				return false;
			}
		}
	}
}

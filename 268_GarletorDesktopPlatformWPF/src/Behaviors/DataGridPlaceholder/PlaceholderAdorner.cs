/*
 * Draws one line of hint text over an adorned element, in the system caption font at size 12 with
 * the window text brush. It ignores mouse input, and the text is passed in once at construction.
 */
using System.Globalization;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Controls;

namespace Garletor.Desktop.Platform.WPF.Behaviors.DataGridPlaceholder
{
	public class PlaceholderAdorner : Adorner
	{
		private readonly string _text;
		private readonly double _fontSize;
		private readonly FontFamily _fontFamily;
		private readonly FontStyle _fontStyle;
		private readonly Brush _foreground;
		private readonly Point _padding;

		public PlaceholderAdorner(UIElement element, string text) : base(element)
		{
			// Clicks pass through to the element underneath, so the adorned text box can still be
			// focused.
			IsHitTestVisible = false;
			// Used as the text origin: 6 units right and 3 down from the element's top-left
			// corner.
			_padding = new Point(6, 3);

			_text = text;
			_fontFamily = SystemFonts.CaptionFontFamily;
			_fontSize = 12;
			_foreground = SystemColors.WindowTextBrush;
			_fontStyle = FontStyles.Normal;
		}

		protected override void OnRender(DrawingContext drawingContext)
		{
			base.OnRender(drawingContext);

			// The pixelsPerDip argument is fixed at 1 rather than read from the display.
			var formattedText = new FormattedText(_text, CultureInfo.CurrentCulture, System.Windows.FlowDirection.LeftToRight, new Typeface(_fontFamily, _fontStyle, FontWeights.Normal, FontStretches.Normal), _fontSize, _foreground, 1d);
			drawingContext.DrawText(formattedText, _padding);
		}
	}
}

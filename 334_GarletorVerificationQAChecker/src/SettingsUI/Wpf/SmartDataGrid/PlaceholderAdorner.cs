/*
 * Draws a fixed line of text over an element as a non-interactive overlay, which
 * TextBoxPlaceholderBehavior uses as a hint. The text is drawn in the system caption font at size
 * 12 with the window text brush. It starts 6 units right and 3 units down from the element's
 * top-left corner.
 */
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;

namespace Garletor.Verification.QAChecker.SettingsUI.Wpf.SmartDataGrid
{
	public class PlaceholderAdorner: Adorner
	{
		private readonly double _fontSize;
		private readonly FontFamily _fontFamily;
		private readonly FontStyle _fontStyle;
		private readonly Brush _foreground;
		private readonly Point _padding;
		private readonly string _text;

		public PlaceholderAdorner(UIElement element, string text) : base(element)
		{
			// Hit testing is turned off so mouse input passes through to the adorned element.
			IsHitTestVisible = false;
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

			var formattedText = new FormattedText(_text,
				System.Globalization.CultureInfo.CurrentCulture, FlowDirection.LeftToRight,
				new Typeface(_fontFamily, _fontStyle, FontWeights.Normal,
					FontStretches.Normal), _fontSize, _foreground, 1);
			// The padding point is used as the text's top-left origin.
			drawingContext.DrawText(formattedText, _padding);
		}
	}
}

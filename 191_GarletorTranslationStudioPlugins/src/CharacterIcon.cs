/*
 * Renders one character as a 16-by-16 icon for a ribbon button: a white square with a light gray
 * border and the character centered in 9-point type.
 */
using System;
using System.Windows.Media;
using Drawing = System.Drawing;

namespace Garletor.TranslationStudio.Plugins.Symbols
{
	class CharacterIcon
	{
		const string StandardFont = "Arial Unicode MS";
		const string NoCharacter = "...";

		string _character;
		FontFamily _font;

	    public CharacterIcon(string character, FontFamily font)
		{
			_character = character;
			_font = font;
		}

		public Drawing.Icon CreateIcon()
		{
            Drawing.Bitmap bitmap = new Drawing.Bitmap(16, 16);
            // A missing font falls back to the standard font, and a null or empty character is
            // drawn as three dots.
            string fontName = _font == null ? StandardFont : _font.Source;
            string text = String.IsNullOrEmpty(_character) ? NoCharacter : _character;

            using (Drawing.Graphics graphics = Drawing.Graphics.FromImage(bitmap))
            using (Drawing.Font font = new Drawing.Font(fontName, 9))
            {
                graphics.FillRectangle(Drawing.Brushes.White, 0, 0, 16, 16);
                // The rectangle spans 0 to 15 so its one-pixel border fits inside the 16-pixel
                // bitmap; the text box from 1 to 14 sits just inside it.
                graphics.DrawRectangle(Drawing.Pens.LightGray, 0, 0, 15, 15);

                Drawing.StringFormat sf = new Drawing.StringFormat();
                sf.Alignment = Drawing.StringAlignment.Center;
                sf.LineAlignment = Drawing.StringAlignment.Center;
                sf.Trimming = Drawing.StringTrimming.None;
                graphics.DrawString(text, font, Drawing.SystemBrushes.WindowText, new Drawing.RectangleF(1, 1, 14, 14), sf);
            }

            // The caller owns the returned Icon; the shortcut actions dispose the previous icon
            // before creating the next one.
            return Drawing.Icon.FromHandle(bitmap.GetHicon());
		}
	}
}

/*
 * Draws a single character onto a 16×16 bitmap and wraps it as a Windows icon. This is used where
 * a character needs an icon-style preview. The font family comes from a WPF FontFamily, but the
 * drawing itself is done with System.Drawing.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace Garletor.TranslationStudio.Editor.Symbols
{
	[ExcludeFromCodeCoverage]
	internal static class CharacterIcon
	{
		internal static System.Drawing.Icon CreateIcon(string character, System.Windows.Media.FontFamily font)
		{
			var bitmap = new System.Drawing.Bitmap(16, 16);

			// A null font falls back to the family name "Arial Unicode MS", and FontFamily.Source
			// supplies the name for the System.Drawing font.
			var familyName = font != null ? font.Source : "Arial Unicode MS";
			// A null or empty character is drawn as "..." so the icon always shows something.
			var characterForDrawString = !String.IsNullOrEmpty(character) ? character : "...";

			using (var gr = System.Drawing.Graphics.FromImage(bitmap))
			{
                using (var boxFont = new System.Drawing.Font (familyName, 9))
                {
				    gr.FillRectangle(System.Drawing.Brushes.White, 0, 0, 16, 16);
				    // The border is drawn to 15,15 because DrawRectangle's outline covers one
				    // pixel past its width and height, which keeps it inside the 16-pixel bitmap.
				    gr.DrawRectangle(System.Drawing.Pens.LightGray, 0, 0, 15, 15);
				    var format = new System.Drawing.StringFormat
				                 	{
				                 		Alignment = System.Drawing.StringAlignment.Center,
				                 		LineAlignment = System.Drawing.StringAlignment.Center,
				                 		Trimming = System.Drawing.StringTrimming.None
				                 	};
				    // The text is centred in a 14×14 box inset by one pixel, so it stays inside
				    // the gray border.
				    gr.DrawString(characterForDrawString, boxFont, System.Drawing.SystemBrushes.WindowText, new System.Drawing.RectangleF(1, 1, 14, 14), format);
				}
			}

			return System.Drawing.Icon.FromHandle(bitmap.GetHicon());
		}
	}
}

/*
 * Parses and re-serializes an eight-character color code: '&K' followed either by six hex digits
 * (an RGB value) or by a two-character theme, a '+' or '-' sign and three tint digits. TryParse
 * checks the frame and strips '&K'. It then takes the theme/tint path when a sign is present and
 * the hex path otherwise. Each constructor sets either the RGB value or the theme and tint pair,
 * and GetRawContent picks its output format by whether Rgb is null.
 */
using System.Globalization;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Marginals.IntermediateContent;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Marginals
{
	internal class FontColorCode :
		IFormattingElement,
		IMarginalElement
	{

		private const char AddColorTintMarker = '+';
		private const char SubtractColorTintMarker = '-';

		private readonly string _rgb;
		private readonly string _theme;
		private readonly string _tint;

		public bool ReplacesPreviousElementOfSameType => true;

		public string Rgb => _rgb;

		public string Theme => _theme;

		public string Tint => _tint;

		public FontColorCode(string rgb)
		{
			_rgb = rgb;
		}

		public FontColorCode(string theme, string tint)
		{
			_theme = theme;
			_tint = tint;
		}

		public static bool TryParse(string input, out FontColorCode fontColorCode)
		{
			fontColorCode = null;

			if (!ValidateInput(input))
			{
				return false;
			}

			var colorSubstring = ExtractColorSubstring(input);

			if (colorSubstring.Contains(AddColorTintMarker) ||
				colorSubstring.Contains(SubtractColorTintMarker))
			{
				return TryParseColorWithThemeAndTint(colorSubstring, out fontColorCode);
			}

			return TryParseRgbColor(colorSubstring, out fontColorCode);
		}

		private static bool ValidateInput(string input)
		{
			if (string.IsNullOrEmpty(input))
			{
				return false;
			}
			if (input.Length != 8)
			{
				return false;
			}
			if (input[0] != '&' || input[1] != 'K')
			{
				return false;
			}

			return true;
		}
		/// <summary>
		/// Example: "01+050" splits into "01" and "050". The theme must be 2 characters and the
		/// tint 3, which together with the sign fill the 6 characters left after '&amp;K'. Two
		/// signs give more than two parts and fail.
		/// </summary>
		private static bool TryParseColorWithThemeAndTint(string colorSubstring, out FontColorCode fontColorCode)
		{
			fontColorCode = null;

			var elements = colorSubstring.Split(AddColorTintMarker, SubtractColorTintMarker);

			if (elements.Length != 2)
			{
				return false;
			}

			// First element should be the theme number.
			var theme = elements[0];
			if (theme.Length != 2)
			{
				return false;
			}
			// Second element represents the tint parameters.
			var tintRaw = elements[1];
			// Check required length
			if (tintRaw.Length != 3)
			{
				return false;
			}


			// Order is TintSignCharacter.FirstDigit.SecondDigit.ThirdDigit
			// We prepend the sign character to the remaining 3 digits.
			var tint = colorSubstring[theme.Length] + tintRaw;

			// Because the sign is kept inside the tint, GetRawContent can rebuild "&K01+050" by
			// plain concatenation.
			fontColorCode = new FontColorCode(theme, tint);
			return true;
		}

		private static bool TryParseRgbColor(string colorSubstring, out FontColorCode fontColorCode)
		{
			fontColorCode = null;
			// The hex parse only checks that the six characters form a valid number and then
			// discards the value. The original text is stored, so letter case and leading zeros
			// survive the round trip, e.g. "00ff00".
			if (int.TryParse(colorSubstring, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out _))
			{
				 fontColorCode = new FontColorCode(colorSubstring);
				 return true;
			}

			return false;
		}

		public string GetRawContent()
		{
			if (_rgb != null)
			{
				return $"&K{_rgb}";
			}

			return $"&K{_theme}{_tint}";
		}

		public void AcceptVisitor(IntermediateContentVisitor visitor)
		{
			visitor.VisitFontColorCode(this);
		}

		public void AcceptVisitor(MarginalElementsVisitor visitor)
		{
			visitor.VisitFontColorCode(this);
		}

		private static string ExtractColorSubstring(string input)
		{
			var inputSubstringLength = input.Length - 2;
			return input.Substring(2, inputSubstringLength);
		}
	}
}

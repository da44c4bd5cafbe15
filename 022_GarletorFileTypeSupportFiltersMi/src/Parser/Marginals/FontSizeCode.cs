/*
 * Parses a font-size code written as '&' followed by an integer and stores the number.
 * GetRawContent writes it back with the invariant culture, so the text round-trips: "&12" gives
 * FontSize 12 and serializes to "&12" again.
 */
using System.Globalization;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Marginals.IntermediateContent;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Marginals
{
	internal class FontSizeCode : IFormattingElement, 
		IMarginalElement
	{
		private readonly int _fontSize;

		public bool ReplacesPreviousElementOfSameType => true;

		public int FontSize => _fontSize;

		public FontSizeCode(int fontSize)
		{
			_fontSize = fontSize;
		}

		public static bool TryParse(string input, out FontSizeCode fontSizeCode)
		{
			fontSizeCode = null;

			if (!ValidateInput(input))
			{
				return false;
			}

			// Everything after '&' is parsed. NumberStyles.Integer permits surrounding whitespace
			// and a leading sign, and non-numeric or out-of-range text makes TryParse return
			// false.
			var fontSizeString = input.Substring(1, input.Length - 1);
			if (int.TryParse(fontSizeString, NumberStyles.Integer, CultureInfo.InvariantCulture, out var fontSize))
			{
				fontSizeCode = new FontSizeCode(fontSize);
				return true;
			}

			return false;
		}

		private static bool ValidateInput(string input)
		{
			if (input == null ||
				input.Length < 2)
			{
				return false;
			}

			if (input[0] != '&')
			{
				return false;
			}

			return true;
		}

		public void AcceptVisitor(IntermediateContentVisitor visitor)
		{
			visitor.VisitFontSizeCode(this);
		}

		public void AcceptVisitor(MarginalElementsVisitor visitor)
		{
			visitor.VisitFontSizeCode(this);
		}

		public string GetRawContent()
		{
			return $"&{_fontSize.ToString(CultureInfo.InvariantCulture)}";
		}
	}
}

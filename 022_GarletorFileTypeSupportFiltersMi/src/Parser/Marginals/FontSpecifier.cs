/*
 * Parses a quoted font code of the form &"name,type" into a font name and a font type, and writes
 * it back in the same shape. TryParse checks the '&"' prefix and the closing quote and takes the
 * text between the quotes. It then requires exactly one comma with non-empty text on both sides.
 * The constructors replace a missing name with "-" and reject a null type, so GetRawContent always
 * has both parts to emit.
 */
using System;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Marginals.IntermediateContent;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Marginals
{
	internal class FontSpecifier : 
		IFormattingElement, 
		IMarginalElement
	{
		public const string RegularFontType = "Regular";
		public const string BoldFontType = "Bold";
		public const string ItalicFontType = "Italic";

		private const char FormattingSeparator = ',';
		private const string MissingSpecifier = "-";

		private readonly string _fontName;
		private readonly string _fontType;

		/// <summary>
		/// Returns a new instance on every access, with name "-" and type "Regular".
		/// </summary>
		public static FontSpecifier Default => new FontSpecifier();

		public bool ReplacesPreviousElementOfSameType => true;

		public string FontName => _fontName;

		public string FontType => _fontType;

		public FontSpecifier(string fontName, string fontType)
		{
			if (fontType == null)
			{
				throw new ArgumentNullException(nameof(fontType));
			}

			_fontName = fontName ?? MissingSpecifier;
			_fontType = fontType;
		}

		public FontSpecifier(string fontType) : this(MissingSpecifier, fontType)
		{
		}

		public FontSpecifier() : this(MissingSpecifier, RegularFontType)
		{
		}

		public static bool TryParse(string input, out FontSpecifier fontSpecifier)
		{
			fontSpecifier = null;

			if (!ValidateInput(input))
			{
				return false;
			}

			var fontElements = ExtractDelimitedSubstring(input);
			var elements = fontElements.Split(FormattingSeparator);

			// A name containing a comma splits into more than two parts and is rejected. For
			// "Arial,Bold" the parts are "Arial" and "Bold".
			if (elements.Length != 2)
			{
				return false;
			}

			var fontNameString = elements[0];
			if (string.IsNullOrEmpty(fontNameString))
			{
				return false;
			}

			var fontType = elements[1];
			if (string.IsNullOrEmpty(fontType))
			{
				return false;
			}

			fontSpecifier = new FontSpecifier(fontNameString, fontType);
			return true;
		}

		private static bool ValidateInput(string input)
		{
			if (string.IsNullOrEmpty(input))
			{
				return false;
			}

			if (input.Length < 3)
			{
				return false;
			}

			if (input[0] != '&' || input[1] != '"' || input.Last() != '"')
			{
				return false;
			}

			return true;
		}

		private static string ExtractDelimitedSubstring(string input)
		{
			// Drops the two leading characters and the final quote: &"Arial,Bold" has length 13,
			// so this takes 10 characters starting at index 2.
			var inputSubstringLength = input.Length - 3;
			return input.Substring(2, inputSubstringLength);
		}

		public string GetRawContent()
		{
			return
				$"&\"{_fontName}{FormattingSeparator}{_fontType}\"";
		}

		public void AcceptVisitor(IntermediateContentVisitor visitor)
		{
			visitor.VisitFontSpecifier(this);
		}

		public void AcceptVisitor(MarginalElementsVisitor visitor)
		{
			visitor.VisitFontSpecifier(this);
		}

	}
}

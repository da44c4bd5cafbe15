/*
 * Represents a two-character marginal code of the form '&' followed by one character from
 * MarginalsConstants.RecognizedCodes. An instance is built either by parsing raw text or from a
 * bare code character, and GetRawContent writes it back in the same form. Each of the two visitor
 * types is sent to its own VisitCodeElement.
 */
using System;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Marginals.IntermediateContent;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Marginals
{
	internal class CodeElement : IMarginalElement
	{
		private readonly char _code;

		public char Code => _code;

		/// <summary>
		/// Private, so every instance comes from TryParse or FromCode and therefore holds a
		/// recognized code.
		/// </summary>
		private CodeElement(char code)
		{
			_code = code;
		}

		public static bool TryParse(string input, out CodeElement codeElement)
		{
			codeElement = null;

			if (!ValidateInput(input))
			{
				return false;
			}

			// ValidateInput has already guaranteed exactly two characters starting with '&', so
			// index 1 is the only code character. An unlisted character returns false with a null
			// result.
			var codeString = input[1];

			if (MarginalsConstants.RecognizedCodes.Contains(codeString))
			{
				codeElement = new CodeElement(codeString);
				return true;
			}

			return false;
		}

		private static bool ValidateInput(string rawContent)
		{
			if (rawContent == null ||
				rawContent.Length != 2)
			{
				return false;
			}

			if (rawContent[0] != '&')
			{
				return false;
			}

			return true;
		}

		public static CodeElement FromCode(char code)
		{
			if (!MarginalsConstants.RecognizedCodes.Contains(code))
			{
				throw new ArgumentException("Code not recognized.", nameof(code));
			}

			return new CodeElement(code);
		}


		public void AcceptVisitor(IntermediateContentVisitor visitor)
		{
			visitor.VisitCodeElement(this);
		}

		public void AcceptVisitor(MarginalElementsVisitor visitor)
		{
			visitor.VisitCodeElement(this);
		}

		public string GetRawContent()
		{
			return $"&{_code}";
		}

	}
}

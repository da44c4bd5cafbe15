/*
 * Represents a two-character formatting code, '&' plus a character from
 * MarginalsConstants.RecognizedFormattingCodes, with value equality on that character. Unlike the
 * color, size and font-specifier elements, it reports ReplacesPreviousElementOfSameType as false.
 */
using System;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Marginals.IntermediateContent;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Marginals
{
	internal class FontTypeCode : IFormattingElement, 
		IMarginalElement
	{
		private readonly char _code;

		public bool ReplacesPreviousElementOfSameType => false;

		public char Code => _code;

		public FontTypeCode(char code)
		{
			_code = code;
		}

		public static bool TryParse(string input, out FontTypeCode fontTypeCode)
		{
			fontTypeCode = null;

			if (input == null ||
				input.Length != 2)
			{
				return false;
			}

			if (input[0] != '&')
			{
				return false;
			}

			var codeString = input[1];

			if (!MarginalsConstants.RecognizedFormattingCodes.Contains(codeString))
			{
				return false;
			}
			fontTypeCode = new FontTypeCode(codeString);
			return true;
		}

		public void AcceptVisitor(MarginalElementsVisitor visitor)
		{
			visitor.VisitFontTypeCode(this);
		}

		public void AcceptVisitor(IntermediateContentVisitor visitor)
		{
			visitor.VisitFontTypeCode(this);
		}

		public string GetRawContent()
		{
			return $"&{_code}";
		}

		/// <summary>
		/// Called only after Equals(object) has ruled out null and a different runtime type, so the
		/// cast and the field access are valid.
		/// </summary>
		private bool Equals(FontTypeCode other)
		{
			return _code == other._code;
		}

		public override bool Equals(object obj)
		{
			if (obj is null)
			{
				return false;
			}
			if (ReferenceEquals(this, obj))
			{
				return true;
			}
			if (obj.GetType() != GetType())
			{
				return false;
			}
			return Equals((FontTypeCode) obj);
		}

		public override int GetHashCode()
		{
			// Hashes the single field that Equals compares, so equal codes always produce equal
			// hash codes.
			return _code.GetHashCode();
		}
	}
}

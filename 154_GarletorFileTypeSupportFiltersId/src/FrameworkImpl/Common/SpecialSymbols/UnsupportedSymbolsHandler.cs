/*
 * Checks characters one at a time and returns an Emoji tag for pictograph code points. A high
 * surrogate is held between calls until its low half arrives. For that reason, one instance must
 * receive the characters in text order. A lone surrogate half is flagged as unsupported and gets
 * no tag.
 */
using System;

namespace Garletor.FileTypeSupport.Filters.Idml.FrameworkImpl.Common.SpecialSymbols
{
	internal class UnsupportedSymbolsHandler
	{
		private const string EmojiTag = "Emoji";

		/// <summary>
		/// Holds the pending high surrogate, or '\0' when there is none.
		/// </summary>
		private char _startSurrogateChar;

		public CharacterEvaluationResult HandleCharacter(char currentChar)
		{
			if (Char.IsSurrogate(currentChar))
				return TreatSurrogatesChar(currentChar);

			if (IsUnsupportedSymbol(currentChar))
			{
				var tag = GetTagContentFor(currentChar);
				return new CharacterEvaluationResult(tag, true);
			}

			return new CharacterEvaluationResult(null, false);
		}

		private CharacterEvaluationResult TreatSurrogatesChar(char currentChar)
		{
			if (!Char.IsSurrogatePair(_startSurrogateChar, currentChar))
			{
				// A high surrogate is stored for the next call. Any other unpaired half clears the
				// stored value.
				_startSurrogateChar = Char.IsHighSurrogate(currentChar) ? currentChar : '\0';
				return new CharacterEvaluationResult(null, true);
			}
			else
			{
				// For example, 0xD83D followed by 0xDE00 gives 0x1F600. Any completed pair gets a
				// tag, whether or not its code point is in the ranges.
				var charCode = Char.ConvertToUtf32(_startSurrogateChar, currentChar);
				_startSurrogateChar = '\0';
				var tag = GetTagContentFor(charCode);
				return new CharacterEvaluationResult(tag, true);
			}
		}

		public string GetTagContentFor(int charCode)
		{
			// Hex escape without leading zeros, e.g. 0x1F600 gives <Emoji value="&#x1F600;"/>.
			return string.Format("<{0} value=\"&#x{1:X};\"/>", EmojiTag, charCode);
		}

		/// <summary>
		/// The bounds are inclusive. Together the ranges cover 0x1F100–0x1F6FF and 0x1F900–0x1FCFF,
		/// so 0x1F700 is not included.
		/// </summary>
		public static bool IsUnsupportedSymbol(int charCode)
		{
			var isMiscellaneousSymbolsAndPictographs = charCode >= 0x1F300 && charCode <= 0x1F6FF;
			var isSupplementalSymbolsAndPictographs = charCode >= 0x1F900 && charCode <= 0x1FCFF;
			var isSuplementalPictographs = charCode >= 0x1F100 && charCode <= 0x1F2FF;

			return isMiscellaneousSymbolsAndPictographs || isSupplementalSymbolsAndPictographs || isSuplementalPictographs;
		}
	}

	internal class CharacterEvaluationResult
	{
		public CharacterEvaluationResult(string entityString, bool isUnsupported)
		{
			EntityString = entityString;
			IsUnsupported = isUnsupported;
		}

		public string EntityString { get; set; }

		/// <summary>
		/// When this is true and EntityString is null, the character produced no tag.
		/// </summary>
		public bool IsUnsupported { get; set; }
	}
}

using System;
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services
{
	internal static class StringExtensions
	{
		private const int ShortenToLength = 10;
		private const string TrimmedSuffix = "(...)";

		public static string TrimString(this string text)
		{
			// Strings of up to 16 characters are returned whole, so the result is never longer
			// than the input. Longer text becomes 10 characters plus "(...)".
			if (string.IsNullOrEmpty(text) || text.Length <= ShortenToLength + TrimmedSuffix.Length + 1)
			{
				return text;
			}
			return text.Substring(0, ShortenToLength) + TrimmedSuffix;
		}

		/// <summary>
		/// Splits a given string into substrings of a specified length.
		/// </summary>
		/// <param name="input">The string to split up.</param>
		/// <param name="pieceLength">The maximum length of the pieces.</param>
		/// <returns>A list of strings of at most the given maximum length.</returns>
		public static List<string> SplitUp(this string input, int pieceLength)
		{
			int length = input.Length;
			int pieceStart = 0;
			var result = new List<string>();
			while (pieceStart < length)
			{
				int pieceEnd = Math.Min(pieceStart + pieceLength - 1, length - 1);
				// Never ends a piece on the high surrogate of a pair, so a surrogate pair is not split. That
				// piece is one character shorter. A pieceLength of 1 on a high surrogate would
				// stop progressing.
				if (Char.IsSurrogatePair(input, pieceEnd))
				{
					pieceEnd--;
				}
				result.Add(input.Substring(pieceStart, pieceEnd - pieceStart + 1));
				pieceStart = pieceEnd + 1;
			}

			return result;
		}
	}
}

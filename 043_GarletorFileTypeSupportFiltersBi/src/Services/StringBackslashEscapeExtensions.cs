using System.Collections.Generic;
using System.Text;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services
{
	internal static class StringBackslashEscapeExtensions
	{
		/// <summary>
		/// Basic escapes win; the numeric table is only checked when includeNumericEscapeRules is
		/// true. For example, "a&gt;b" becomes "a\&gt;b", and a non-breaking space becomes "\x11 "
		/// with the trailing space that ends the hex code.
		/// </summary>
		public static string EscapeForMif(this string input, bool includeNumericEscapeRules = true)
		{
			var output = new StringBuilder();
			foreach (char character in input)
			{
				var outputCharacters = GetBasicEscapeFor(character);
				if (outputCharacters == null && includeNumericEscapeRules)
				{
					outputCharacters = GetNumericEscapeFor(character);
				}
				if (outputCharacters == null)
				{
					output.Append(character);
				}
				else
				{
					output.Append(outputCharacters);
				}
			}
			return output.ToString();
		}

		/// <summary>
		/// One piece of a SplitOnAsciiEscapes result: Text is the exact substring, and for an
		/// escape piece it includes the backslash and any terminating space.
		/// </summary>
		public class AsciiEscapeSplitResult
		{
			public string Text { get; set; }
			public bool IsAsciiEscape { get; set; }

			public AsciiEscapeSplitResult(string text, bool isAsciiEscape)
			{
				Text = text;
				IsAsciiEscape = isAsciiEscape;
			}
		}

		public static string UnescapeFromMif(this string input)
		{
			var result = new StringBuilder();
			for (int index = 0; index < input.Length; index++)
			{
				char c = input[index];
				int numCharsToSkip = 0;
				if (c == '\\' && index + 1 < input.Length)
				{
					if (TryGetCharFromBasicEscape(input[index + 1], out var outputChar))
					{
						result.Append(outputChar);
						numCharsToSkip = 2;
					}
					else if (TryGetCharFromAsciiEscape(input, index + 1, out outputChar, out int escapeLength))
					{
						result.Append(outputChar);
						numCharsToSkip = 1 + escapeLength;
					}
					else if (TryGetCharFromUnicodeEscape(input, index + 1, out outputChar, out escapeLength))
					{
						result.Append(outputChar);
						numCharsToSkip = 1 + escapeLength;
					}
				}
				if (numCharsToSkip == 0)
				{
					result.Append(c);
				}
				else
				{
					// The loop's own increment adds the last skipped character, so the index lands
					// just past the escape.
					index += numCharsToSkip - 1;
				}
			}
			return result.ToString();
		}

		public static List<AsciiEscapeSplitResult> SplitOnAsciiEscapes(this string input)
		{
			var result = new List<AsciiEscapeSplitResult>();

			// Start of the text that has not yet gone into a plain segment.
			int lastSegmentEnd = 0;
			bool skippedSingleBackslash = false;

			for (int index = 0; index < input.Length; index++)
			{
				// A backslash that does not start a \x escape is taken to escape the next
				// character, which is then skipped. So in \\x41 (two backslashes) the second
				// backslash counts as escaped and x41 stays plain text.
				if (skippedSingleBackslash)
				{
					skippedSingleBackslash = false;
					continue;
				}

				if (input[index] != '\\' || index + 1 == input.Length)
				{
					continue;
				}

				if (TryGetCharFromAsciiEscape(input, index + 1, out char _, out int escapeLength))
				{
					if (lastSegmentEnd < index)
					{
						result.Add(new AsciiEscapeSplitResult(input.Substring(lastSegmentEnd, index - lastSegmentEnd), false));
					}
					// Example: "ab\x09 c" yields "ab" (plain), "\x09 " (escape) and "c" (plain).
					result.Add(new AsciiEscapeSplitResult(input.Substring(index, escapeLength + 1), true));
					index += escapeLength;
					lastSegmentEnd = index + 1;
				}
				else
				{
					skippedSingleBackslash = true;
				}
			}

			// Adds the remaining plain text; an empty input gives an empty list.
			if (lastSegmentEnd < input.Length)
			{
				result.Add(new AsciiEscapeSplitResult(input.Substring(lastSegmentEnd), false));
			}

			return result;
		}

		private static string GetBasicEscapeFor(char character)
		{
			switch (character)
			{
				case '\t': return "\\t";
				case '>': return "\\>";
				case '\'': return "\\q";
				case '`': return "\\Q";
				case '\\': return "\\\\";
				default: return null;
			}
		}

		/// <summary>
		/// Used only when escaping. Its codes are the reverse of matching cases in
		/// TryGetCharFromAsciiEscape, which also maps 8 and 218 and turns any other code into the
		/// character of that value.
		/// </summary>
		private static string GetNumericEscapeFor(char character)
		{
			switch (character)
			{
				case '\u00AD': return "\\x04 "; // soft hyphen
				case '\u2011': return "\\x15 "; // non-breaking hyphen
				case '\n': return "\\x09 ";
				case '\u2029': return "\\x0a "; // paragraph character
				case '\u205F': return "\\x10 "; // medium math space
				case '\u00A0': return "\\x11 "; // non-breaking space
				case '\u2009': return "\\x12 "; // thin space
				case '\u2002': return "\\x13 "; // en space
				case '\u2003': return "\\x14 "; // em space
				default: return null;
			}
		}

		private static bool TryGetCharFromBasicEscape(char input, out char output)
		{
			output = '\0';
			switch (input)
			{
				case 't': output = '\t'; break;
				case '>': output = '>'; break;
				case 'q': output = '\''; break;
				case 'Q': output = '`'; break;
				case '\\': output = '\\'; break;
			}
			// None of the mapped characters is '\0', so '\0' can stand for no match.
			return output != '\0';
		}

		private static bool TryGetCharFromAsciiEscape(string input, int fromPosition, out char result, out int escapeLength)
		{
			if (input[fromPosition] != 'x')
			{
				result = '\0';
				escapeLength = 0;
				return false;
			}

			// Callers check that fromPosition is inside the string. With no hex digits the code is
			// 0, and the call still succeeds with the character '\0'.
			int code = GetEscapeCodeFromPosition(input, fromPosition + 1, out var endPosition);
			switch (code)
			{
				case 4: result = '\u00AD'; break; // soft hyphen
				case 21: result = '\u2011'; break; // non-breaking hyphen
				case 8: result = '\t'; break;
				case 9: result = '\n'; break;
				case 10: result = '\u2029'; break; // paragraph character
				case 16: result = '\u205F'; break; // medium math space
				case 17: result = '\u00A0'; break; // non-breaking space
				case 18: result = '\u2009'; break; // thin space
				case 19: result = '\u2002'; break; // en space
				case 20: result = '\u2003'; break; // em space
				case 218: result = '\u2044'; break; // fraction bar
				default: result = (char)code; break;
			}

			// Counts from the x through any consumed space, without the backslash.
			escapeLength = endPosition - fromPosition; ;
			return true;
		}

		private static bool TryGetCharFromUnicodeEscape(string input, int fromPosition, out char result, out int escapeLength)
		{
			if (input[fromPosition] != 'u')
			{
				result = '\0';
				escapeLength = 0;
				return false;
			}

			int code = GetEscapeCodeFromPosition(input, fromPosition + 1, out var endPosition);

			result = (char)code;
			escapeLength = endPosition - fromPosition;
			return true;
		}

		private static int GetEscapeCodeFromPosition(string input, int position, out int nextPositionInString)
		{
			// Digits are accumulated with no length limit: "1A " gives 26 and sets
			// nextPositionInString past the space, and a second space is left for the caller.
			int multiplier = 0;
			while (position < input.Length)
			{
				char ch = input[position];
				int hexDigit = GetHexDigit(ch);
				if (hexDigit != -1)
				{
					multiplier = multiplier * 16 + hexDigit;
					position++;
				}
				else if (ch == ' ')
				{
					position++;
					break;
				}
				else
				{
					break;
				}
			}
			nextPositionInString = position;
			return multiplier;
		}

		/// <summary>
		/// The -1 for any non-hex character is what ends a code in GetEscapeCodeFromPosition.
		/// </summary>
		private static int GetHexDigit(char character)
		{
			if (character >= '0' && character <= '9')
			{
				return character - '0';
			}
			else if (character >= 'A' && character <= 'F')
			{
				return character - 'A' + 10;
			}
			else if (character >= 'a' && character <= 'f')
			{
				return character - 'a' + 10;
			}
			return -1;
		}
	}
}

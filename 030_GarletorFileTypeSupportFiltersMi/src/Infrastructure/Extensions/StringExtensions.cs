/*
 * String helpers for display trimming, token unescaping, whitespace handling, substring slicing
 * and path separators, plus thin wrappers over string.IsNullOrEmpty and string.IsNullOrWhiteSpace
 * that can be called on a null instance. Null or empty input passes through the trimming and
 * separator helpers unchanged.
 */
using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions
{
    static class StringExtensions
    {
        public static string TrimStringForDrarovexDisplay(this string text, int maxLength = 15)
        {
            if (string.IsNullOrEmpty(text)) return text;

            // A negative limit turns trimming off.
            if (maxLength < 0) return text;

            if (text.Length <= maxLength) return text;

            // Backs off one character when the cut would split a surrogate pair: with maxLength 15
            // and a high surrogate at index 14, only 14 characters are kept before "(...)".
            if (maxLength > 0 && char.IsHighSurrogate(text[maxLength - 1]))
            {
                maxLength--;
            }

            // The marker is added after the kept text, so the result can be up to five characters
            // longer than maxLength; maxLength 0 yields just "(...)".
            return $"{text.Substring(0, maxLength)}(...)";
        }

        /// <summary>
        /// Uses the same rules as TrimStringForDrarovexDisplay, so it is true exactly when that
        /// method would shorten the text.
        /// </summary>
        public static bool IsTextAvailableForTrimming(this string text, int maxLength = 15)
        {
            if (string.IsNullOrEmpty(text)) return false;

            if (maxLength < 0) return false;

            return text.Length > maxLength;
        }

        public static string GetUnescapedTokenValue(this string tokenValue)
        {
            // Returns the same instance when neither \" nor \\ occurs, skipping both Replace
            // calls.
            if (!tokenValue.Contains(@"\""") && !tokenValue.Contains(@"\\")) return tokenValue;

            tokenValue = tokenValue.Replace(@"\""", "\"");
            tokenValue = tokenValue.Replace(@"\\", @"\");

            return tokenValue;
        }

        public static bool IsNullOrWhiteSpace(this string text)
        {
            return string.IsNullOrWhiteSpace(text);
        }

        public static bool IsNullOrEmpty(this string text)
        {
            return string.IsNullOrEmpty(text);
        }

        public static void AppendMultiple(this StringBuilder builder, params string[] values)
        {
            foreach (var value in values)
            {
                builder.Append(value);
            }
        }

        public static string SubstringBetween(this string str, int startIndex, int endIndex)
        {
            // endIndex is exclusive: "abcdef".SubstringBetween(1, 4) yields "bcd".
            var length = endIndex - startIndex;
            return str.Substring(startIndex, length);
        }

	    public static string ConvertWhitespaceCode(this string str)
	    {
		    // Each "{/s}" token becomes one space.
		    return str.Replace("{/s}", " ");
	    }

	    public static string TrimXmlWhitespaces(this string input)
	    {
		    // Trims only the four XML whitespace characters, not every Unicode whitespace that
		    // Trim() would remove.
		    return input.Trim(new[] { ' ', '\n', '\r', '\t' });
	    }

        /// <summary>
        /// Replaces the first occurrence of a directory
        /// separator with the current directory separator
        /// in the provided input string.
        /// </summary>
        /// <param name="input">The input string containing paths.</param>
        /// <returns>A string with the first separator character matching the current directory separator.</returns>
        public static string ReplaceFirstDirectorySeparator(this string input)
        {
            if (string.IsNullOrEmpty(input)) return input;

            var currentSeparator = Path.DirectorySeparatorChar;
            bool replaced = false;

            // The replaced flag captured by the lambda lets only the first slash or backslash
            // change, so on Windows "a/b/c" becomes "a\b/c".
            return Regex.Replace(input, @"[\\/]", match =>
            {
                if (!replaced)
                {
                    replaced = true;
                    return currentSeparator.ToString();
                }

                return match.Value;
            });
        }
    }
}

using System;
using System.Text;
using System.Text.RegularExpressions;
using System.Globalization;

namespace Garletor.TranslationStudio.TranslationMemoryManager
{
    public static class StringOperations
    {
        /// <summary>
        /// Converts the string to series of all-ASCII characters, using
        /// Java-style codepoint escape sequences for anything that isn't 7-bit ASCII.
        /// </summary>
        private static string ConvertThroughUnicodeCodePoint(string str)
        {
            // Enumerating text elements means a combining sequence counts as one element, but only
            // its first code point is used to choose raw or escaped output.
            var e = StringInfo.GetTextElementEnumerator(str);
            var sb = new StringBuilder();
            while (e.MoveNext())
            {
                var ch = e.GetTextElement();  // Not char. Might be multi-codepoint
                // For a surrogate pair ConvertToUtf32 returns the full code point, e.g.
                // "\U0001F600" gives 0x1F600.
                var cp = char.ConvertToUtf32(ch, 0);
                if (cp < 128)
                {
                    // 7-bit ASCII can be used in its raw form.
                    sb.Append(ch);
                    continue;
                }

                // Anything beyond 7-bit ASCII needs to be converted.
                for (var i = 0; i < ch.Length; i += char.IsSurrogatePair(ch, i) ? 2 : 1)
                {
                    cp = char.ConvertToUtf32(ch, i);
                    if (cp < 0xFFFF)
                    {
                        sb.Append(@"\u").Append(cp.ToString(@"x4"));
                        continue;
                    }

                    // The code point is bigger than UInt16.MaxValue.
                    sb.Append(@"\u").Append((cp & 0xFFFF).ToString("x4"));
                    sb.Append(@"\u").Append(((cp >> 16) & 0xFFFF).ToString("x4"));
                }
            }

            return sb.ToString();
        }
        
        /// <summary>
        /// This is a temporary fix for casting control characters into strings without losing data, which is caused by using Regex.Unescape for the comparison.
        /// Regex.Unescape turns control characters (e.g. \-) into their 'visual' counterparts (e.g. -), but that causes data to be lost or unreadable.
        /// This method uses Regex.Unescape first to convert escape sequences to control characters (e.g. \r\n into CR LF) and then turns control characters into an Utf32 string (e.g. CR LF into \r \n).
        /// </summary>
        /// <param name="s1">The first string</param>
        /// <param name="s2">The second string</param>
        /// <returns>True if the Utf32 numerical values are different</returns>
        public static bool StringsDontHaveSameChars(string s1, string s2)
        {
            // A failure in Regex.Unescape is caught so the code-point comparison below still runs.
            try
            {
                // when not converted to Utf32, tags like <a> and <b> are considered the same because <a> and <b> are control characters when applying Regex.Unescape, and thus conversion to Utf32 is required
                var result = Regex.Unescape(s1) != Regex.Unescape(s2);

                // Strings that differ after unescaping are not returned here; they are checked
                // again by code point, so only equality after unescaping ends the method early.
                if (result == false)
                    return result;
            }
            catch (Exception) { }

            // Compares on escaped code points, so characters that unescape alike but differ in the
            // raw text count as different.
            try
            {
                // Regex.Unescape can sometimes cause a crash. For example: \v~n\v
                return ConvertThroughUnicodeCodePoint(s1) != ConvertThroughUnicodeCodePoint(s2);
            }
            catch (Exception) { }

            // quick fallback (if all above methods fail at comparing control characters)
            return true;
        }
    }
}

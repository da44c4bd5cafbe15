using System;

namespace Garletor.FileTypeSupport.Filters.BilingualWorkbench.Common
{
    internal static class StringHelper
    {
        #region Extension methods
        /// <summary>
        /// Both indexes are inclusive, unlike Substring. For example, Cut(2, 4) returns the three
        /// characters at 2, 3 and 4.
        /// </summary>
        public static string Cut(this string s, int indexStart, int indexEnd)
        {
            return s.Substring(indexStart, indexEnd - indexStart + 1);
        }

        /// <summary>
        /// Returns the attribute value associated with the attribute name from the passed in 
        /// tag/element contents. Attribute will be looked for in the text excluding the tag name.
        /// </summary>
        /// <param name="tagContent">Tag or element to look for the attribute</param>
        /// <param name="attributeName">Attribute name which is searched within the tag contents</param>
        /// <returns>The attribute value or NULL if not found.</returns>
        public static string AttributeValue(this string tagContent, string attributeName)
        {
            string value = null;
            // Matches the name followed directly by =", so a space around the equals sign or
            // single quotes will not be found.
            int i = tagContent.IndexOf(attributeName + "=\"");
            while (i > 0 && !char.IsWhiteSpace(tagContent[i - 1]))
                i = tagContent.IndexOf(attributeName + "=\"", i + 1);

            if (i != -1)
            {
                // Skips the name plus the two characters = and " so the index lands on the first
                // value character.
                i = i + attributeName.Length + 2;

                int startIndex = i;
                int endIndex = tagContent.IndexOf('\"', startIndex);
                // Cuts up to the character before the closing quote. For name="ab", the value is
                // ab.
                value = tagContent.Cut(i, endIndex - 1);
            }
            return value;
        }

        /// <summary>
        /// Shortens the string to a maximum length by replacing its last 3 characters with "..."
        /// </summary>
        /// <param name="value">String value</param>
        /// <param name="maxLenth">Max length of the string</param>
        /// <returns>Shortened string</returns>
        public static string ShortenString(this string value, int maxLenth = 25)
        {
            if (value.Length <= maxLenth)
                return value;
            // The result is exactly maxLenth long. With the default 25, a 30-character string
            // keeps 22 characters plus "...".
            return value.Substring(0, maxLenth - 3) + "...";
        }

        /// <summary>
        /// Check if first or last character of string is a space
        /// </summary>
        /// <param name="text"></param>
        /// <returns>True if first or last character of string is a space</returns>
        public static bool HasLeadingOrTrailingSpaces(this string text)
        {
            // Null or empty input returns false before any indexing, so the character checks never
            // run on an empty string.
            return !String.IsNullOrEmpty(text) && ((text[0] == ' ') || (text[text.Length-1] == ' '));
        }
        #endregion
    }
}

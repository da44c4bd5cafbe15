/*
 * Wraps String.IndexOf so that these searches match ordinally and ignore case, whatever the
 * current culture.
 */
using System;

namespace Garletor.FileTypeSupport.Native.Xml
{
    internal static class StringHelper
    {
        private const StringComparison IndexOfComparison = StringComparison.OrdinalIgnoreCase;

        public static int IndexOf(string @string, string value)
        {
            return @string.IndexOf(value, IndexOfComparison);
        }

        /// <summary>
        /// Returns -1 when value is absent. For example, IndexOf("aXbx", "x", 2) gives 3.
        /// </summary>
        public static int IndexOf(string @string, string value, int startIndex)
        {
            return @string.IndexOf(value, startIndex, IndexOfComparison);
        }
    }
}

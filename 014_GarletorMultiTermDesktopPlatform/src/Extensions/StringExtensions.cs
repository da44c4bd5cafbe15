/*
 * Drops the first length characters: "abcdef" with 2 gives "cdef"; a length greater than the
 * string's length throws.
 */
namespace Garletor.MultiTerm.Desktop.Platform.Extensions
{
    public static class StringExtensions
    {
        public static string StripLeft(this string value, int length)
        {
            return value.Substring(length, value.Length - length);
        }
    }
}

/*
 * Reports whether text has any character other than whitespace or NUL, so empty text yields false.
 */
using System.Linq;
namespace Garletor.FileTypeSupport.Filters.Photoshop.Extensions
{
    internal static class StringExtensions
    {
        public static bool ContainsTranslatableContent(this string text) =>
          text.Any(x => !char.IsWhiteSpace(x) && x != 0);
    }
}

using System.Text.RegularExpressions;

namespace Garletor.BestMatchServiceStudioIntegration.Common.Account.Icon;

public class Initials
{
    /// <summary>
    /// Return up to 2 characters from the first 2 words in <paramref name="name"/>.
    /// </summary>
    /// <returns>up to 2 upper case characters</returns>
    public static string ExtractInitialsFromName(string name)
    {
        // Remove punctuation, mathematical symbols, control characters and numbers
        var value = Regex.Replace(name, @"[\p{P}\p{S}\p{C}\p{N}]+", "");
        // Remove extra whitespace
        value = Regex.Replace(value, @"\p{Z}+", " ");
        // Remove suffixes
        value = Regex.Replace(value.Trim(), @"\s+(?:[JS]R|I{1,3}|I[VX]|VI{0,3})$", "", RegexOptions.IgnoreCase);
        // Remove all but the first character of each word
        value = Regex.Replace(value, @"^(\p{L})[^\s]*(?:\s+(?:\p{L}+\s+(?=\p{L}))?(?:(\p{L})\p{L}*)?)*$", "$1$2").Trim();

        if (value.Length > 2)
        {
            value = value.Substring(0, 2);
        }

        return value.ToUpperInvariant();
    }
}

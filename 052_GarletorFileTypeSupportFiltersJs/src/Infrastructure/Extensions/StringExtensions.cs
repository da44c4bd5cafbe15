/*
 * String helpers that escape text for two targets. One turns backslash, double quote, tab, newline
 * and carriage return into backslash escape sequences. The other turns ampersand, single quote and
 * angle brackets into character entities. Both return the resulting string, and text that contains
 * none of the listed characters comes back unchanged.
 */
namespace Garletor.FileTypeSupport.Filters.Json.Infrastructure.Extensions
{
    internal static class StringExtensions
    {
        /// <summary>
        /// These are the characters replaced by EscapeHtmlSpecialCharacters and the entities they
        /// become. A double quote has no entry, so that method leaves it as it is.
        /// </summary>
        private const string Ampersand = "&";
        private const string SingleQuote = "'";
        private const string LessThan = "<";
        private const string GreaterThan = ">";

        private const string AmpersandHtmlCharacter = "&amp;";
        private const string SingleQuoteHtmlCharacter = "&apos;";
        private const string LessThanHtmlCharacter = "&lt;";
        private const string GreaterThanHtmlCharacter = "&gt;";

        /// <summary>
        /// Method used to escape special chracters form a given string.
        /// </summary>
        /// <param name="textContent">The string that needs to get escaped.</param>
        /// <returns>The escaped string.</returns>
        public static string EscapeSpecialCharacters(this string textContent)
        {
            // The backslash is doubled first so the backslashes added by the later steps are not
            // doubled again. For example, a tab becomes the two characters \t rather than \\t, and
            // say "hi" becomes say \"hi\".
            if (textContent.Contains(@"\"))
            {
                textContent = textContent.Replace(@"\", @"\\");
            }

            if (textContent.Contains("\""))
            {
                textContent = textContent.Replace("\"", "\\\"");
            }

            if (textContent.Contains("\t"))
            {
                textContent = textContent.Replace("\t", "\\t");
            }

            // Newline and carriage return are replaced separately, so a CR LF pair becomes the
            // four characters \r\n.
            if (textContent.Contains("\n"))
            {
                textContent = textContent.Replace("\n", "\\n");
            }

            if (textContent.Contains("\r"))
            {
                textContent = textContent.Replace("\r", "\\r");
            }

            return textContent;
        }

        public static string EscapeHtmlSpecialCharacters(this string textContent)
        {
            // The ampersand goes first so the ampersands introduced by the later entities are not
            // escaped again: "<&" becomes "&lt;&amp;".
            textContent = textContent.Replace(Ampersand, AmpersandHtmlCharacter);
            textContent = textContent.Replace(SingleQuote, SingleQuoteHtmlCharacter);
            textContent = textContent.Replace(LessThan, LessThanHtmlCharacter);
            textContent = textContent.Replace(GreaterThan, GreaterThanHtmlCharacter);
            
            return textContent;
        }
    }
}

using System.Text;

namespace Garletor.FileTypeSupport.Filters.Subtitles.Common
{
    //This is used by the SubViewer and TTML filter, where there are functions by adding markers,
    //like quick tags and false tags. Thus, it's important, if the parameter EscapeHtmlSpecialCharactersAsEntities is on, not to add 
    //escaping for the first and the last character of the text.
    //This is because we don't want to start lines inline tags if there is no space after, for example or see false tags
    //such as '<hr' for which there will be an additional '>' character.
    internal static class EscapeCharactersService
    {
        /// <summary>
        /// When skipFirstAndLastCharacter is true, a one-character string is returned unchanged and
        /// in a two-character string neither character is escaped.
        /// </summary>
        public static string EscapeSpecialCharactersIfNeeded(string text, bool escapeHtmlSpecialCharsAsEntities, bool skipFirstAndLastCharacter)
        {
            if (!escapeHtmlSpecialCharsAsEntities)
            {
                return text;
            }

            var stringBuilder = new StringBuilder();
            for (var index = 0; index < text.Length; index++)
            {
                var textChar = text[index];

                if (skipFirstAndLastCharacter)
                {
                    if (index == 0 || index == text.Length - 1)
                    {
                        stringBuilder.Append(textChar);
                        continue;
                    }
                }

                // Only '<', '>' and '&' are escaped; quotes stay as they are.
                if (textChar == '<')
                {
                    stringBuilder.Append("&lt;");
                }
                else if (textChar == '>')
                {
                    stringBuilder.Append("&gt;");
                }
                else if (textChar == '&')
                {
                    stringBuilder.Append("&amp;");
                }
                else
                {
                    stringBuilder.Append(textChar);
                }
            }

            return stringBuilder.ToString();
        }
    }
}

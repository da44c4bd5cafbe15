/*
 * Supplies the delimiters for Chinese pseudo-translation: spaces between words are dropped, and a
 * lone ASCII comma or full stop becomes its full-width Chinese form.
 */
using System.Text.RegularExpressions;

namespace Garletor.ProjectApi.AutomaticTasks.PseudoTranslate
{
    internal class ChineseWordSeparator : EasternAsianWordsSeparator
    {
        public override string GetSpaceDelimiter(Match item, string lastChar)
        {
            return string.Empty;
        }

        public override string GetPunctuationDelimiter(Match item, string lastChar)
        {
            // Only a one-character match is converted, so a longer punctuation run such as "..."
            // comes back unchanged.
            if (item.Value.Length == 1)
            {
                switch (item.Value[0])
                {
                    case ',':
                        return "，";
                    case '.':
                        return "。";
                }
            }

            return item.Value;
        }
    }
}

using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace Garletor.ProjectApi.AutomaticTasks.PseudoTranslate
{
    internal class KoreanWordSeparator : WordsSeparator
    {
        /// <summary>
        /// Matches whitespace that sits between a word character and an opening parenthesis, e.g.
        /// the blank in "abc (".
        /// </summary>
        private const string KoreanRuleSeparator = @"(?<=\w)[\s]+(?=\()";
        private MatchCollection _removeSeparators;
        public override void InspectString(string text)
        {
            // Computed once for each source string; the Match indexes are offsets into that same
            // string.
            _removeSeparators = Regex.Matches(text, KoreanRuleSeparator);
        }
        public override string GetDelimiter(Match item, MatchCategory matchCategory, string lastChar)
        {
            /*
             * 'Why ?'
             * Some languages have writing rules, that doesn't strictly follow grammar;)
             * 
             * It requires a different handling when a \s (spaces) is placed between a Word Character( \w ) and a (, so this case in in Korean (only).
             * */
            if (IsWithinForbiddenToken(item))
                return string.Empty;

            return item.Value;
        }

        private bool IsWithinForbiddenToken(Match item)
        {
            // True when the delimiter starts inside one of the precomputed runs, so that
            // whitespace is dropped from the output.
            return _removeSeparators != null && _removeSeparators.Cast<Match>().Any(i => i.Index <= item.Index && i.Index + i.Length > item.Index);
        }

        public override string FinalizeString(string text)
        {
            if (!string.IsNullOrEmpty(text))
            {
                // Runs on the complete output, so it also rewrites semicolons and colons that came
                // from the word list.
                return text.Replace(';', ',').Replace(':', '.');
            }
            return text;
        }
    }
}

/*
 * Turns delimiter matches back into text. GetDelimiter routes each Match by its MatchCategory to a
 * method for that category. Every method here, including InspectString and FinalizeString, returns
 * its input unchanged, so a subclass overrides only the cases it alters.
 */
using System.Text.RegularExpressions;

namespace Garletor.ProjectApi.AutomaticTasks.PseudoTranslate
{
    class WordsSeparator
    {
        /// <summary>
        /// Does nothing here; an override can examine the text.
        /// </summary>
        public virtual void InspectString(string text)
        {
        }

        /// <summary>
        /// Returns delimiter taken into account category of delimiter segment.
        /// Called for each delimiter segment.    
        /// </summary>
        /// <param name="item">Delimiter as Match.</param>
        /// <param name="matchCategory">Flag determining how delimiter should be handled.</param>
        public virtual string GetDelimiter(Match item, MatchCategory matchCategory, string lastChar)
        {
            // lastChar is passed to each category method so that an override can take the
            // preceding character into account.
            switch (matchCategory)
            {
                case MatchCategory.Space:
                    return GetSpaceDelimiter(item, lastChar);
                case MatchCategory.Number:
                    return GetNumberDelimiter(item, lastChar);
                case MatchCategory.Punctuation:
                    return GetPunctuationDelimiter(item, lastChar);
                case MatchCategory.End:
                    return GetEndDelimiter(item, lastChar);
                // A category without a case here passes the matched text through unchanged.
                default:
                    return item.Value;
            }
        }

        public virtual string GetSpaceDelimiter(Match item, string lastChar)
        {
            return item.Value;
        }

        public virtual string GetNumberDelimiter(Match item, string lastChar)
        {
            return item.Value;
        }

        public virtual string GetEndDelimiter(Match item, string lastChar)
        {
            return item.Value;
        }

        public virtual string GetPunctuationDelimiter(Match item, string lastChar)
        {
            return item.Value;
        }

        /// <summary>
        /// Returns the text as given; an override can adjust the assembled string.
        /// </summary>
        public virtual string FinalizeString(string text)
        {
            return text;
        }
    }
}

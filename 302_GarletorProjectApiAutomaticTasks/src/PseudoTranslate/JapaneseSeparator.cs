/*
 * Japanese variant of the Eastern Asian separator: a delimiter that is exactly an ASCII comma or
 * period becomes the ideographic comma or full stop, and the number check used by the inherited
 * GetSpaceDelimiter also drops the space before those two ASCII marks.
 */
namespace Garletor.ProjectApi.AutomaticTasks.PseudoTranslate
{
    /// <summary>
    /// Handle the words separator between western words and Japanese.
    /// </summary>
    internal class JapaneseSeparator : EasternAsianWordsSeparator
    {
        public override string GetPunctuationDelimiter(System.Text.RegularExpressions.Match item, string lastChar)
        {
            if (item.Value.Length == 1)
            {
                switch (item.Value[0])
                {
                    case ',':
                        return "、";
                    case '.':
                        return "。";
                }
            }
            return item.Value;
        }

        /// <summary>
        /// ASCII ',' and '.' are checked here because the base test only accepts characters in the
        /// full-width and CJK punctuation ranges.
        /// </summary>
        protected override bool SpaceShouldRemovefterNumber(char charAfterSpace)
        {
            switch (charAfterSpace)
            {
                case ',':
                case '.':
                    return true;
            }
            return base.SpaceShouldRemovefterNumber(charAfterSpace);
        }
    }
}

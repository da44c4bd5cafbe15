namespace Garletor.ProjectApi.AutomaticTasks.PseudoTranslate
{
    /// <summary>
    /// Handle the words separator between western words and Asian languages.
    /// </summary>
    internal class EasternAsianWordsSeparator : WordsSeparator
    {
        /// <summary>
        /// Set by InspectString; GetSpaceDelimiter reads it and assumes InspectString already ran
        /// on the same text.
        /// </summary>
        private string _text;

        public override void InspectString(string text)
        {
            _text = text;
        }
        public override string GetSpaceDelimiter(System.Text.RegularExpressions.Match item, string lastChar)
        {
            // After a digit the space stays unless the next source character is punctuation that
            // should sit right against the number.
            if (!string.IsNullOrEmpty(lastChar) && char.IsNumber(lastChar, 0))
            {
                // This handles the case where the number has precedent and the white space it needs to depend the previous value.
                int index = item.Index + item.Length;
                // A space at the very end of the text has no following character, so it is kept.
                if (index < _text.Length)
                {
                    if (SpaceShouldRemovefterNumber(_text[index]))
                    {
                        return string.Empty; // Means, So remove the space, so it remains aligned with its the string being it should correspond to.
                    }
                }
                return item.Value;
            }
            // Before a digit the space stays unless the output so far ends in full-width
            // punctuation.
            if ((item.Index + item.Length) < _text.Length && char.IsNumber(_text, item.Index + item.Length))
            {
                if (!string.IsNullOrEmpty(lastChar) && IsFullWidthPunctuation(lastChar, 0))
                {
                    return string.Empty; // Means, So remove the space, so it remains aligned with its the string being it should correspond to.
                }
                return item.Value;
            }
            // A space between two non-numeric runs is dropped, because these scripts do not
            // separate words with spaces.
            return string.Empty; // Means, Place no space,so it's result can't be aligned with the previous item, so remove the space.
        }

        /// <summary>
        /// Returns true if the space must be removed after a number.
        /// Override this method when inheriting this class if the language may have more Fullwidth Punctuation character.
        /// </summary>
        /// <param name="charAfterSpace"></param>
        /// <returns></returns>
        protected virtual bool SpaceShouldRemovefterNumber(char charAfterSpace)
        {
            // Only the shared full-width ranges count here; derived languages can add their own
            // ASCII marks.
            return IsFullWidthPunctuation(charAfterSpace);
        }

        private bool IsFullWidthPunctuation(string text, int index)
        {
            return IsFullWidthPunctuation(text[index]);
        }

        /// <summary>
        /// Determines if the given punctuation char is in the range-set of FullWidthPunctuation.
        /// </summary>
        /// <param name="c">The character to check</param>
        /// <returns>If the character is (FullWidth)Punctuation</returns>
        private bool IsFullWidthPunctuation(char c)
        {
            // First check if its punctuation (plus a bit redundant).
            if (char.IsPunctuation(c))
            {
                // Check if its in the range of FullWidthPunctuation of each language
                if ((c >= '！' && c <= '～'))
                    return true;
                // Full-width currency and symbol signs from U+FFE0 to U+FFE6, kept only if
                // char.IsPunctuation also holds for them.
                if ((c >= '\uFFE0' && c <= '\uFFE6'))
                    return true;
                // Ideographic space through U+3020, which includes CJK brackets and the
                // ideographic comma and full stop.
                if ((c >= 12288 && c <= 12320))
                    return true;
            }
            return false;
        }
    }
}

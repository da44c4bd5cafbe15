namespace Garletor.BestMatchService.TranslationProvider.BatchTranslation
{
    /// <summary>
    /// Encapsulate source information of the received translation units
    /// </summary>
    public class SourceSegmentCountData
    {
        /// <summary>
        /// Totals grow only through Increment and are never reset; a new instance starts at zero.
        /// </summary>
        private int _characterCount;
        private int _segmentCount;
        private int _wordCount;

        /// <summary>
        /// Gets the total amount of characters present in the provided translation units
        /// </summary>
        public int CharacterCount
        {
            get
            {
                return _characterCount;
            }
        }

        /// <summary>
        /// Gets the total amount of segments present in the provided translation units
        /// </summary>
        public int SegmentCount
        {
            get
            {
                return _segmentCount;
            }
        }

        /// <summary>
        /// Gets the total amount of words present in the provided translation units
        /// </summary>
        public int WordCount
        {
            get
            {
                return _wordCount;
            }
        }

        /// <summary>
        /// Keeps track of character, segment and word total amount
        /// </summary>
        /// <param name="characterCount">The amount of characters of the current translation unit</param>
        /// <param name="segmentCount">The amount of segments of the current translation unit</param>
        /// <param name="wordCount">The amount of words of the current translation unit</param>
        public void Increment(int characterCount, int segmentCount, int wordCount)
        {
            // Plain int addition with no overflow check, so very large totals wrap around in an
            // unchecked context.
            _characterCount += characterCount;
            _segmentCount += segmentCount;
            _wordCount += wordCount;
        }
    }
}

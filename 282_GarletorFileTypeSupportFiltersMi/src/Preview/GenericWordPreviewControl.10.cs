/*
 * Appends a word's highlight color index to the shared list, first narrowing the word when it is
 * the range's first or last word and its index exceeds 16.
 */
using System.Windows.Forms;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview
{
    public abstract partial class GenericWordPreviewControl : UserControl
    {
        private System.Collections.Generic.List<int> _currentHightlightedRangeIndexes;

        private void SetHighlightIndexesFromRange(dynamic range, dynamic word)
        {
            dynamic highlight = word.HighlightColorIndex;
            // The first word shrinks to its last two characters (End 15 gives Start 13) and the
            // last word to its first character; the index is then read again.
            if (highlight > 16)
            {
                if (word.IsEqual(range.Words.First))
                    word.Start = word.End - 2;
                if (word.IsEqual(range.Words.Last))
                    word.End = word.Start + 1;
                highlight = word.HighlightColorIndex;
            }
            _currentHightlightedRangeIndexes.Add(highlight);
        }
    }
}

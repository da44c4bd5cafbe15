/*
 * Appends a word's highlight color index to the shared list, re-reading it from a trimmed span
 * when it exceeds 16.
 */
using System.Windows.Forms;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview.Word
{
    public abstract partial class GenericWordPreviewControl : UserControl
    {
        private void SetHighlightIndexesFromRange(dynamic range, dynamic word)
        {
            var color = word.HighlightColorIndex;
            if (color > 16)
            {
                // The range's first word shrinks to its final two characters and its last word to
                // its first character; a word that is both gets both cuts.
                if (word.IsEqual(range.Words.First))
                {
                    word.Start = word.End - 2;
                }
                if (word.IsEqual(range.Words.Last))
                {
                    word.End = word.Start + 1;
                }
                color = word.HighlightColorIndex;
            }

            _currentHightlightedRangeIndexes.Add(color);
        }
    }
}

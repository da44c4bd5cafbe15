/*
 * Highlights a Word range through late-bound calls, picking its color from indexes gathered per
 * word and remembering the range so a repeat request is skipped.
 */
using HtmlAgilityPack;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core;
using System;
using System.Collections.Concurrent;
using System.Windows.Forms;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview.Word
{
    public abstract partial class GenericWordPreviewControl : UserControl
    {
        private void SetHighlightColor(dynamic range)
        {
            // An equal range was already colored, so its words are not scanned again.
            if (_currentHightlightedRange != null && _currentHightlightedRange.IsEqual(range))
                return;

            foreach (var textRange in range.Words)
            {
                SetHighlightIndexesFromRange(range, textRange);
            }

            SetRangeHighlightingColor(range);
            _currentHightlightedRange = range;
        }

        private void SetRangeHighlightingColor(dynamic range)
        {
            // Uses 14 when the gathered indexes contain 7, otherwise 7.
            range.HighlightColorIndex = _currentHightlightedRangeIndexes.Contains(7) ? 14 : 7;
        }
    }
}

/*
 * Highlights a dynamic document range with a color index chosen from indexes collected across its
 * words.
 */
using System;
using System.Linq;
using System.Security.Permissions;
using System.Windows.Forms;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview {
    public abstract partial class GenericWordPreviewControl : UserControl {
        private void SetHighlightColor(dynamic range)
        {
            // Returning early for the range highlighted last skips re-collecting indexes and
            // re-coloring.
            if (_currentHightlightedRange != null && _currentHightlightedRange.IsEqual(range))
            {
                return;
            }
            // Indexes must be collected before coloring, because the color choice reads them.
            foreach (var word in range.Words)
                SetHighlightIndexesFromRange(range, word);
            SetRangeHighlightingColor(range);
            _currentHightlightedRange = range;
        }

        private void SetRangeHighlightingColor(dynamic range)
        {
            // If any collected index is 7, 14 is used instead.
            range.HighlightColorIndex = _currentHightlightedRangeIndexes.Contains(7) ? 14 : 7;
        }
    }
}

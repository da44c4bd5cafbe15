/*
 * Puts back the highlight colors saved for the previously highlighted Word range, word by word,
 * and provides an empty zoom hook that derived preview controls can override.
 */
using System.Windows.Forms;
using Garletor.FileTypeSupport.Framework.Implementation;
using Garletor.FileTypeSupport.Framework.PreviewControls;
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview
{
    public abstract partial class GenericWordPreviewControl : UserControl
    {
        private void DeselectPreviousRange(dynamic range)
        {
            // Nothing is restored when no range is held or the same range is passed again.
            if (_currentHightlightedRange != null && !_currentHightlightedRange.IsEqual(range))
            {
                for (int i = 0; i < _currentHightlightedRangeIndexes.Count; i++)
                {
                    // Words is 1-based, so saved entry i maps to word i + 1, and entries beyond
                    // the word count are skipped.
                    if (i + 1 <= _currentHightlightedRange.Words.Count && (_currentHightlightedRangeIndexes[i] <= 16))
                    {
                        _currentHightlightedRange.Words[i + 1].HighlightColorIndex = _currentHightlightedRangeIndexes[i];
                    }
                }
                _currentHightlightedRangeIndexes = new List<int>();
            }
        }

        protected virtual void SetDefaultZoomMode() 
        {
        }
    }
}

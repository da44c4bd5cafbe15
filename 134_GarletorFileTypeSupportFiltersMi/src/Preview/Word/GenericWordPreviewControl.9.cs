/*
 * Puts back the saved highlight colors on the previously highlighted Word range when a different
 * range arrives, and offers an empty zoom hook for subclasses.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview.Word
{
	public abstract partial class GenericWordPreviewControl : UserControl
	{
		#region Private methods
				
		private void DeselectPreviousRange(object range)
		{
			if (_currentHightlightedRange != null && !_currentHightlightedRange.IsEqual(range))
			{
				for (int i = 0; i < _currentHightlightedRangeIndexes.Count; i++)
				{
					// Word collections start at 1, so word i+1 gets saved color i; saved colors
					// past the range's current word count are skipped.
					if (_currentHightlightedRange.Words.Count >= i + 1)
					{
						if(_currentHightlightedRangeIndexes[i] < 17) //just to be sure that index is not outside colorIndex len
							_currentHightlightedRange.Words[i + 1].HighlightColorIndex = _currentHightlightedRangeIndexes[i];
					}
				}
				_currentHightlightedRangeIndexes = new List<int>();
			}
		}

        protected virtual void SetDefaultZoomMode()
		{
		}
        #endregion

    }
}

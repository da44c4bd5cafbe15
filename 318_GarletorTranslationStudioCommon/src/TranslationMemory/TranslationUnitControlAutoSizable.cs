/*
 * A translation unit control that grows and shrinks with the contents of its source and target
 * segments. AutoSizeToContents sets the width and fits each segment's height. Changes in a
 * segment's content height are forwarded as ContentHeightChanged, unless they happen during that
 * resize, which the _isChangingSize flag marks.
 */
using System;
using Garletor.DesktopEditor.EditorApi;
using Garletor.TranslationStudio.Api;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Common.TranslationMemory.TranslationMemoriesControlUtils;

namespace Garletor.TranslationStudio.Common.TranslationMemory
{
	public class TranslationUnitControlAutoSizable : TranslationUnitControlBase
	{
		public event EventHandler ContentHeightChanged;
		private bool _isChangingSize;

		public override void Initialize(bool isReadOnly)
		{
			base.Initialize(isReadOnly);

			AutoSize = true;
			AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;

		    _tableLayoutPanel.AutoSize = true;
			_tableLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;

			_tuSourceSegmentControl.ContentHeightChanged += _tuSourceSegmentControl_ContentHeightChanged;
            _tuTargetSegmentControl.ContentHeightChanged += _tuTargetSegmentControl_ContentHeightChanged;
        }

		/// <summary>
		/// The sum of both segment heights plus a fixed 6; for example, 23 + 40 gives 69.
		/// </summary>
		public int ActualHeight => _tuSourceSegmentControl.Height + _tuTargetSegmentControl.Height + 6;

	    public void AutoSizeToContents(int width)
		{
			// Kept set for the whole resize, so height changes caused here are not forwarded to
			// listeners of ContentHeightChanged.
			_isChangingSize = true;
			if (Width != width)
			{
				Width = width;
			}

			// Content height is truncated to an int and kept at 23 or more, so 10.7 gives 23 and
			// 40.9 gives 40. The height is written only when it differs from the current one.
			var sourceHeight = Math.Max(23, (int)_tuSourceSegmentControl.ContentHeight);
			if (sourceHeight != _tuSourceSegmentControl.Height)
			{
				_tuSourceSegmentControl.Height = sourceHeight;
			}

			var targetHeight = Math.Max(23, (int) _tuTargetSegmentControl.ContentHeight);
			if (targetHeight != _tuTargetSegmentControl.Height)
			{
				_tuTargetSegmentControl.Height = targetHeight;
			}
			_isChangingSize = false;
		}

        private void _tuTargetSegmentControl_ContentHeightChanged(object sender, ContentHeightChangedEventArgs e)
        {
            if (!_isChangingSize && ContentHeightChanged != null)
            {
                ContentHeightChanged(this, EventArgs.Empty);
            }
        }

        private void _tuSourceSegmentControl_ContentHeightChanged(object sender, ContentHeightChangedEventArgs e)
		{
            if (!_isChangingSize && ContentHeightChanged != null)
            {
                ContentHeightChanged(this, EventArgs.Empty);
            }
        }
	}
}

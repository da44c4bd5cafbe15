/*
 * Opens a Word document read-only inside the preview control and later highlights and scrolls to a
 * requested segment. OpenTarget moves onto the UI thread, stores the document, application and
 * view in shared fields, then sets zoom and hooks selection-change events. ScrollToSegment
 * unprotects the document so it can change highlighting, then protects it again before scrolling.
 * Close shuts down the Word application before disposing the control.
 */
using System;
using System.Windows.Forms;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Filters.Word.Utilities;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.ObjectWrapper;
using Garletor.FileTypeSupport.Filters.Word.Preview.WordInterop;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview
{
    public abstract partial class GenericWordPreviewControl : UserControl
    {
        #region abracadabra

        /// <summary>
        /// opens the document indicated by the file path
        /// </summary>
        /// <param name="filePath"></param>
        public void OpenTarget(string filePath)
        {
            // When called from another thread, the call is re-sent synchronously to the control's
            // UI thread, and this call returns without doing any work itself.
            if (InvokeRequired)
            {
                Invoke(new Action<string>(OpenTarget), filePath);
                return;
            }

            _document = OpenWordFile(filePath);

            // A null document skips protection and view setup, but zoom setup and the event hookup
            // below still run.
            if (_document != null)
            {
                // Protect it, so that it cannot be modified. 
                _document.Protect(WdProtectionType.wdAllowOnlyReading);
                // Obtain a reference to the Word Application and the view of its active window.
                Application = _document.Application;

                View = _document.ActiveWindow.View;
                View.ShowHiddenText = false;
                View.ShowAll = false;
            }

            SetDefaultZoomMode();

            AddApplicationEventHandler("WindowSelectionChange", "_WindowSelectionChanged");
        }

        public void Close()
        {
            CloseApplication();
            base.Dispose();
        }
        #endregion
        /// <summary>
        /// Scroll the view to the given segment
        /// </summary>
        /// <param name="segment"></param>
        public void ScrollToSegment(SegmentReference segment)
        {
            try
            {
                _document.Unprotect();
            }
            catch (Exception ex)
            {
                // Only an InvalidCastException aborts the scroll; any other failure to unprotect
                // is ignored and the highlighting goes ahead.
                if (ex.GetType() == typeof(InvalidCastException))
                {
                    return;
                }
            }

            var range = GetRangeForSegmentFromEntireDocument(segment);

            if (range == null)
            {
                // When no range matches the segment, the previous highlight is cleared so no stale
                // segment stays marked.
                if (_currentHightlightedRange != null) 
                {
                    _currentHightlightedRange.HighlightColorIndex = WdColorIndex.wdNoHighlight;
                    _currentHightlightedRange = null;
                }

                _document.Protect(WdProtectionType.wdAllowOnlyReading);
            }
            else
            {

                DeselectPreviousRange(range);
                SetHighlightColor(range);
                // Protection is restored before scrolling, so the document is read-only again by
                // the time the view moves.
                _document.Protect(WdProtectionType.wdAllowOnlyReading);
                range.ScrollIntoView(_document.ActiveWindow);
            }
        }
    }
}

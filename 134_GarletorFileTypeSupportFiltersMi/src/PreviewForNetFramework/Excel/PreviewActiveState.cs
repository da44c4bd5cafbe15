/*
 * Active state of the Excel preview, used while the target file is open in the external Excel
 * application. Segment navigation from the editor selects the matching worksheet through the
 * facade. Sheet activation in Excel goes the other way: the active sheet's original name is mapped
 * to its first segment, which is then reported through the controller. Closing the workbook drops
 * back to the ready state, and disposing closes the Excel application.
 */
using System;
using System.Windows.Forms;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using WorksheetLocationProcessor = Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview.Excel.WorksheetLocationProcessor;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PreviewForNetFramework.Excel
{
    /// <summary>
    /// Keeps the external workbook and the editor in step. The facade events are subscribed on
    /// each entry into this state. The last segment the editor navigated to is remembered so
    /// that it can be restored after a file refresh. It also supplies the FileId when the user
    /// switches sheets.
    /// </summary>
    internal class PreviewActiveState : IExcelPreviewControllerState
    {
        private readonly ExcelNavigablePreviewController _previewController;
        private readonly WorksheetLocationProcessor _worksheetLocationProcessor;
        private readonly ExcelInteropFacade _excelInteropFacade;
        private readonly ExcelPreviewNotificationControl _excelPreviewNotificationControl;

        /// <summary>
        /// Null until the editor first navigates; while null, sheet activation is ignored because
        /// no FileId is known for a new reference.
        /// </summary>
        private SegmentReference _currentSegmentReference;

        public PreviewActiveState(ExcelNavigablePreviewController previewController, WorksheetLocationProcessor worksheetLocationProcessor,
            ExcelInteropFacade excelInteropFacade, ExcelPreviewNotificationControl excelPreviewNotificationControl)
        {
            _previewController = previewController;
            _worksheetLocationProcessor = worksheetLocationProcessor;

            _excelInteropFacade = excelInteropFacade;
            _excelPreviewNotificationControl = excelPreviewNotificationControl;

            // The first UpdatePreviewNotificationControl call removes these handlers before adding
            // them again, so a handler is not attached twice.
            _excelInteropFacade.SheetActivated += ExcelSheetActivated;
            _excelInteropFacade.WorkbookClosed += ExcelWorkbookClosed;
        }

        public Control Control
        {
            get
            {
                return _excelPreviewNotificationControl;
            }
        }

        public void Refresh()
        {
            try
            {
                // A failure to open moves the controller to the error state instead of reaching
                // the caller; that state's Refresh retries the open.
                _excelInteropFacade.OpenTarget(_previewController.PreviewFile.FilePath);
            }
            catch (Exception e)
            {
                _previewController.SwitchToErrorState(e);
            }
        }

        public void OnNavigateToSegment(SegmentReference segmentReference)
        {
            // Stored before the worksheet is selected, so it is kept even if the selection throws.
            _currentSegmentReference = segmentReference;
            _excelInteropFacade.SelectWorksheetForSegment(segmentReference);
        }

        public void AfterFileRefresh()
        {
            // The workbook is closed and reopened from the same path so Excel shows the refreshed
            // file, while the application keeps running.
            _excelInteropFacade.CloseActiveWorkbookAndLeaveApplicationOpen();
            _excelInteropFacade.OpenWorkbook(_previewController.PreviewFile.FilePath);

            // The last navigated segment is selected again after the reopen; with no earlier
            // navigation, no sheet is selected explicitly.
            if (_currentSegmentReference != null)
            {
                OnNavigateToSegment(_currentSegmentReference);
            }
        }

        private void ExcelSheetActivated(IInteractivePreviewComponent component)
        {
            TrySelectFirstSegmentInActiveSheet();
        }

        private void ExcelWorkbookClosed(IInteractivePreviewComponent component)
        {
            // Removed before switching because the ready state does not use them; a later return
            // to this state adds them again.
            RemoveEventHandlers();
            _previewController.SwitchToPreviewReadyState();
        }

        /// <summary>
        /// Each early return leaves the editor selection unchanged: no earlier navigation, no
        /// original name for the active sheet, or no segment mapped to that worksheet. Example: the
        /// editor is on file F, and the user activates a sheet whose original name maps to
        /// paragraph unit P and segment S, so the controller selects (F, P, S).
        /// </summary>
        private void TrySelectFirstSegmentInActiveSheet()
        {
            if (_currentSegmentReference == null)
            {
                return;
            }

            var worksheetOriginalName = _excelInteropFacade.GetActiveWorksheetOriginalName();

            if (worksheetOriginalName == null)
            {
                return;
            }

            ParagraphUnitId firstParagraphUnitId;
            SegmentId firstSegmentId;
            if (!_worksheetLocationProcessor.TryGetFirstSegmentIdForWorksheet(worksheetOriginalName,
                out firstParagraphUnitId, out firstSegmentId))
            {
                return;
            }

            var firstSegmentReference = new SegmentReference(_currentSegmentReference.FileId,
                firstParagraphUnitId, firstSegmentId);
            _previewController.SelectSegment(firstSegmentReference);
        }

        public void DisposePreview()
        {
            // Handlers are removed first, so events raised while Excel closes no longer reach this
            // state.
            RemoveEventHandlers();
            _excelInteropFacade.CloseApplication();
        }

        private void RemoveEventHandlers()
        {
            _excelInteropFacade.SheetActivated -= ExcelSheetActivated;
            _excelInteropFacade.WorkbookClosed -= ExcelWorkbookClosed;
        }

        public void UpdatePreviewNotificationControl()
        {
            // Runs each time the controller switches to this state, so the handlers that
            // ExcelWorkbookClosed removed are attached again.
            RemoveEventHandlers();
            _excelInteropFacade.SheetActivated += ExcelSheetActivated;
            _excelInteropFacade.WorkbookClosed += ExcelWorkbookClosed;
            _excelPreviewNotificationControl.ShowExternalExcelNotificationControl();
        }
    }
}

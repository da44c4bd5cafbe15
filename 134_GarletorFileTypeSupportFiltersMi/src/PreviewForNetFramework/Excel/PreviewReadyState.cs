/*
 * Ready state of the Excel preview, used when no workbook is open; the notification control shows
 * the reopen prompt. Refresh opens the target file in Excel, then moves to the active state on
 * success or to the error state with the caught exception. The other state calls do nothing here.
 */
using System;
using System.Windows.Forms;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PreviewForNetFramework.Excel
{
    internal class PreviewReadyState : IExcelPreviewControllerState
    {
        private readonly ExcelNavigablePreviewController _previewController;
        private readonly ExcelInteropFacade _excelInteropFacade;
        private readonly ExcelPreviewNotificationControl _excelPreviewNotificationControl;

        public PreviewReadyState(ExcelNavigablePreviewController previewController, ExcelInteropFacade excelInteropFacade,
            ExcelPreviewNotificationControl excelPreviewNotificationControl)
        {
            _previewController = previewController;
            _excelInteropFacade = excelInteropFacade;
            _excelPreviewNotificationControl = excelPreviewNotificationControl;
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
                _excelInteropFacade.OpenTarget(_previewController.PreviewFile.FilePath);
                // Runs only after OpenTarget returned, so the active state is never entered for a
                // file Excel failed to open.
                _previewController.SwitchToPreviewActiveState();
            }
            catch (Exception e)
            {
                _previewController.SwitchToErrorState(e);
            }
        }

        public void OnNavigateToSegment(SegmentReference segmentReference)
        {
        }

        public void AfterFileRefresh()
        {
        }

        public void DisposePreview()
        {
        }

        public void UpdatePreviewNotificationControl()
        {
            _excelPreviewNotificationControl.ShowReopenExcelPreviewControl();
        }
    }
}

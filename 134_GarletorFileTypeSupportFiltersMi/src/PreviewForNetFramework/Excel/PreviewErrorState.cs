/*
 * Error state of the Excel preview. It shows the stored exception in the notification control and
 * treats Refresh as a retry: the controller moves to the active state when the target opens, and
 * otherwise stays in error with the new exception. Navigation, file refresh and disposal do
 * nothing in this state.
 */
using System;
using System.Windows.Forms;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PreviewForNetFramework.Excel
{
    internal class PreviewErrorState : IExcelPreviewControllerState
    {
        private readonly ExcelNavigablePreviewController _previewController;
        private readonly ExcelInteropFacade _excelInteropFacade;
        private readonly ExcelPreviewNotificationControl _excelPreviewNotificationControl;

        public PreviewErrorState(ExcelNavigablePreviewController previewController, ExcelInteropFacade excelInteropFacade,
            ExcelPreviewNotificationControl excelPreviewNotificationControl, Exception previewException)
        {
            _previewController = previewController;
            _excelInteropFacade = excelInteropFacade;
            _excelPreviewNotificationControl = excelPreviewNotificationControl;

            PreviewException = previewException;
        }

        /// <summary>
        /// Settable because the controller reuses one instance and replaces the exception on each
        /// new failure.
        /// </summary>
        public Exception PreviewException { get; set; }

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
                // Reached only if OpenTarget did not throw; on a failure the switch is skipped and
                // the new exception is recorded instead.
                _previewController.SwitchToPreviewActiveState();
            }
            catch (Exception ex)
            {
                _previewController.SwitchToErrorState(ex);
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
            _excelPreviewNotificationControl.ShowPreviewErrorControl(PreviewException);
        }
    }
}

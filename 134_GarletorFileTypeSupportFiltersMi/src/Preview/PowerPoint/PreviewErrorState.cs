/*
 * Shows the exception that stopped the preview and lets Refresh retry opening the file. On success
 * the controller moves to the active state; another failure re-enters this state with the new
 * exception. Navigation, file-refresh and dispose calls do nothing here.
 */
using System;
using System.Windows.Forms;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview.PowerPoint
{
    internal class PreviewErrorState : IPptxPreviewControllerState
    {
        private readonly PptxNavigablePreviewController _previewController;
        private readonly PowerPointInteropFacade _powerPointInteropFacade;
        private readonly PptxPreviewNotificationControl _pptxPreviewNotificationControl;

        public PreviewErrorState(PptxNavigablePreviewController previewController,
            PowerPointInteropFacade pptxInteropFacade, PptxPreviewNotificationControl pptxPreviewNotificationControl,
            Exception previewException)
        {
            _previewController = previewController;
            _powerPointInteropFacade = pptxInteropFacade;
            _pptxPreviewNotificationControl = pptxPreviewNotificationControl;
            PreviewException = previewException;
        }


        /// <summary>
        /// The property is settable so the controller can reuse one instance and replace the shown
        /// exception on each new error.
        /// </summary>
        public Exception PreviewException { get; set; }

        public Control Control => _pptxPreviewNotificationControl;

        public void Refresh()
        {
            try
            {
                _powerPointInteropFacade.OpenTarget(_previewController.PreviewFile.FilePath);
                _previewController.SwitchToPreviewActiveState();
            }
            catch (Exception ex)
            {
                // Re-entering this state replaces PreviewException and redraws the error control
                // through SwitchState.
                _previewController.SwitchToErrorState(ex);
            }
        }

        public void OnNavigateToSegment(SegmentReference segmentReference)
        {
        }

        public void BeforeFileRefresh()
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
            // PreviewException is read when the state is entered, so the control always shows the
            // latest error.
            _pptxPreviewNotificationControl.ShowPreviewErrorControl(PreviewException);
        }
    }
}

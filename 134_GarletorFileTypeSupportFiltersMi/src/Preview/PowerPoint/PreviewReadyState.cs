/*
 * Idle state, entered at start-up and again whenever the presentation in PowerPoint is closed. It
 * shows a control offering to reopen the preview and ignores navigation, file-refresh and dispose
 * calls. Refresh opens the file in PowerPoint and moves to the active state, or to the error state
 * if opening throws.
 */
using System;
using System.Windows.Forms;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview.PowerPoint
{
    class PreviewReadyState : IPptxPreviewControllerState
    {
        private readonly PptxNavigablePreviewController _previewController;
        private readonly PowerPointInteropFacade _powerPointInteropFacade;
        private readonly PptxPreviewNotificationControl _pptxPreviewNotificationControl;

        public PreviewReadyState(PptxNavigablePreviewController previewController,
            PowerPointInteropFacade pptxInteropFacade, PptxPreviewNotificationControl pptxPreviewNotificationControl)
        {
            _previewController = previewController;
            _powerPointInteropFacade = pptxInteropFacade;
            _pptxPreviewNotificationControl = pptxPreviewNotificationControl;
        }


        public Control Control => _pptxPreviewNotificationControl;

        public void Refresh()
        {
            try
            {
                _powerPointInteropFacade.OpenTarget(_previewController.PreviewFile.FilePath);
                // The switch happens only if OpenTarget returned without throwing.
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
            _pptxPreviewNotificationControl.ShowReopenPptxPreviewControl();
        }
    }
}

/*
 * Handles the preview while a presentation is open in PowerPoint. It reopens the file on Refresh
 * and moves the PowerPoint selection to whatever segment the host navigates to. Around a file
 * refresh it closes and reopens the presentation, then restores the last segment. In the other
 * direction it listens to the facade. Activating a slide reports the first matching segment to the
 * host through the controller. Closing the presentation drops the handlers and returns the
 * controller to the ready state.
 */
using System;
using System.Windows.Forms;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview.PowerPoint
{
    class PreviewActiveState : IPptxPreviewControllerState
    {
        private readonly PptxNavigablePreviewController _previewController;
        private readonly PowerPointInteropFacade _powerPointInteropFacade;
        private readonly PptxPreviewNotificationControl _pptxPreviewNotificationControl;

        /// <summary>
        /// Holds the last segment the host navigated to. It is null until the first navigation, and
        /// while it is null no segment is reselected after a refresh or reported on slide
        /// activation.
        /// </summary>
        private SegmentReference _currentSegmentReference;

        public PreviewActiveState(PptxNavigablePreviewController previewController, PowerPointInteropFacade pptxInteropFacade,
            PptxPreviewNotificationControl pptxPreviewNotificationControl)
        {
            _previewController = previewController;
            _powerPointInteropFacade = pptxInteropFacade;
            _pptxPreviewNotificationControl = pptxPreviewNotificationControl;

            // Handlers are attached here. Because the instance is reused, PresentationClosed
            // removes them, and UpdatePreviewNotificationControl re-adds them when this state is
            // entered again.
            AssignEventHanlders();
        }


        public Control Control => _pptxPreviewNotificationControl;

        public void Refresh()
        {
            try
            {
                // On success the controller stays in this state; if OpenTarget throws, the
                // controller moves to the error state.
                _powerPointInteropFacade.OpenTarget(_previewController.PreviewFile.FilePath);
            }
            catch (Exception ex)
            {
                _previewController.SwitchToErrorState(ex);
            }
        }

        public void OnNavigateToSegment(SegmentReference segmentReference)
        {
            _currentSegmentReference = segmentReference;
            _powerPointInteropFacade.SelectSlideContentLocationForSegment(segmentReference);
        }

        public void BeforeFileRefresh()
        {
            _powerPointInteropFacade.ClosePresentationAndLeaveApplicationOpen();
        }

        public void AfterFileRefresh()
        {
            // Reopens the presentation that BeforeFileRefresh closed. If a segment had been
            // visited, it is selected again so the view returns to the same place.
            _powerPointInteropFacade.OpenPresentation(_previewController.PreviewFile.FilePath);

            if (_currentSegmentReference != null)
            {
                OnNavigateToSegment(_currentSegmentReference);
            }
        }

        private void SlideActivated(object slideRange)
        {
            TrySelectFirstSegmentInActiveView(slideRange);
        }

        private void PresentationClosed(IInteractivePreviewComponent component)
        {
            // The handlers are removed before switching, so this reused instance receives no
            // facade events while the controller is in the ready state.
            RemoveEventHandlers();
            _previewController.SwitchToPreviewReadyState();
        }

        private void TrySelectFirstSegmentInActiveView(dynamic slideRange)
        {
            if (_currentSegmentReference == null)
            {
                return;
            }

            // Looks up the first segment for the given slide range in the same file as the
            // remembered segment. SelectSegment suppresses navigation while reporting it, so
            // PowerPoint's selection is not moved back.
            dynamic bestMatchingSegmentReference = _powerPointInteropFacade.FindFirstSegmentForCurrentSelection(_currentSegmentReference.FileId, slideRange);
            if (bestMatchingSegmentReference != null)
            {
                _previewController.SelectSegment(bestMatchingSegmentReference);
            }
        }

        public void DisposePreview()
        {
            RemoveEventHandlers();
            // Closes the PowerPoint application itself, unlike BeforeFileRefresh, which leaves it
            // running.
            _powerPointInteropFacade.CloseApplication();
        }

        private void AssignEventHanlders()
        {
            _powerPointInteropFacade.SlideActivated += SlideActivated;
            _powerPointInteropFacade.PresentationClosed += PresentationClosed;
        }

        private void RemoveEventHandlers()
        {
            _powerPointInteropFacade.SlideActivated -= SlideActivated;
            _powerPointInteropFacade.PresentationClosed -= PresentationClosed;
        }

        /// <summary>
        /// Runs each time the controller switches to this state, so the handlers that
        /// PresentationClosed removed are attached again.
        /// </summary>
        public void UpdatePreviewNotificationControl()
        {
            // Removing first keeps one subscription per event. On first entry the constructor has
            // already attached the handlers, and this remove-then-add still leaves exactly one of
            // each.
            RemoveEventHandlers();
            AssignEventHanlders();
            _pptxPreviewNotificationControl.ShowExternalPptxNotificationControl();
        }
    }
}
